using System.Windows.Forms;

public class FrmCommSetting : Form
{
    private static FrmCommSetting instance;
    private GStruct1CommSettingForm commSetting;

    public static FrmCommSetting getFrmCommSetting()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmCommSetting();
        }
        return instance;
    }

    public static bool isFrmCommSettingOpen()
    {
        return instance != null && !instance.IsDisposed;
    }

    public void SetCommSettings(GStruct1CommSettingForm gsCommSetting)
    {
        commSetting = gsCommSetting;
    }

    public GStruct1CommSettingForm getCommSetting()
    {
        return commSetting;
    }

    public void UpdateFastCallChannelComboBox(int iFastCallChannel)
    {
    }
}
