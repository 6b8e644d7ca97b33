/*
 * One scan list: a name, its member channel indexes, and two priority channels.
 */
using System.Collections.Generic;

public struct ScanItemForm
{
    public string Name;

    public List<int> ChanIndexes;

    public bool PriScanChanEnable;

    public int PriChannel1;

    public int PriChannel2;
}
