/*
 * Dialog for filter conditions built on DialogBase. Its layout comes from InitializeComponent,
 * which hides the delete and help buttons.
 */
using System.Windows.Forms;
using TORLATIX.WinCan;
using Infragistics;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Database;

namespace TORLATIX.App.WinCan.VX
{
    public partial class FilterDialog : DialogBase
    {
        public FilterDialog()
        {
            InitializeComponent();
        }
    }
}
