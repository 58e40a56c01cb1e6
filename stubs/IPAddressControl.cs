// Stand-in for the IP address box on FrmSerial's network page (an outside control, not served by
// any registry): a plain text box, which has every property the designer sets and Text.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
    }
}
