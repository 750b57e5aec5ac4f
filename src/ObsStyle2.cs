/*
 * Declares ObsStyle2 as a WinForms UserControl, whose panels, tree and tab controls are set up by
 * InitializeComponent in the designer half of the class.
 */
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class ObsStyle2 : UserControl
    {
        public ObsStyle2() {
        }
    }
}
