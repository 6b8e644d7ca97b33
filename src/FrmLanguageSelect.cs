using System.Windows.Forms;

public class FrmLanguageSelect : Form
{
    public FrmLanguageSelect(int iLang)
    {
    }
}
