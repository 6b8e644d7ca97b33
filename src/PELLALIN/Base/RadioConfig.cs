using System.Collections.Generic;
using System.Windows.Forms;

namespace PELLALIN.Base
{
    /// <summary>
    /// Holds every settings section of one radio: channels, DTMF contacts and scan lists are lists,
    /// and the other sections are single structures.
    /// </summary>
    public class RadioConfig
    {
        public global::GStruct1CommSettingForm gsCommSetting;
        public global::GStruct2KeySwitchForm gsKeySwitch;
        public List<global::GStruct3ChannelForm> listChannelMR;
        public List<global::GStruct3ChannelForm> listChannelVFO;
        public global::GStruct4FreqFMChanForm gsRadioFreq;
        public global::GStruct5DTMFSettingForm gsDTMFSetting;
        public List<global::GStruct6ContactDTMFForm> listContactDTMF;
        public List<global::GStruct7ScanItemForm> listScan;
        public int DefaultListIndex;
        public global::GStruct8AdvanceParaForm gsAdvance;
    }
}
