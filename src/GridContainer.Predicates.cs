/*
 * Holds two tests: whether an Instance belongs to this grid container, and whether a node entry
 * has no deletion mark.
 */
#region

using System;
using System.Data.Entity;
using System.Windows.Forms;
using TORLATIX.CoreVX;
using TORLATIX.VX;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using NDD.ColorTools;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using TORLATIX.Net;
using System.Drawing.Drawing2D;
using TORLATIX.Core;
using System.Security.Cryptography;

#endregion



namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        #region

        // ReSharper disable once InconsistentNaming
        private bool GridContainerInstance(Instance inst)
        {
            // Throws if inst or its GridContainerInstance is null, since Equals is called on that
            // property.
            return inst.GridContainerInstance.Equals(this);
        }

        private static bool IsNodeEntryNotDeleted(TORLATIX.WinCan.Data.EF.NODENTRY entry)
        {
            // Any stored NOE_Deleted value marks the entry as deleted, whatever the value is; only
            // a null value counts as not deleted.
            return !entry.NOE_Deleted.HasValue;
        }

        #endregion
    }
}
