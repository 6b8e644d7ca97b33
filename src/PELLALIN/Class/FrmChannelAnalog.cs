using System.Windows.Forms;

namespace PELLALIN.Class
{
    public class FrmChannelAnalog : Form
    {
        private global::GStruct3ChannelForm channel;

        public FrmChannelAnalog(int chanKey, global::GStruct3ChannelForm chan, int idefaultRange, string sTitle, bool channelOption1, bool channelOption2)
        {
            channel = chan;
        }

        public global::GStruct3ChannelForm getStructChannel()
        {
            return channel;
        }
    }
}
