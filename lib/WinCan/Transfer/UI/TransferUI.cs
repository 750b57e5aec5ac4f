// Stands in for the web transfer module, whose other end is a web service: a plain window.
using System.Windows.Forms;
using TORLATIX.WinCan.APPS;

namespace TORLATIX.WinCan.Transfer.UI
{
    public class TransferUI : Form
    {
        public TransferUI(bool automatic)
        {
            Automatic = automatic;
            ModuleForm.Build(this, "Web transfer", "Transfers projects to and from the web portal.\r\nThe web portal is a service of its own and is not reachable from here.");
        }

        public bool Automatic { get; }
    }
}
