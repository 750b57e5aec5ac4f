/*
 * Windows Forms user control whose constructor performs no setup of its own.
 */
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class ObsStyle3 : UserControl
    {
        public ObsStyle3()
        {
        }
    }
}
