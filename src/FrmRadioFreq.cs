using System.Windows.Forms;

public class FrmRadioFreq : Form
{
    private static FrmRadioFreq instance;
    private GStruct4FreqFMChanForm radioFreq;

    public static FrmRadioFreq GetFrmRadioFreq()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmRadioFreq();
        }
        return instance;
    }

    public static bool IsFrmRadioFreqOpen()
    {
        return instance != null && !instance.IsDisposed;
    }

    public void SetRadioFreqGrid(GStruct4FreqFMChanForm gsFM)
    {
        radioFreq = gsFM;
    }

    public GStruct4FreqFMChanForm GetRadioFreq()
    {
        return radioFreq;
    }

    public GStruct4FreqFMChanForm getFreqFMChan()
    {
        return radioFreq;
    }
}
