/*
 * Manages naming-convention rules for the configuration and class chosen in two combo boxes. The
 * stored rule names appear in five checked lists, one per tab (project, section, lateral, node,
 * meta), and each list's checked state is kept as a string of flags in the configuration. Changing
 * the class rebuilds every list, and the add and delete buttons change keys and then call that
 * same reload. Checking an item rewrites the flag string for the current tab, while choosing a tab
 * or item refreshes a preview built by NCExample. The shared m_onFill flag is set while lists are
 * being filled, so the check and selection handlers neither write flags back nor rebuild the
 * preview mid-fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.WinFormsControls;
using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
  public partial class SettingsDialog : BaseDialog
  {

    /// <summary>
    /// Reloads all five lists for the selected configuration and class, reapplies the stored check
    /// flags, selects each first item and refreshes the preview. The add and delete handlers call
    /// it directly to reload after a change. It does nothing while m_onFill is set.
    /// </summary>
    private void comboNCClass_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onFill)
      {
        textExample.Text = null;

        // Both combo values are turned into strings with "" + so a null selection compares as
        // empty; unless both are chosen nothing is loaded and the lists keep their previous data
        // sources.
        if ("" + comboNCConfig.SelectedValue != "" && "" + comboNCClass.SelectedValue != "")
        {
          List<AdvancedItem> listProject = new List<AdvancedItem>();
          List<AdvancedItem> listSection = new List<AdvancedItem>();
          List<AdvancedItem> listLateral = new List<AdvancedItem>();
          List<AdvancedItem> listNode = new List<AdvancedItem>();
          List<AdvancedItem> listMeta = new List<AdvancedItem>();

          string section = Consts.NC_CONFIGS + comboNCConfig.SelectedValue + Consts.NC_SECTION;

          string keyMask = comboNCClass.SelectedValue + Consts.NC_PROJECT;

          // Fetches the entries under the class project key mask in this configuration's section;
          // each value is handled as "key=value" text of which only the key part is used.
          var values = Application.Configuration.Get(section, keyMask, null, false, false, true);

          if (values != null && values.Length > 0)
          {
            foreach (object value in values)
            {
              var sections = (value + "").Split('=');

              // keyMask is reused from here on to hold the key part of the current entry.
              keyMask = sections[0] + "";

              // Only keys ending in NC_KEY name a rule. The type tests below run in order, so a
              // key containing several type markers goes to the first list that matches.
              if (keyMask.EndsWith(Consts.NC_KEY))
              {
                if (keyMask.Contains(Consts.NC_TYPE_PROJECT))
                {
                  // The item name is the third dot-separated part of the key, so for parts X.Y.Z.K
                  // the item shown and its value are both Z.
                  var keys = keyMask.Split('.');

                  listProject.Add(new AdvancedItem(new[] { keys[2] }, keys[2], 0, null, null));
                }
                else if (keyMask.Contains(Consts.NC_TYPE_SECTION))
                {
                  var keys = keyMask.Split('.');

                  listSection.Add(new AdvancedItem(new[] { keys[2] }, keys[2], 0, null, null));
                }
                else if (keyMask.Contains(Consts.NC_TYPE_LATERAL))
                {
                  var keys = keyMask.Split('.');

                  listLateral.Add(new AdvancedItem(new[] { keys[2] }, keys[2], 0, null, null));
                }
                else if (keyMask.Contains(Consts.NC_TYPE_NODE))
                {
                  var keys = keyMask.Split('.');

                  listNode.Add(new AdvancedItem(new[] { keys[2] }, keys[2], 0, null, null));
                }
                else if (keyMask.Contains(Consts.NC_TYPE_META))
                {
                  var keys = keyMask.Split('.');

                  listMeta.Add(new AdvancedItem(new[] { keys[2] }, keys[2], 0, null, null));
                }
              }
            }
          }

          // Set before binding and checking so the ItemCheck and SelectedIndexChanged events
          // raised by these steps neither overwrite the stored flags nor rebuild the preview.
          m_onFill = true;

          listNCProject.DataSource = listProject;
          listNCSection.DataSource = listSection;
          listNCLateral.DataSource = listLateral;
          listNCNode.DataSource = listNode;
          listNCMeta.DataSource = listMeta;

          // Sets SingleSelection on all five lists for the pipe, manhole, channel and INS classes
          // and clears it for any other class.
          switch ("" + comboNCClass.SelectedValue)
          {
            case Consts.CLASS_PIPE:
            case Consts.CLASS_MANHOLE:
            case Consts.CLASS_CHANNEL:
            case Consts.CLASS_INS:
              listNCProject.SingleSelection = listNCSection.SingleSelection = listNCLateral.SingleSelection = listNCNode.SingleSelection = listNCMeta.SingleSelection = true;
              break;
            default:
              listNCProject.SingleSelection = listNCSection.SingleSelection = listNCLateral.SingleSelection = listNCNode.SingleSelection = listNCMeta.SingleSelection = false;
              break;
          }

          // The project flag string defaults to Consts.ZERO when no key is stored; character i
          // belongs to item i of the list as loaded above.
          string rulesProject = BaseConfig.Scalar<string>(Application.Configuration.Get(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_PROJECT, Consts.ZERO, false, false, false), 0);

          // Only the character '1' checks an item, and positions past the item count are skipped.
          // For example, flags "101" with two items check only item 0, and items beyond the end of
          // a shorter string stay unchecked.
          for (int index = rulesProject.Length - 1; index >= 0; index--)
          {
            if (listNCProject.Items.Count > index && rulesProject[index] == '1')
              listNCProject.SetItemChecked(index, true);
          }

          // Section, lateral, node and meta flags are read the same way, each under its own rules
          // key.
          string rulesSection = BaseConfig.Scalar<string>(Application.Configuration.Get(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_SECTION, Consts.ZERO, false, false, false), 0);

          for (int index = rulesSection.Length - 1; index >= 0; index--)
          {
            if (listNCSection.Items.Count > index && rulesSection[index] == '1')
              listNCSection.SetItemChecked(index, true);
          }

          string rulesLateral = BaseConfig.Scalar<string>(Application.Configuration.Get(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_LATERAL, Consts.ZERO, false, false, false), 0);

          for (int index = rulesLateral.Length - 1; index >= 0; index--)
          {
            if (listNCLateral.Items.Count > index && rulesLateral[index] == '1')
              listNCLateral.SetItemChecked(index, true);
          }

          string rulesNode = BaseConfig.Scalar<string>(Application.Configuration.Get(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_NODE, Consts.ZERO, false, false, false), 0);

          for (int index = rulesNode.Length - 1; index >= 0; index--)
          {
            if (listNCNode.Items.Count > index && rulesNode[index] == '1')
              listNCNode.SetItemChecked(index, true);
          }

          string rulesMeta = BaseConfig.Scalar<string>(Application.Configuration.Get(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_META, Consts.ZERO, false, false, false), 0);

          for (int index = rulesMeta.Length - 1; index >= 0; index--)
          {
            if (listNCMeta.Items.Count > index && rulesMeta[index] == '1')
              listNCMeta.SetItemChecked(index, true);
          }

          // Cleared before the first items are selected, so those selections raise
          // listNC_SelectedIndexChanged normally and refresh the preview.
          m_onFill = false;

          if (listNCProject.Items.Count > 0)
            listNCProject.SelectedIndex = 0;

          if (listNCSection.Items.Count > 0)
            listNCSection.SelectedIndex = 0;

          if (listNCLateral.Items.Count > 0)
            listNCLateral.SelectedIndex = 0;

          if (listNCNode.Items.Count > 0)
            listNCNode.SelectedIndex = 0;

          if (listNCMeta.Items.Count > 0)
            listNCMeta.SelectedIndex = 0;
        }

        // Runs even when no configuration or class is selected; it then clears the preview and
        // disables the delete and format buttons.
        NCExample();
      }
    }

    /// <summary>
    /// Shows only the list for the selected tab (0 project through 4 meta) and refreshes the
    /// preview for it; any other tab index leaves visibility as it was.
    /// </summary>
    private void tabControlNC_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onFill)
      {
        textExample.Text = null;

        switch (tabControlNC.SelectedIndex)
        {
          case 0:
            listNCProject.Visible = true;
            listNCSection.Visible = false;
            listNCLateral.Visible = false;
            listNCNode.Visible = false;
            listNCMeta.Visible = false;
            break;
          case 1:
            listNCProject.Visible = false;
            listNCSection.Visible = true;
            listNCLateral.Visible = false;
            listNCNode.Visible = false;
            listNCMeta.Visible = false;
            break;
          case 2:
            listNCProject.Visible = false;
            listNCSection.Visible = false;
            listNCLateral.Visible = true;
            listNCNode.Visible = false;
            listNCMeta.Visible = false;
            break;
          case 3:
            listNCProject.Visible = false;
            listNCSection.Visible = false;
            listNCLateral.Visible = false;
            listNCNode.Visible = true;
            listNCMeta.Visible = false;
            break;
          case 4:
            listNCProject.Visible = false;
            listNCSection.Visible = false;
            listNCLateral.Visible = false;
            listNCNode.Visible = false;
            listNCMeta.Visible = true;
            break;
        }

        NCExample();
      }
    }

    /// <summary>
    /// Asks for a name, turns it into a key with CoreLib.GenKey and stores a new rule key of the
    /// current tab's type under the selected class.
    /// </summary>
    private void buttonNCObjectAdd_Click(object sender, EventArgs e)
    {
      if ("" + comboNCConfig.SelectedValue != "" && "" + comboNCClass.SelectedValue != "")
      {
        string section = Consts.NC_CONFIGS + comboNCConfig.SelectedValue + Consts.NC_SECTION;

        string keyMask = null;

        BaseInputBox input = new BaseInputBox();

        if (input.ShowDialog("", Consts.NAME + ":", "", "") == DialogResult.OK)
        {
          // A cancelled dialog or an empty GenKey result leaves keyMask null, so nothing is
          // stored.
          string name = TORLATIX.Core.Core.CoreLib.GenKey(input.Input, false);

          if (!string.IsNullOrEmpty(name))
          {
            switch (tabControlNC.SelectedIndex)
            {
              case 0:
                // The key is class, type marker, name and NC_KEY, matching the suffix and type
                // markers the reload filters on.
                keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_PROJECT + name + Consts.NC_KEY;
                break;
              case 1:
                keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_SECTION + name + Consts.NC_KEY;
                break;
              case 2:
                keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_LATERAL + name + Consts.NC_KEY;
                break;
              case 3:
                keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_NODE + name + Consts.NC_KEY;
                break;
              case 4:
                keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_META + name + Consts.NC_KEY;
                break;
            }
          }
        }

        if (!string.IsNullOrEmpty(keyMask))
        {
          // Only the rule key is written; the flag string for the tab is left as it was.
          Application.Configuration.Set(section, keyMask, ConfigControl.DontForceSave, Consts.FORMAT, Consts.EMPTY, true);
        }

        // The reload runs whether or not a key was added.
        comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
      }
    }

    /// <summary>
    /// Removes every key belonging to the selected rule of the current tab, then reloads the lists.
    /// The rules flag string for that type drops the removed position, so the flags after it stay
    /// with their items.
    /// </summary>
    private void buttonNCObjectDelete_Click(object sender, EventArgs e)
    {
      if ("" + comboNCConfig.SelectedValue != "" && "" + comboNCClass.SelectedValue != "")
      {
        string section = Consts.NC_CONFIGS + comboNCConfig.SelectedValue + Consts.NC_SECTION;

        string keyMask = null;

        switch (tabControlNC.SelectedIndex)
        {
          case 0:
            if (listNCProject.SelectedValue != null)
            {
              // This mask ends in NC_FORMAT_LOCK rather than the NC_KEY suffix used when adding.
              // The flag at the selected index is removed first, while that index still matches
              // the list as shown.
              keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_PROJECT + listNCProject.SelectedValue + Consts.NC_FORMAT_LOCK;
              RemoveRuleFlag(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_PROJECT, listNCProject.SelectedIndex);
            }
            break;
          case 1:
            if (listNCSection.SelectedValue != null)
            {
              keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_SECTION + listNCSection.SelectedValue + Consts.NC_FORMAT_LOCK;
              RemoveRuleFlag(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_SECTION, listNCSection.SelectedIndex);
            }
            break;
          case 2:
            if (listNCLateral.SelectedValue != null)
            {
              keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_LATERAL + listNCLateral.SelectedValue + Consts.NC_FORMAT_LOCK;
              RemoveRuleFlag(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_LATERAL, listNCLateral.SelectedIndex);
            }
            break;
          case 3:
            if (listNCNode.SelectedValue != null)
            {
              keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_NODE + listNCNode.SelectedValue + Consts.NC_FORMAT_LOCK;
              RemoveRuleFlag(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_NODE, listNCNode.SelectedIndex);
            }
            break;
          case 4:
            if (listNCMeta.SelectedValue != null)
            {
              keyMask = comboNCClass.SelectedValue + Consts.NC_TYPE_META + listNCMeta.SelectedValue + Consts.NC_FORMAT_LOCK;
              RemoveRuleFlag(section, "" + comboNCClass.SelectedValue + Consts.NC_RULES_META, listNCMeta.SelectedIndex);
            }
            break;
        }

        // With no selected item keyMask stays null, so neither deletion nor reload happens.
        if (!string.IsNullOrEmpty(keyMask))
        {
          Application.Configuration.DeleteAllKeys(section, keyMask);
          comboNCClass_SelectedIndexChanged(comboNCClass, new EventArgs());
        }
      }
    }

    /// <summary>
    /// Deletes one character from a stored flag string so later flags move down one place, e.g.
    /// "1011" at position 1 becomes "111". A position outside the string leaves it unchanged, and a
    /// string emptied this way is stored as Consts.ZERO, the same value used as the default when
    /// the key is missing.
    /// </summary>
    private void RemoveRuleFlag(string section, string rulesKey, int position)
    {
      string rules = BaseConfig.Scalar<string>(Application.Configuration.Get(section, rulesKey, Consts.ZERO, false, false, false), 0);

      if (rules != null && position >= 0 && position < rules.Length)
      {
        string remaining = rules.Remove(position, 1);
        Application.Configuration.Set(section, rulesKey, ConfigControl.DontForceSave, remaining.Length > 0 ? remaining : Consts.ZERO);
      }
    }

    /// <summary>
    /// Rebuilds the whole flag string for the current tab's list from every item's Checked state
    /// and stores it, so position i matches item i. The tab index, not the sender, picks the list
    /// and rules key. It is skipped while m_onFill is set.
    /// </summary>
    private void listNC_AfterItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (!m_onFill)
      {
        if ("" + comboNCConfig.SelectedValue != "" && "" + comboNCClass.SelectedValue != "")
        {
          string section = Consts.NC_CONFIGS + comboNCConfig.SelectedValue + Consts.NC_SECTION;

          string keyMask = "";
          string value = "";

          switch (tabControlNC.SelectedIndex)
          {
            case 0:
              if (listNCProject.AllItems != null)
              {
                  // Appends one character per item in AllItems order, Consts.ONE for checked and
                  // Consts.ZERO otherwise; the reload counts only the character '1' as checked.
                  foreach (AdvancedItem advancedItem in listNCProject.AllItems)
                  {
                      var item = advancedItem;
                      if (item.Checked)
                      {
                          value += Consts.ONE;
                      }
                      else
                      {
                          value += Consts.ZERO;
                      }
                  }
              }
              keyMask = "" + comboNCClass.SelectedValue + Consts.NC_RULES_PROJECT;
              break;
            case 1:
              if (listNCSection.AllItems != null)
              {
                  foreach (AdvancedItem nCSection in listNCSection.AllItems)
                  {
                      var section1 = nCSection;
                      if (section1.Checked)
                      {
                          value += Consts.ONE;
                      }
                      else
                      {
                          value += Consts.ZERO;
                      }
                  }
              }
              keyMask = "" + comboNCClass.SelectedValue + Consts.NC_RULES_SECTION;
              break;
            case 2:
              if (listNCLateral.AllItems != null)
              {
                  foreach (AdvancedItem nCLateral in listNCLateral.AllItems)
                  {
                      var lateral = nCLateral;
                      if (lateral.Checked)
                      {
                          value += Consts.ONE;
                      }
                      else
                      {
                          value += Consts.ZERO;
                      }
                  }
              }
              keyMask = "" + comboNCClass.SelectedValue + Consts.NC_RULES_LATERAL;
              break;
            case 3:
              if (listNCNode.AllItems != null)
              {
                  foreach (AdvancedItem nCNode in listNCNode.AllItems)
                  {
                      var ncNode = nCNode;
                      if (ncNode.Checked)
                      {
                          value += Consts.ONE;
                      }
                      else
                      {
                          value += Consts.ZERO;
                      }
                  }
              }
              keyMask = "" + comboNCClass.SelectedValue + Consts.NC_RULES_NODE;
              break;
            case 4:
              if (listNCMeta.AllItems != null)
              {
                  foreach (AdvancedItem nCMeta in listNCMeta.AllItems)
                  {
                      var meta = nCMeta;
                      if (meta.Checked)
                      {
                          value += Consts.ONE;
                      }
                      else
                      {
                          value += Consts.ZERO;
                      }
                  }
              }
              keyMask = "" + comboNCClass.SelectedValue + Consts.NC_RULES_META;
              break;
          }

          // When AllItems is null the empty string built above is stored.
          Application.Configuration.Set(section, keyMask, ConfigControl.DontForceSave, value);
        }
      }
    }

    /// <summary>
    /// A selection change refreshes the preview, except during a fill.
    /// </summary>
    private void listNC_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onFill)
      {
        NCExample();
      }
    }

    /// <summary>
    /// Shows a sample name for the rule selected on the current tab, and enables the delete and
    /// format buttons only when such a rule is selected.
    /// </summary>
    private void NCExample()
    {
      textExample.Text = null;

      // Disabled first, so they stay off whenever no configuration, class or rule is selected.
      buttonNCObjectDelete.Enabled = false;
      buttonNCObjectFormat.Enabled = false;

      if ("" + comboNCConfig.SelectedValue != "" && "" + comboNCClass.SelectedValue != "")
      {
        string cfg = "" + comboNCConfig.SelectedValue;

        string cls = "" + comboNCClass.SelectedValue;

        // The tab index picks the naming object format passed to GetNaming.
        string format = NamingConvention.NamingObject(tabControlNC.SelectedIndex);

        string name = "";
        switch (tabControlNC.SelectedIndex)
        {
          case 0:
            name = "" + listNCProject.SelectedValue;
            break;
          case 1:
            name = "" + listNCSection.SelectedValue;
            break;
          case 2:
            name = "" + listNCLateral.SelectedValue;
            break;
          case 3:
            name = "" + listNCNode.SelectedValue;
            break;
          case 4:
            name = "" + listNCMeta.SelectedValue;
            break;
        }

        if (!string.IsNullOrEmpty(name))
        {
          using (NamingConvention namingConvention = new NamingConvention(Application.Configuration, cfg))
          {
            // A NamingConvention opened over the application configuration for the chosen
            // configuration name supplies the Naming for class, format and rule name, and the
            // preview is composed from the rule name itself.
            NamingConvention.Naming nameConv = namingConvention.GetNaming(cls, format, name);

            textExample.Text = nameConv.Compose(name, null);

            // nameConv is disposed here, before the using block disposes namingConvention.
            nameConv.Dispose();
          }

          buttonNCObjectDelete.Enabled = true;
          buttonNCObjectFormat.Enabled = true;
        }
      }
    }
  }
}
