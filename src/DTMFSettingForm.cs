/*
 * Holds the DTMF settings filled by decodeDTMFSettingAndCommSetting: the code strings, a
 * one-character separator and group, and five timing values already multiplied by ten.
 */
using System;

public struct DTMFSettingForm
{
    public string txtLocalDTMFNo;
    public string txtKillNo;
    public string txtActiveNo;
    public string SeparatorNo;
    public string GroupNo;
    public int nudResetTimeLen;
    public int DecodeRsp;
    public string txtUpCode;
    public string txtDownCode;
    public int iSideTone;
    public Decimal nudBeforehandTime;
    public Decimal nudFirstCodeTime;
    public Decimal nudStarCodeTime;
    public Decimal nudCodeTime;
    public Decimal nudCodeInterval;
}
