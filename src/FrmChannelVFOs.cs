using System.Collections.Generic;
using System.Windows.Forms;

public class FrmChannelVFOs : Form
{
    private static FrmChannelVFOs instance;
    private List<GStruct3ChannelForm> channels = new List<GStruct3ChannelForm>();

    public static FrmChannelVFOs getFrmChannelVFOs()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmChannelVFOs();
        }
        return instance;
    }

    public static bool IsFrmChannelVFOOpen()
    {
        return instance != null && !instance.IsDisposed;
    }

    public void SetChannelsVFO(List<GStruct3ChannelForm> listVFO)
    {
        channels = new List<GStruct3ChannelForm>(listVFO);
    }

    public GStruct3ChannelForm method_2(int i)
    {
        return channels[i];
    }
}
