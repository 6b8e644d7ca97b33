using System.Collections.Generic;
using System.Windows.Forms;

namespace PELLALIN.Base
{
    /// <summary>
    /// Holds every settings section of one radio: channels, DTMF contacts and scan lists are lists,
    /// and the other sections are single structures.
    /// </summary>
    public class GClass1Radio
    {
        public GStruct1CommSettingForm gsCommSetting;
        public GStruct2KeySwitchForm gsKeySwitch;
        public List<GStruct3ChannelForm> listChannelMR;
        public List<GStruct3ChannelForm> listChannelVFO;
        public GStruct4FreqFMChanForm gsRadioFreq;
        public GStruct5DTMFSettingForm gsDTMFSetting;
        public List<GStruct6ContactDTMFForm> listContactDTMF;
        public List<GStruct7ScanItemForm> listScan;
        public int DefaultListIndex;
        public GStruct8AdvanceParaForm gsAdvance;
    }
}
