/*
 * Declares the callback signatures an observation catalog editor uses to report whether its
 * catalog finished loading, and to report progress as a text together with an integer value.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using TORLATIX.Data.UI;
using System.Data.Common;
using System.Data.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using TORLATIX.WinCan.Project;


namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public delegate void ObservationCatalogEditor_OnLoadedStatus(object sender, bool catalogLoaded);
    public delegate void ObservationCatalogEditor_OnUpdateProgress(object sender, string text1, int value);

}
