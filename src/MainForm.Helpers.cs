/*
 * Holds small helpers for MainForm: predicates and selectors over rows and entities, forwarding
 * callbacks for uploads, catalog connection and ribbon filter events, and small classes that carry
 * captured values into a method or keep related keys together. The version helpers pick SYSVER
 * records by VER_Type. The filter helpers update the query values before ApplyFilter(false). The
 * combo handler unchecks the apply button and clears the filter when the selection is empty. Every
 * method here is marked NoInlining, so each keeps its own stack frame.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WebIntegration.WebPublish;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Evaluates typeof for one type in each of several Infragistics namespaces, so the runtime
        /// resolves those types before later code needs them; the results are discarded and any
        /// exception is swallowed, so a failure here never reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void PreloadInfragisticsTypes()
        {
            try
            {
                var type = typeof(Infragistics.Shared.DisposableObject);
                type = typeof(Infragistics.Win.UserPreferenceChangedTracker);
                type = typeof(Infragistics.Win.Misc.ActionButtonUIElement);
                type = typeof(Infragistics.Win.SupportDialogs.Resources);
                type = typeof(Infragistics.Win.UltraWinCalcManager.CalcManagerEventManager);
                type = typeof(Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaBuilderDialog);
                type = typeof(Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs);
                type = typeof(Infragistics.Win.UltraWinDock.AfterNavigatorClosedEventArgs);
                type = typeof(Infragistics.Win.UltraWinEditors.AutoRepeatEditorButton);
                type = typeof(Infragistics.Win.UltraWinExplorerBar.BetweenTextAndImageUIElement);
                type = typeof(Infragistics.Win.UltraWinGrid.ActivateableGridItemBase);
                type = typeof(Infragistics.Win.UltraWinListView.CancelableColumnEventArgs);
                type = typeof(Infragistics.Win.UltraWinMaskedEdit.AlphaChar);
                type = typeof(Infragistics.Win.UltraWinStatusBar.CancelablePanelEventArgs);
                type = typeof(Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventArgs);
                type = typeof(Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs);
                type = typeof(Infragistics.Win.UltraWinToolbars.ActivePopupNotchUIElement);
                type = typeof(Infragistics.Win.UltraWinTree.AfterCellEnterEditModeEventArgs);

            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Forwards to the UploadManager singleton and takes no arguments, so it fits where a
        /// parameterless callback is expected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CancelPendingUploads() => UploadManager.Instance.CancelAllUploads();
        
        /// <summary>
        /// Selector that returns the DataRow half of a row and table-name pair;
        /// TableScope.MatchesTable tests the string half of the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataRow GetColumnRow(KeyValuePair<DataRow, string> itemCol) => itemCol.Key;
        
        /// <summary>
        /// Instance wrapper that only calls ConnectWCCAT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectCatalogCallback()
        {
            ConnectWCCAT();
        }
        
        /// <summary>
        /// This predicate and the four below it select a SYSVER record by exact, case-sensitive
        /// VER_Type text and read its VER_Date, which may be null; a record typed "installpath"
        /// matches none of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsInstallPathVersion(SYSVER r) => r.VER_Type == "InstallPath";
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime? GetInstallPathVersionDate(SYSVER r) => r.VER_Date;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsDataPathVersion(SYSVER r) => r.VER_Type == "DataPath";
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime? GetDataPathVersionDate(SYSVER r) => r.VER_Date;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsLogPathVersion(SYSVER r) => r.VER_Type == "LogPath";
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime? GetLogPathVersionDate(SYSVER r) => r.VER_Date;
        
        /// <summary>
        /// Reads the Predefined flag, so predefined filter definitions can be told apart from the
        /// others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPredefinedFilter(VXFilterQueryDefinition x) => x.Predefined;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterValueChanged(object s, ToolEventArgs e)
        {
            // The query values are updated before the filter is applied, the same order
            // FilterComboScope uses.
            UpdateFilterQueryValues();
            ApplyFilter(false);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPairValue(KeyValuePair<int, string> x) => x.Value;
        
        /// <summary>
        /// Builds text such as "GUID: " followed by the AMCO_PK value; Field&lt;Guid&gt; throws if
        /// that field is DBNull, because Guid is not nullable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatPrimaryKey(DataRow item) =>
                            string.Format("GUID: {0}", item.Field<Guid>("AMCO_PK"));
        
        /// <summary>
        /// Tests the indexer result against null; the indexer throws if the row has no
        /// AMCO_Catalog_Key column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasCatalogKey(DataRow item) => item["AMCO_Catalog_Key"] != null;
        
        /// <summary>
        /// Field&lt;string&gt; yields null for a DBNull field, and string.Format then prints
        /// nothing after "GUID: ".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatCatalogKey(DataRow item) => string.Format("GUID: {0}", item.Field<string>("AMCO_Catalog_Key"));
        
        /// <summary>
        /// Negates IsReady, so a filter with this predicate keeps only the templates that are not
        /// ready.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTemplateNotReady(TemplateHelper item) => !item.IsReady;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCatalogNotReady(CatalogHelper item) => !item.IsReady;
        
        /// <summary>
        /// True only when bit 0x00010000 of PDIR_Status is clear, whatever the other bits are; for
        /// example 0x00010001 gives false and 0x00000001 gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsProjectDirectoryUnflagged(PROJDIR item) => (item.PDIR_Status & 0x00010000) == 0;
        
        /// <summary>
        /// Packs the primary key, the nullable reference GUID and the key text, in that order, into
        /// one ProjectDirectoryInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ProjectDirectoryInfo<Guid, Guid?, string> ToProjectDirectoryInfo(PROJDIR item) => new ProjectDirectoryInfo<Guid, Guid?, string>(item.PDIR_PK, item.PDIR_GUID_REF, item.PDIR_Key);
        
        /// <summary>
        /// Carries one message so ProceedMessage can pass it on without arguments; message must be
        /// set before ProceedMessage is called.
        /// </summary>
        private sealed class MessageScope
        {
            public string message;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ProceedMessage()
                                {
                                    NamedPipeMessage.ProceedClientMessage(message);
                                }

        }
        /// <summary>
        /// MatchesTable compares with string.Equals, which is ordinal and case-sensitive, and
        /// throws if the pair's Value is null.
        /// </summary>
        private sealed class TableScope
        {
            public string table;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesTable(KeyValuePair<DataRow, string> itemCol) => itemCol.Value.Equals(table);
        }
        /// <summary>
        /// COLUMN_NAME is upper-cased before the comparison, so binaryField must already be upper
        /// case: "Photo" becomes "PHOTO" and matches only "PHOTO". A null COLUMN_NAME throws.
        /// </summary>
        private sealed class BinaryFieldScope
        {
            public MainForm.TableScope tableScope;
            public string binaryField;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesBinaryField(DataRow itemCol) => itemCol.Field<string>("COLUMN_NAME").ToUpper() == binaryField;
        }
        /// <summary>
        /// Keeps the owning form and a project key together in one object.
        /// </summary>
        private sealed class ProjectScope
        {
            
            public MainForm owner;
            public Guid projectPK;
        }
        /// <summary>
        /// Holds the filter, its combo box and the owning form, so OnFilterSelectionChanged can
        /// reach all three from a tool event.
        /// </summary>
        private sealed class FilterComboScope
        {
            public VXFilter filter;
            public ComboBoxTool cbo;
            
            public MainForm owner;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnFilterSelectionChanged(object s, ToolEventArgs e)
                                {
                                    // Filter options are refreshed first, whichever branch runs
                                    // below.
                                    owner.UpdateFilterOptions(true);
                                    // Looks up the apply button by fixed ribbon keys; the cast
                                    // throws if that tool is not a StateButtonTool.
                                    var checkboxFilterEnabled = (StateButtonTool)owner.tlbrManager.Ribbon.Tabs["tlbrRCCTab"]
                                        .Groups["RCCFilterGrp"].Tools["btnApplyFilter"];
                                    // A selected item with non-blank text reapplies the filter,
                                    // but only while the apply button is checked.
                                    if (cbo.SelectedItem != null &&
                                        !string.IsNullOrWhiteSpace((string)((ValueListItem)cbo.SelectedItem).DataValue))
                                    {
                                        if (checkboxFilterEnabled.Checked)
                                        {
                                            owner.UpdateFilterQueryValues();
                                            owner.ApplyFilter(false);
                                        }
                                    }
                                    else
                                    {
                                        // An empty or blank selection turns filtering off: the
                                        // button is unchecked and then the filter is cleared. If
                                        // the button is already unchecked, nothing happens.
                                        if (checkboxFilterEnabled.Checked)
                                        {
                                            checkboxFilterEnabled.Checked = false;
                                            filter.ClearFilter();
                                        }
                                    }
                                }

        }
        /// <summary>
        /// Matches a definition whose Name equals the selected item's DataValue exactly; the cast
        /// throws if DataValue is not a string. The two classes below do the same.
        /// </summary>
        private sealed class FilterNameScope
        {
            public ValueListItem selectedFilter;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesSelectedFilter(VXFilterQueryDefinition x) => x.Name == (string)selectedFilter.DataValue;
        }
        private sealed class FilterNameScope2
        {
            public ValueListItem selectedFilter;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesSelectedFilter(VXFilterQueryDefinition x) => x.Name == (string)selectedFilter.DataValue;
        }
        private sealed class FilterNameScope3
        {
            public ValueListItem selectedFilter;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesSelectedFilter(VXFilterQueryDefinition x) => x.Name == (string)selectedFilter.DataValue;
        }

        /// <summary>
        /// IsSameForm uses Equals, which for a Form is reference equality unless a subclass
        /// overrides it.
        /// </summary>
        private sealed class FormScope
        {
            public Form form;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsSameForm(Form item) => item.Equals(form);
        }
        /// <summary>
        /// Two directory keys, one for section inspections and one for node inspections, shared by
        /// the scope classes below.
        /// </summary>
        private sealed class InspectionDirectoryScope
        {
            public Guid tdirSECINSP;
            public Guid tdirNODINSP;
        }
        /// <summary>
        /// Section chain: this scope holds the job key, the next adds its JOBPX, and the last adds
        /// the list of inspection keys. Each level keeps references to all the outer levels.
        /// </summary>
        private sealed class SectionJobScope
        {
            
            public MainForm.InspectionDirectoryScope directoryScope;
            public Guid jobPk;
        }
        private sealed class SectionJobPxScope
        {
            public MainForm.SectionJobScope jobScope;
            public MainForm.InspectionDirectoryScope directoryScope;
            public JOBPX jobPx;
        }
        private sealed class SectionInspectionScope
        {
            
            public MainForm.SectionJobPxScope jobPxScope;
            public MainForm.SectionJobScope jobScope;
            public MainForm.InspectionDirectoryScope directoryScope;
            public List<Guid> correctSecinsps;
        }
        /// <summary>
        /// Node-side twin of the section chain above, with the same layout and its own list of
        /// inspection keys.
        /// </summary>
        private sealed class NodeJobScope
        {
            public MainForm.InspectionDirectoryScope directoryScope;
            public Guid jobPk;
        }
        private sealed class NodeJobPxScope
        {
            public MainForm.NodeJobScope jobScope;
            public MainForm.InspectionDirectoryScope directoryScope;
            public JOBPX jobPx;
        }
        private sealed class NodeInspectionScope
        {
            
            public MainForm.NodeJobPxScope jobPxScope;
            public MainForm.NodeJobScope jobScope;
            public MainForm.InspectionDirectoryScope directoryScope;
            public List<Guid> correctNodinsps;
        }
        /// <summary>
        /// Parameterless void delegate types; any method with no parameters and no return value can
        /// be wrapped in them.
        /// </summary>
        public delegate void ApplyLicensingToInterfaceCallback();
        public delegate void UpdateStatusBarLicensePanelCallback();
    }
}
