using System.Windows.Forms;

public class FrmPasswdSet : Form
{
    public FrmPasswdSet(int iMode)
    {
    }
}
