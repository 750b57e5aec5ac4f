/*
 * Declares the ObsStyle1 user control; its panels, tree and lists live in the designer partial.
 */
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class ObsStyle1 : UserControl
    {
        public ObsStyle1()
        {
        }
    }
}
