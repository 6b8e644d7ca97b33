using System.Windows.Forms;

public class FrmPasswdInput : Form
{
}
