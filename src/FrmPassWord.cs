using System.Windows.Forms;

namespace FENMEFEN
{
    /// <summary>
    /// Password screen. FrmMain holds a field of this type; nothing opens it yet.
    /// </summary>
    public class FrmPassWord : Form
    {
    }
}
