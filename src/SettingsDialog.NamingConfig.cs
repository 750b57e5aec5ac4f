/*
 * Sets up the naming-convention page of the settings dialog and lets the user reorder rows of one
 * overlay grid by dragging them. Dragged rows are moved to the row under the drop point, and the
 * grid's "Number" column is then rewritten to match the new order. The configuration and class
 * combos are filled from "key=value" entries in the "NamingConvention" configuration section, plus
 * catalog types read from the system database. The shared m_onFill flag keeps the selection
 * handlers idle while lists are rebuilt; the handlers are then called once by hand. A right-click
 * stores the clicked combo in m_ncControl, so the shared context-menu handlers know whether to act
 * on configurations or classes.
 */
namespace TORLATIX.App.WinCan.VX
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using System.Data;
  using System.Runtime.CompilerServices;
  using Core;
  using Core.Core;
  using Core.UI;
  using WinCan;
  using Common = TORLATIX.WinCan.Common;
  using Infragistics.Win.UltraWinGrid;
  using System.Drawing;
  using System.ComponentModel;

  public partial class SettingsDialog : BaseDialog
  {
    /// <summary>
    /// Wires the three drag events of the overlay grid and turns on dropping; reordering by drag
    /// only works after this has run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeDragAndDropProperties()
    {
      grdOSDOverlayProjectbarSEC.AllowDrop = true;
      grdOSDOverlayProjectbarSEC.SelectionDrag += new CancelEventHandler(grdOSDOverlayProjectbarSEC_SelectionDrag);
      grdOSDOverlayProjectbarSEC.DragOver += new DragEventHandler(grdOSDOverlayProjectbarSEC_DragOver);
      grdOSDOverlayProjectbarSEC.DragDrop += new DragEventHandler(grdOSDOverlayProjectbarSEC_DragDrop);
    }

    /// <summary>
    /// Starts the drag with the grid's selected-rows collection as the payload, which the drop
    /// handler reads back by that same type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdOSDOverlayProjectbarSEC_SelectionDrag(object sender, CancelEventArgs e)
    {
      grdOSDOverlayProjectbarSEC.DoDragDrop(grdOSDOverlayProjectbarSEC.Selected.Rows, DragDropEffects.Move);
    }

    /// <summary>
    /// Allows a move and scrolls one line when the pointer is within 20 pixels of the grid's top or
    /// bottom edge. For example, with a 300-pixel-high grid, a point at Y = 285 scrolls down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdOSDOverlayProjectbarSEC_DragOver(object sender, DragEventArgs e)
    {
      e.Effect = DragDropEffects.Move;
      UltraGrid grid = sender as UltraGrid;
      var point = grid.PointToClient(new Point(e.X, e.Y));
      if (point.Y < 20) grdOSDOverlayProjectbarSEC.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
      else if (point.Y > grid.Height - 20) grdOSDOverlayProjectbarSEC.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
    }

    /// <summary>
    /// Finds the row under the drop point and moves each dragged row to that row's index, in the
    /// order of the selection. The grid is renumbered even when the drop lands on no row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdOSDOverlayProjectbarSEC_DragDrop(object sender, DragEventArgs e)
    {
      Infragistics.Win.UIElement element = grdOSDOverlayProjectbarSEC.DisplayLayout.UIElement.ElementFromPoint(grdOSDOverlayProjectbarSEC.PointToClient(new Point(e.X, e.Y)));
      int dropIndex;
      UltraGridRow row = element.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
      if (row != null)
      {
        dropIndex = row.Index;
        SelectedRowsCollection rows = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));

        foreach (UltraGridRow rowItem in rows)
        {
          grdOSDOverlayProjectbarSEC.Rows.Move(rowItem, dropIndex);
        }
      }
      RenumerateRowsInGrid(this.grdOSDOverlayProjectbarSEC);
    }

    /// <summary>
    /// Writes a running 1-based value into the "Number" column in the grid's current row order, so
    /// three rows after a move read 1, 2, 3. It works only when the data source is a DataTable.
    /// AcceptChanges then commits these writes so the rows do not stay marked as modified.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RenumerateRowsInGrid(UltraGrid grid)
    {
      DataTable dt = grid.DataSource as DataTable;
      if (dt != null)
      {
        int index = 1;
        foreach (UltraGridRow row in grid.Rows)
        {
          ((DataRowView)row.ListObject).Row["Number"] = index;
          index++;
        }
        dt.AcceptChanges();
      }
    }

    /// <summary>
    /// Raising m_onFill first stops the combo handlers from reacting while both combos get new data
    /// sources.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FillUp_NamingConvention()
    {
      m_onFill = true;
      // Calls SetOnce with an empty value for each of the five default keys of the section.
      Common.Application.Configuration.SetOnce("NamingConvention", "DefaultProject", ConfigControl.w, "");
      Common.Application.Configuration.SetOnce("NamingConvention", "DefaultSection",  ConfigControl.w, "");
      Common.Application.Configuration.SetOnce("NamingConvention", "DefaultLateral",  ConfigControl.w, "");
      Common.Application.Configuration.SetOnce("NamingConvention", "DefaultNode",     ConfigControl.w, "");
      Common.Application.Configuration.SetOnce("NamingConvention", "DefaultMeta",     ConfigControl.w, "");

      LoadNCConfiguration();
      LoadNCClass();

      listNCProject.CheckOnClick = listNCSection.CheckOnClick = listNCLateral.CheckOnClick = listNCNode.CheckOnClick = listNCMeta.CheckOnClick = false;

      // The flag is lowered before the handlers are called by hand, so they refresh the page once
      // against the final selections. The configuration handler runs before the class handler.
      m_onFill = false;
      comboNCConfig_SelectedIndexChanged(comboNCConfig, new EventArgs());
      comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());

      tabControlNC_SelectedIndexChanged(this.tabControlNC, new EventArgs());
    }

    /// <summary>
    /// Builds two lists. The configuration list starts with a "--" entry, and the alias list starts
    /// with a "&lt;" entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadNCConfiguration()
    {
      List<AdvancedItem> config = new List<AdvancedItem>();
      config.Add(new AdvancedItem(new[] { "--" }, "", 0));
      List<AdvancedItem> alias = new List<AdvancedItem>();
      alias.Add(new AdvancedItem(new[] { "<" }, "", 0));

      // Each entry is read as "key=value". The number after the first 14 characters of the key
      // becomes the item's ImageIndex, and the value becomes its text and value. Entries without
      // '=' are skipped.
      object[] dbs = Common.Application.Configuration.Get("NamingConvention", "Configuration", null, false, false, true);
      if (dbs != null && dbs.Length > 0)
      {
        string key;
        string[] item;
        foreach (object value in dbs)
        {
          key = Convert.ToString(value);
          item = key.Split('=');

          if (item.Length > 1)
          {
            // m_configCount ends up holding the number of the last entry read, and the New handler
            // increments it to build the next key.
            m_configCount = CoreLib.ToInt(item[0].Substring(14), 0);
            config.Add(new AdvancedItem(new[] { item[1] ?? "" }, item[1] ?? "", m_configCount));
            alias.Add(new AdvancedItem(new[] { item[1] ?? "" }, item[1] ?? "", 0));
          }
        }
      }

      // Adds one entry with ImageIndex 0 for each distinct combination of the four catalog fields,
      // joined by underscores and followed by a string-table suffix. Elsewhere, ImageIndex 0
      // separates these and the leading entry from stored configurations, which get numbers above
      // zero.
      var distinct = (from c in Common.Application.Environment.SystemDatabase.CATDIRS(null, StringTable.Get(96846), 0, 0)
        select new 
        { 
          BaseType = c.BaseType,
          CustomType = c.CustomType,
          Country = c.Country,
          Language = c.Language,
          }).Distinct();

      string name;
      if (distinct != null)
      {
        foreach (var type in distinct)
        {
          name = type.BaseType + "_" + type.CustomType + "_" + type.Country + "_" + type.Language + StringTable.Get(96922);
          config.Add(new AdvancedItem(new[] { name }, name, 0));
        }
      }
      comboNCConfig.DataSource = config;
      // The stored default configuration is selected only when it is not empty. Otherwise the
      // combo keeps the selection that the new data source gives it.
      m_defaultConfig = BaseConfig.Scalar<string>(Common.Application.Configuration.Get("NamingConvention", "DefaultConfiguration", "", true, true, false), 0);
      if (!String.IsNullOrEmpty(m_defaultConfig)) comboNCConfig.SelectedValue = m_defaultConfig;
      comboNCAlias.DataSource = alias;
    }

    /// <summary>
    /// Works like the configuration loader, but with a 6-character key prefix and no leading entry.
    /// m_classCount keeps the number of the last class read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadNCClass()
    {
      List<AdvancedItem> lst = new List<AdvancedItem>();

      object[] dbs = Common.Application.Configuration.Get("NamingConvention", "Class", null, false, false, true);
      if (dbs != null && dbs.Length > 0)
      {
        string key;
        string[] item;
        foreach (object value in dbs)
        {
          key = Convert.ToString(value);
          item = key.Split('=');

          if (item.Length > 1)
          {
            m_classCount = CoreLib.ToInt(item[0].Substring(6), 0);
            lst.Add(new AdvancedItem(new[] { item[1] ?? "" }, item[1] ?? "", m_classCount));
          }
        }
      }

      comboNCClass.DataSource = lst;
    }
    
    /// <summary>
    /// Only a right-click records the combo, and it stays recorded until the next right-click.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboNC_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        m_ncControl = (Control)sender;
      }
    }

    /// <summary>
    /// Asks for a name and turns it into a key with CoreLib.GenKey. An empty result adds nothing.
    /// The counter is raised, the name is stored under the string-table prefix plus that number,
    /// and the combo is reloaded with the handlers held off. The new item is then selected before
    /// the handlers run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MenuItemNCNew_Click(object sender, EventArgs e)
    {
      if (m_ncControl == comboNCConfig)
      {
        BaseInputBox dlg = new BaseInputBox();
        if (dlg.ShowDialog(StringTable.Get(96992), StringTable.Get(61476), "", "") == DialogResult.OK)
        {
          string name = CoreLib.GenKey(dlg.Input, false);
          if (!String.IsNullOrEmpty(name))
          {
            m_configCount++;
            Common.Application.Configuration.Set("NamingConvention", StringTable.Get(97058) + m_configCount, ConfigControl.w, name);
            m_onFill = true;
            this.LoadNCConfiguration();
            comboNCConfig.SelectedValue = name;
            m_onFill = false;
            comboNCConfig_SelectedIndexChanged(comboNCConfig, new EventArgs());
            comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
          }
        }
      }
      else if (m_ncControl == comboNCClass)
      {
        BaseInputBox dlg = new BaseInputBox();
        if (dlg.ShowDialog(StringTable.Get(97090), StringTable.Get(61476), "", "") == DialogResult.OK)
        {
          string name = CoreLib.GenKey(dlg.Input, false);
          if (!String.IsNullOrEmpty(name))
          {
            m_classCount++;
            Common.Application.Configuration.Set("NamingConvention", StringTable.Get(97140) + m_classCount, ConfigControl.w, name);
            m_onFill = true;
            this.LoadNCClass();
            comboNCClass.SelectedValue = name;
            m_onFill = false;
            comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Only shows a string-table message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemNCCopy_Click(object sender, EventArgs e)
    {
      MessageBox.Show(StringTable.Get(97156));
    }

    /// <summary>
    /// Only configurations with ImageIndex above 0 can be deleted; for the others a message is
    /// shown. Deleting removes the numbered key, removes every key of the section named after the
    /// configuration, and clears DefaultConfiguration if it pointed to this configuration. The list
    /// is then reloaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemNCDelete_Click(object sender, EventArgs e)
    {
      if (m_ncControl == comboNCConfig)
      {
        AdvancedItem config = (AdvancedItem)comboNCConfig.SelectedItem;
        if (config != null)
        {
          int index = config.ImageIndex;
          if (index > 0)
          {
            Common.Application.Configuration.DeleteAllKeys("NamingConvention", StringTable.Get(97058) + index);
            Common.Application.Configuration.DeleteAllKeys("NamingConventionDB_" + config.Value + "\\", "");

            if (config.Value + "" == m_defaultConfig)
            {
              Common.Application.Configuration.Set("NamingConvention", "DefaultConfiguration", ConfigControl.w, "");
            }
            m_onFill = true;
            LoadNCConfiguration();
            m_onFill = false;
            comboNCConfig_SelectedIndexChanged(comboNCConfig, new EventArgs());
            comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
          }
          else MessageBox.Show(StringTable.Get(97240), base.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
      else if (m_ncControl == comboNCClass)
      {
        // For classes nothing is deleted. One of two messages is shown, picked by whether
        // ImageIndex is above 5.
        AdvancedItem config = (AdvancedItem)comboNCClass.SelectedItem;
        if (config != null)
        {
          int index = config.ImageIndex;
          if (index > 5)
          {
            MessageBox.Show(StringTable.Get(97328), base.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          else MessageBox.Show(StringTable.Get(97424), base.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }

    /// <summary>
    /// Clears the example text. The alias combo is disabled for stored configurations and enabled
    /// for the others. The alias saved under "NamingConventionDB_" plus the selected value is then
    /// selected, and the class view is refreshed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboNCConfig_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onFill)
      {
        textExample.Text = null;
        AdvancedItem config = (AdvancedItem)comboNCConfig.SelectedItem;
        if (config != null)
        {
          if (config.ImageIndex > 0)
          {
            comboNCAlias.Enabled = false;
            buttonNCSetDefault.Enabled = true;
          }
          else
          {
            comboNCAlias.Enabled = true;
            buttonNCSetDefault.Enabled = true;
          }

          if (comboNCConfig.SelectedValue + "" != "")
          {
            string alias = BaseConfig.Scalar<string>(Common.Application.Configuration.Get("NamingConvention", "NamingConventionDB_" + comboNCConfig.SelectedValue, "", true, true, false), 0);
            comboNCAlias.SelectedValue = alias;
          }
        }
        comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
      }
    }

    /// <summary>
    /// Writes the chosen alias under the selected configuration's key. It does nothing during
    /// filling or when the leading "--" entry is selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboNCAlias_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onFill)
      {
        if (comboNCConfig.SelectedValue + "" != "")
        {
          Common.Application.Configuration.Set("NamingConvention", "NamingConventionDB_" + comboNCConfig.SelectedValue, ConfigControl.w, comboNCAlias.SelectedValue + "");
        }
      }
    }

    /// <summary>
    /// Stores the selected configuration as the default in memory and in the configuration. The
    /// message is shown only when Save reports success.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonNCSetDefault_Click(object sender, EventArgs e)
    {
      if (comboNCConfig.SelectedValue + "" != "")
      {
        m_defaultConfig = comboNCConfig.SelectedValue + "";
        Common.Application.Configuration.Set("NamingConvention", "DefaultConfiguration", ConfigControl.w, m_defaultConfig);
        if (Common.Application.Configuration.Save())
        {
          MessageBox.Show(StringTable.Get(97512), base.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }

    /// <summary>
    /// Sets the button's tooltip text from the string table when the pointer rests on it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonNCSetDefault_MouseHover(object sender, EventArgs e)
    {
      toolTip.SetToolTip(buttonNCSetDefault, StringTable.Get(97576));
    }
  }
}
