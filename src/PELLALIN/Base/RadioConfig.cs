/*
 * Holds one radio configuration as form objects: single settings forms plus lists of MR and VFO
 * channels, DTMF contacts and scan items, with DefaultListIndex kept alongside.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PELLALIN.Base
{
    public class RadioConfig
    {
        public global::CommSettingForm gsCommSetting;
        public global::KeySwitchForm gsKeySwitch;
        public List<global::ChannelForm> listChannelMR;
        public List<global::ChannelForm> listChannelVFO;
        public global::FreqFMChanForm gsRadioFreq;
        public global::DTMFSettingForm gsDTMFSetting;
        public List<global::ContactDTMFForm> listContactDTMF;
        public List<global::ScanItemForm> listScan;
        public int DefaultListIndex;
        public global::AdvanceParaForm gsAdvance;
    }
}
