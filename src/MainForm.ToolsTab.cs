/*
 * Builds the main form's tools ribbon tab in a single method that creates four ribbon groups in
 * turn and fills each one with buttons, state buttons, combo boxes and a label. The tools come
 * from the form's CreateMenu helpers on tlbrManager and are placed in the current group by key.
 * Two tools are added only if a condition holds while the tab is built: a file must exist under
 * the configuration path, or a module must be missing from the disabled-modules setting. The last
 * group ties two combo boxes to the shared VXFilter instance. One applies a query picked from a
 * list of that filter's queries, and the other sets the filter's MamComboPromptVisible from its
 * boolean value.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX.LOGIC;
using TORLATIX.App.WinCan.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.Core.UI.VX;
using TORLATIX.Core.UI.VX.RibbonCategoryFilter;
using TORLATIX.Core.VX;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX.Data.API;
using TORLATIX.Data.UI;
using TORLATIX.Data.UI.API;
using TORLATIX.Data.UI.VX;
using TORLATIX.Office;
using TORLATIX.ScanExplorer.Messages;
using TORLATIX.Tech.CS.CS1.VX.CS1002;
using TORLATIX.Tech.CS.CS1.VX.CS1003;
using TORLATIX.Tech.CS.CS2.VX.CS2002;
using TORLATIX.Tech.CS.CS2.VX.CS2003;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using static TORLATIX.WinCan.Common.Application;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Master.VX;
using TORLATIX.WinCan.MQ;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.Unfolding.UI;
using TORLATIX.WinCan.VX;
using TORLATIX.WinCan.VX.Customer;
using TORLATIX.WinCan.VX.Database;
using TORLATIX.WinCan.VX.Files;
using TORLATIX.WinCan.VX.Filter;
using TORLATIX.WinCan.VX.Includes;
using TORLATIX.WinCan.VX.Inclination.UI;
using TORLATIX.WinCan.VX.Notifications;
using TORLATIX.WinCan.VX.PipeForm;
using TORLATIX.WinCan.VX.SpecialAnalysis;
using TORLATIX.WinCan.VX.Survey;
using TORLATIX.WinCan.Web;
using TORLATIX.WinCan.WinStandard.Database;
using TORLATIX.WinCanData;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.StartTip;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using ComboBox = Infragistics.Win.UltraWinToolbars.ComboBoxTool;
using Label = Infragistics.Win.UltraWinToolbars.LabelTool;


namespace TORLATIX.App.WinCan.VX
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// NoInlining tells the JIT to keep this method as its own call rather than merge it into a
    /// caller. Every condition below (the file check, the disabled-modules setting, the filter's
    /// query list) is read once, at the moment this runs. Changes made afterwards show up only if
    /// the tab is built again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeMenuTools(RibbonTab tab)
    {
      // grp_undefined is reused for all four groups. Each new group is added to tab before its
      // tools are placed, and each AddTool goes to whichever group the variable holds at that
      // point. Moving a block of tool code past a new RibbonGroup therefore moves that tool into a
      // different group.
      var grp_undefined = new RibbonGroup(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(157838));
      grp_undefined.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(157860), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(155450));
      tab.Groups.Add(grp_undefined);
      // Each tool follows the same sequence: the helper creates it from a key and a translated
      // caption, then its image and Tag are set, then AddTool places it by that key.
      // RibbonGroup.Tools.AddTool looks the key up among the toolbars manager's tools, so the
      // helper call must come first and the same key must be passed to both.
      var startButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(157912), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(157940), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(157996)));
      startButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158040));
      startButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      grp_undefined.Tools.AddTool(startButton.Key);
      // InstanceProps sets the size only for this placement of the tool inside this group, not for
      // the shared tool. Buttons here are Large, while the combos in the last group are Normal.
      grp_undefined.Tools[startButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      grp_undefined = new RibbonGroup(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158068));
      grp_undefined.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158096), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158162));
      tab.Groups.Add(grp_undefined);
      var dataButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158192), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158234), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(67346)));
      dataButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(67346));
      dataButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158302);
      grp_undefined.Tools.AddTool(dataButton.Key);
      grp_undefined.Tools[dataButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      // The file path is formed by appending a suffix string to ConfigPath with plain
      // concatenation. The button inside this block exists only if that file is present when the
      // tab is built.
      if (File.Exists(TORLATIX.WinCan.Common.Application.Environment.ConfigPath + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158324)))
      {
        // This button reuses dataButton's caption lookup, image and Tag and differs only in its
        // key and tooltip. Anything that reads Tag sees the same value for both buttons.
        var configuredDataButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158350), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158234), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(67346)));
        configuredDataButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(67346));
        configuredDataButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158302);
        // The tooltip goes straight into SharedProps rather than through Translation.Txt, so it is
        // not translated here.
        configuredDataButton.SharedProps.ToolTipText = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158374);
        grp_undefined.Tools.AddTool(configuredDataButton.Key);
        grp_undefined.Tools[configuredDataButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      }
      var button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158418), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158460), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158528)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158528));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158544);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158566), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158614), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158688)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158688));
      // Three buttons in this group carry this same Tag value, while each has its own key.
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(155804);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158710), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158752), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158820)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158820));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(155804);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158836), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158886), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158962)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(158998));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159020);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159032), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159096), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159186)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159226));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(155804);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      button = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159264), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159310), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159382)));
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159412));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159440);
      grp_undefined.Tools.AddTool(button.Key);
      grp_undefined.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      // The module button is left out when Settings.Default.DisabledModules contains this entry.
      // The setting is checked only here, so editing it later has no effect until the tab is
      // rebuilt.
      if (!Settings.Default.DisabledModules.Contains(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(92794)))
      {
        var moduleButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159452), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159516), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159582)));
        moduleButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159622));
        moduleButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
        grp_undefined.Tools.AddTool(moduleButton.Key);
        grp_undefined.Tools[moduleButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      }
      grp_undefined = new RibbonGroup(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159660));
      grp_undefined.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159678), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(96622));
      tab.Groups.Add(grp_undefined);
      // viewButton is reassigned for each tool in this group. Groups hold tools by key, so
      // reassigning the variable leaves the tools already added in place.
      var viewButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(147232), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159734), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159796)));
      viewButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159828));
      viewButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      grp_undefined.Tools.AddTool(viewButton.Key);
      grp_undefined.Tools[viewButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      viewButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159842), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159876), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159936)));
      viewButton.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(159970));
      viewButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160002);
      grp_undefined.Tools.AddTool(viewButton.Key);
      grp_undefined.Tools[viewButton.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
      viewButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160014), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160050), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160112)));
      viewButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160148), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160180), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160238)));
      // VXFilter.Instance is one shared object. A VXFilterDataProvider is assigned only when none
      // is present, so a provider set elsewhere is kept. This must happen before filter.Queries is
      // read below and before either combo handler can run.
      var filter = VXFilter.Instance;
      if (!filter.HasDataProvider)
      {
        filter.AssignDataProvider(new VXFilterDataProvider());
      }
      grp_undefined = new RibbonGroup(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160278));
      grp_undefined.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160294), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160348));
      tab.Groups.Add(grp_undefined);
      var combo = CreateMenuCombobox(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160364), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160406), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160464)));
      combo.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      // The handler takes the selected item from the event's tool rather than from combo, so it is
      // not affected when combo is reassigned further down. DisplayText is the query name, because
      // each item is built with the name as both DisplayText and DataValue.
      combo.ToolValueChanged += (a, b) =>
      {
        var queryName = ((ComboBoxTool)b.Tool).SelectedItem.DisplayText;
        VXFilter.Instance.Apply(queryName);
      };
      // Only queries with ShowInQAT set are listed, in the order Queries yields them. For example,
      // if the filter has three queries and one has ShowInQAT false, the combo gets two items. The
      // list is filled once, so queries added later do not appear.
      var queries = filter.Queries;
      foreach (var s in queries.Where(query => query.ShowInQAT))
      {
        combo.ValueList.ValueListItems.Add(new Infragistics.Win.ValueListItem { DisplayText = s.Name, DataValue = s.Name });
      }
      grp_undefined.Tools.AddTool(combo.Key);
      // Normal size lets the two combos share space in the group instead of each taking a large
      // slot like the buttons.
      grp_undefined.Tools[combo.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Normal;
      combo = CreateMenuCombobox(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160492), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160550), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160622)));
      combo.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      // The lambda captures the variable combo, not the object it holds now. It reads the second
      // combo only because combo is never reassigned after this point; assigning another tool to
      // combo further down would change what this handler reads. The cast needs Value to hold a
      // bool, and no list items are added to this combo here.
      combo.ToolValueChanged += (a, b) => VXFilter.Instance.MamComboPromptVisible = (bool)combo.Value;
      grp_undefined.Tools.AddTool(combo.Key);
      grp_undefined.Tools[combo.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Normal;
      // The state button's result is stored in button. Neither state button, nor the view button
      // and label that follow, gets a PreferredSizeOnRibbon, so those placements keep the ribbon's
      // default size.
      button = CreateMenuStateButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160662), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160704), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160768)));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160348));
      grp_undefined.Tools.AddTool(button.Key);
      // Unlike the view buttons in the previous group, this one is given no image before being
      // placed.
      viewButton = CreateMenuButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160796), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160836), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(52740)));
      viewButton.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      grp_undefined.Tools.AddTool(viewButton.Key);
      // The label carries the same Tag value as the start button, the module button, both combos
      // and both state buttons.
      var label = CreateMenuLabel(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160908), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160934), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(36610)));
      label.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      grp_undefined.Tools.AddTool(label.Key);
      // This second state button repeats the first one's Tag and image key and differs only in its
      // key and caption.
      button = CreateMenuStateButton(tlbrManager, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(161008), Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(161060), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(161134)));
      button.Tag = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5896);
      button.CustomizedImage = ImageResources.VXRibbonIcon32x32(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(160348));
      grp_undefined.Tools.AddTool(button.Key);
    }
  }
}
