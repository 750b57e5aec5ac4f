/*
 * Manages the named overlay/report setting XML files kept in the WinCAN.OSDOverlaySettings folder
 * under the config path, and saves and loads the dialog's settings. ShowOSDOverlaySettingFiles
 * scans that folder and binds a map of full path to Title to both the file list and the
 * active-config combo. Selecting a list entry swaps m_CurrentOSDOverlaySettingFile for the chosen
 * file and refills the grid. Editing a grid cell disables the list, and SaveSettings treats that
 * disabled list as the sign that the current file must be saved. New, copy and import avoid
 * clobbering existing files by appending _1, _2 and so on to the name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using Infragistics.Win.UltraWinGrid;
using Application = TORLATIX.WinCan.Common.Application;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.App.WinCan.VX
{
  public partial class SettingsDialog : BaseDialog
  {
    /// <summary>
    /// The disabled list is the flag that SaveSettings reads to save the current overlay file. The
    /// Enabled check makes only the first edit do the switch; later edits change nothing.
    /// </summary>
    private void GridOSDOverlay_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
    {
      if (lstOSDOverlaySettingFiles.Enabled)
      {
        lstOSDOverlaySettingFiles.Enabled = false;
        panelOSDOverlaySettingsSaveCancel.Visible = true;
      }
    }

    /// <summary>
    /// The comparison ignores case, so re-selecting the file that is already open keeps the loaded
    /// config and the grid as they are.
    /// </summary>
    private void lstOSDOverlaySettingFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Convert.ToString turns a null SelectedValue into an empty string. That is never a key, so
      // nothing loads while the list has no real selection.
      if (m_OSDOverlaySettingFiles.ContainsKey(Convert.ToString(lstOSDOverlaySettingFiles.SelectedValue)))
      {
        FileInfo file = new FileInfo((string)lstOSDOverlaySettingFiles.SelectedValue);
        if (m_CurrentOSDOverlaySettingFile == null || file.FullName.ToUpper() != m_CurrentOSDOverlaySettingFile.ConfigFileName.ToUpper())
        {
          // The previous config is disposed before it is replaced, so only one config is held at a
          // time.
          if (m_CurrentOSDOverlaySettingFile != null)
          {
            m_CurrentOSDOverlaySettingFile.Dispose();
            m_CurrentOSDOverlaySettingFile = null;
          }

          // The name is the Title read from the file when ShowOSDOverlaySettingFiles collected it.
          m_CurrentOSDOverlaySettingName = m_OSDOverlaySettingFiles[(string)lstOSDOverlaySettingFiles.SelectedValue];
          m_CurrentOSDOverlaySettingFile = new BaseConfig(null, file.Name, file.Directory.FullName);

          FillUp_OSDOverlaySettings();
        }
      }
    }

    private void ShowOSDOverlaySettingFiles()
    {
      // Clearing first lets deleted files drop out of the map before the folder is rescanned.
      m_OSDOverlaySettingFiles.Clear();

      string overlayPath = Path.Combine(Application.Environment.ConfigPath, "WinCAN.OSDOverlaySettings");
      if (!Directory.Exists(overlayPath))
        Directory.CreateDirectory(overlayPath);

      FileInfo[] settingFiles = (new DirectoryInfo(overlayPath)).GetFiles("*.xml", SearchOption.TopDirectoryOnly);
      foreach (FileInfo settingFile in settingFiles)
      {
        BaseConfig tmpFile = new BaseConfig(null, settingFile.Name, settingFile.Directory.FullName);
        string xmlFileTyp = tmpFile.GetFirstString("OSDOverlay", "FileType", string.Empty);
        // A file is listed only if its FileType is OSDSettings in any letter case and its Title is
        // non-empty. Any other XML in the folder is ignored.
        if (xmlFileTyp.ToUpper() == "OSDSETTINGS")
        {
          string tmpTitle = tmpFile.GetFirstString("OSDOverlay", "Title", string.Empty);
          if (tmpTitle != string.Empty && tmpTitle != "")
          {
            m_OSDOverlaySettingFiles.Add(settingFile.FullName, tmpTitle);
          }
        }
      }

      lstOSDOverlaySettingFiles.ValueMember = "Key";
      lstOSDOverlaySettingFiles.DisplayMember = "Value";
      // ToList yields KeyValuePair items, whose Key and Value properties are the bound members.
      // Each control gets its own list instance, so moving the selection in one does not move the
      // other.
      lstOSDOverlaySettingFiles.DataSource = m_OSDOverlaySettingFiles.ToList();

      cmdOSDOverlaySettingsDelete.Enabled = true;
      cmdOSDOverlaySettingsCopy.Enabled = true;

      // Delete needs at least two entries because the last setting may not be removed, which
      // matches the check in cmdOSDOverlaySettingsDelete_Click. Copy needs at least one entry.
      if (lstOSDOverlaySettingFiles.Items.Count < 2)
      {
        cmdOSDOverlaySettingsDelete.Enabled = false;
        if (lstOSDOverlaySettingFiles.Items.Count < 1)
        {
          cmdOSDOverlaySettingsCopy.Enabled = false;
        }
      }

      setOSDOverlaySettings_ActiveConfig.ValueMember = "Key";
      setOSDOverlaySettings_ActiveConfig.DisplayMember = "Value";
      setOSDOverlaySettings_ActiveConfig.DataSource = m_OSDOverlaySettingFiles.ToList();

      // Passing false, as LoadSettings does, reapplies the stored value to the combo now that its
      // items exist.
      LoadSaveSettingsControl(setOSDOverlaySettings_ActiveConfig, false);
    }

    private void GridOSDOverlay_KeyDown(object sender, KeyEventArgs e)
    {
      // Delete pressed without Shift, Alt or Control clears only edit-button cells, which are the
      // field pickers. Other cells keep the grid's own Delete behaviour.
      if (e.KeyCode == Keys.Delete && !e.Shift && !e.Alt && !e.Control)
      {
        if (((UltraGrid)sender).ActiveCell != null)
        {
          if (((UltraGrid)sender).ActiveCell.StyleResolved == ColumnStyle.EditButton)
          {
            ((UltraGrid)sender).ActiveCell.Value = string.Empty;
          }
        }
      }
    }

    private void GridOSDOverlay_ClickCellButton(object sender, CellEventArgs e)
    {
      FieldSelectionDialog fsDialog = new FieldSelectionDialog();

      // Grids whose name ends in _Node offer node and node-inspection fields; all other grids
      // offer section and section-inspection fields. The cell's current text is passed in as the
      // starting selection.
      if (((UltraGrid)sender).Name.EndsWith("_Node"))
        fsDialog.ShowSelection(e.Cell.Text, typeof(NODE), typeof(NODINSP));
      else
        fsDialog.ShowSelection(e.Cell.Text, typeof(SECTION), typeof(SECINSP));

      fsDialog.ShowDialog();
      // An empty SelectedField leaves the cell as it was.
      if (fsDialog.SelectedField != string.Empty)
      {
        e.Cell.Value = fsDialog.SelectedField;
      }
    }

    private void cmdOSDOverlaySettingsNew_Click(object sender, EventArgs e)
    {
      BaseInputBox frm = new BaseInputBox();
      DialogResult result = frm.ShowDialog(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysName", "Einstellungen für \"Overlays\"-Reports: Name der neuen Einstellungen bitte eingeben:"), Application.Title, "", "");
      if (result == DialogResult.OK)
      {
        m_CurrentOSDOverlaySettingName = frm.Input.Trim();
        string overlayPath = Path.Combine(Application.Environment.ConfigPath, "WinCAN.OSDOverlaySettings");
        string newSettingsFile = V9FileStructure.GetValidFolderAndFilename(m_CurrentOSDOverlaySettingName);

        if (!Directory.Exists(overlayPath))
          Directory.CreateDirectory(overlayPath);

        if (File.Exists(Path.Combine(overlayPath, newSettingsFile + ".xml")))
        {
          // For example, name Main with Main.xml and Main_1.xml already present gives Main_2.xml.
          for (int idx = 1; idx < 10000; idx++)
          {
            if (!File.Exists(Path.Combine(overlayPath, newSettingsFile + "_" + idx.ToString() + ".xml")))
            {
              newSettingsFile = newSettingsFile + "_" + idx.ToString();
              break;
            }
          }
        }
        // The extension is added after the search, so the suffix sits before .xml.
        newSettingsFile += ".xml";

        m_CurrentOSDOverlaySettingFile = new BaseConfig(null, newSettingsFile, overlayPath);
        // FileType and Title are the two keys ShowOSDOverlaySettingFiles requires, so the new file
        // appears in the list once it is saved.
        m_CurrentOSDOverlaySettingFile.Set("OSDOverlay", "FileType", ConfigControl.Yes, "OSDSettings");
        m_CurrentOSDOverlaySettingFile.Set("OSDOverlay", "Title", ConfigControl.Yes, m_CurrentOSDOverlaySettingName);
        m_CurrentOSDOverlaySettingFile.Save();

        ShowOSDOverlaySettingFiles();
        
        // Selecting the new path runs SelectedIndexChanged. The current config may already point
        // to the new path, so the grid is filled here as well.
        lstOSDOverlaySettingFiles.SelectedValue = Path.Combine(overlayPath, newSettingsFile);
        FillUp_OSDOverlaySettings();
      }
      // The input box is closed and disposed whether or not the user confirmed.
      frm.Close();
      frm.Dispose();
      frm = null;
    }

    private void cmdOSDOverlaySettingsCopy_Click(object sender, EventArgs e)
    {
      BaseInputBox frm = new BaseInputBox();
      DialogResult result = frm.ShowDialog(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysNameCopy", "Einstellungen für \"Overlays\"-Reports: Name der neuen Einstellungen bitte eingeben:"), TORLATIX.WinCan.Common.Application.Title, "", "");
      if (result == DialogResult.OK)
      {
        m_CurrentOSDOverlaySettingName = frm.Input.Trim();
        string overlayPath = Path.Combine(Application.Environment.ConfigPath, "WinCAN.OSDOverlaySettings");
        string newSettingsFile = V9FileStructure.GetValidFolderAndFilename(m_CurrentOSDOverlaySettingName);

        if (!Directory.Exists(overlayPath))
          Directory.CreateDirectory(overlayPath);

        if (File.Exists(Path.Combine(overlayPath, newSettingsFile + ".xml")))
        {
          for (int idx = 1; idx < 10000; idx++)
          {
            if (!File.Exists(Path.Combine(overlayPath, newSettingsFile + "_" + idx.ToString() + ".xml")))
            {
              newSettingsFile = newSettingsFile + "_" + idx.ToString();
              break;
            }
          }
        }
        newSettingsFile += ".xml";

        // This copies the file as stored on disk, so grid edits that have not been saved are not
        // in the copy. Afterwards only the copy's Title is rewritten; its FileType and field
        // entries carry over.
        File.Copy(m_CurrentOSDOverlaySettingFile.ConfigFileName, Path.Combine(overlayPath, newSettingsFile));

        m_CurrentOSDOverlaySettingFile = new BaseConfig(null, newSettingsFile, overlayPath);
        m_CurrentOSDOverlaySettingFile.Set("OSDOverlay", "Title", ConfigControl.Yes, m_CurrentOSDOverlaySettingName);
        m_CurrentOSDOverlaySettingFile.Save();

        ShowOSDOverlaySettingFiles();

        lstOSDOverlaySettingFiles.SelectedValue = Path.Combine(overlayPath, newSettingsFile);
      }
      frm.Close();
      frm.Dispose();
      frm = null;
    }

    private void cmdOSDOverlaySettingsImport_Click(object sender, EventArgs e)
    {
      OpenFileDialog dlgSelect = new OpenFileDialog();
      dlgSelect.Title = Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysImport", "Select new overlay report file");
      dlgSelect.Filter = Translation.Alt("TORLATIX.App.WinCan.VX.SettingsDialog", "RSFileAlt", "XML-Dateien (*.xml)|*.xml", new object[] { });
      dlgSelect.Multiselect = false;
      dlgSelect.CheckFileExists = true;
      if (dlgSelect.ShowDialog() == DialogResult.OK)
      {
        string selectedFile = dlgSelect.FileName;
        // The path is split into the name and directory that BaseConfig expects.
        BaseConfig tmpFile = new BaseConfig(null, Path.GetFileName(selectedFile), Path.GetDirectoryName(selectedFile));

        // The file is checked for the OSDSettings FileType before anything is copied, so a file
        // without it never reaches the overlay folder.
        if (tmpFile.GetFirstString("OSDOverlay", "FileType", string.Empty).ToUpper() != "OSDSETTINGS")
        {
          MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysImportInvalid", "'{0}' is no Overlay/Reporting File", new object[] { selectedFile }), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          string newFilename = Path.GetFileName(selectedFile);
          string overlayPath = Path.Combine(Application.Environment.ConfigPath, "WinCAN.OSDOverlaySettings");
          if (File.Exists(Path.Combine(overlayPath, newFilename)))
          {
            // On a name clash the extension is dropped and .xml is written with the suffix. For
            // example, settings.xml becomes settings_1.xml, and a.XML also becomes a_1.xml.
            newFilename = Path.GetFileNameWithoutExtension(newFilename);
            for (int idx = 1; idx < 10000; idx++)
            {
              if (!File.Exists(Path.Combine(overlayPath, newFilename + "_" + idx.ToString() + ".xml")))
              {
                newFilename = newFilename + "_" + idx.ToString() + ".xml";
                break;
              }
            }
          }
          File.Copy(selectedFile, Path.Combine(overlayPath, newFilename));
        }
      }
    }

    private void cmdOSDOverlaySettingsDelete_Click(object sender, EventArgs e)
    {
      // Nothing happens when no file is loaded.
      if (m_CurrentOSDOverlaySettingFile != null)
      {
        if (lstOSDOverlaySettingFiles.Items.Count < 2)
        {
          MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysDeleteOnly", "The last overlay/reporting setting cannot be deleted!", new object[] { }), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          // The third button, Cancel, is the default, so pressing Enter does not delete.
          if (MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "S-OverlaysDelete", "Do you want to delete the overlay/reporting setting '{0}'?", new object[] { m_CurrentOSDOverlaySettingName }), Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
          {
            // The path is read before Dispose, and the field is cleared so that no disposed config
            // stays current.
            string filename = m_CurrentOSDOverlaySettingFile.ConfigFileName;
            m_CurrentOSDOverlaySettingFile.Dispose();
            m_CurrentOSDOverlaySettingFile = null;

            File.Delete(filename);
            // A .bak file next to the setting is removed along with it.
            if (File.Exists(filename + ".bak")) File.Delete(filename + ".bak");
            // Rebinding can raise SelectedIndexChanged, which opens the newly selected file
            // because the current config is now null.
            ShowOSDOverlaySettingFiles();
          }
        }
      }
    }

    private void SaveSettings()
    {
      // The current overlay file is saved first, and only if the grid was edited. After that,
      // every top-level control group is written.
      if (!lstOSDOverlaySettingFiles.Enabled)
        OSDOverlaySettingsSaveCurrent();

      foreach (Control group in Controls)
        LoadSaveSettingsControl(group, true);

      string connectionString = string.Empty;
      // When either the server or the database box is empty, an empty connection string is stored,
      // replacing any earlier value.
      if (!string.IsNullOrEmpty(setDatabaseConnectionCityWorks_Server.Text) && !string.IsNullOrEmpty(setDatabaseConnectionCityWorks_Database.Text))
        connectionString = m_cryptoLib.EncryptString(GetCityWorksConnection().ToString(), null);
      Application.Configuration.SetSetting("DatabaseConnectionString_CityWorks", ConfigControl.Yes, connectionString);

      // The passwords are encrypted and stored as settings separate from the connection string.
      string passwordCW = m_cryptoLib.EncryptString(DatabaseConnectionCityWorks_Password.Text, null);
      Application.Configuration.SetSetting("DatabaseConnectionCityWorksPassword", ConfigControl.Yes, passwordCW);

      string passwordCiti = m_cryptoLib.EncryptString(DatabaseConnectionCiti_Password.Text, null);
      Application.Configuration.SetSetting("DatabaseConnectionCitiPassword", ConfigControl.Yes, passwordCiti);

      SaveNamingConvention();

      // The application configuration is saved once, after every setting above has been set.
      Application.Configuration.Save();

      foreach (DataRow themMapsReg in m_TableThematicMapsMapping.Rows)
      {
        // Only the file name of the chosen colour scheme (Path) is stored as the OutputPath of the
        // map's .ini (File), which FillUp_ThematicMapsMapping resolves against the .ini folder. A
        // path starting with a separator (index 0) is kept whole.
        string textMapsNew = themMapsReg["Path"].ToString();
        // For example, C:\Schemes\red.xml has its first separator at index 2, so it becomes
        // red.xml. A path like \red.xml (index 0) or red.xml (-1) is kept unchanged.
        if (textMapsNew.IndexOf(Path.DirectorySeparatorChar) > 0)
          textMapsNew = textMapsNew.Substring(textMapsNew.LastIndexOf(Path.DirectorySeparatorChar) + 1);

        XmlDocument xmlConPla = new XmlDocument();
        // With a null resolver, Load fetches no external DTDs or entities referenced by the file.
        xmlConPla.XmlResolver = null;
        xmlConPla.Load(themMapsReg["File"].ToString());
        // Only the first ThematicMapping element is updated. An OutputPath child is created when
        // it is missing.
        XmlElement mapping = (XmlElement)xmlConPla.DocumentElement.GetElementsByTagName("ThematicMapping")[0];
        (mapping["OutputPath"] ?? mapping.AppendChild(xmlConPla.CreateElement("OutputPath"))).InnerText = textMapsNew;
        // Save errors are swallowed, so one unwritable map file does not stop the rest.
        try { xmlConPla.Save(themMapsReg["File"].ToString()); }
        catch { }
      }

      // UISettings is reread last, so it sees the configuration just saved.
      UISettings.Current.ReadFromConfiguration(Application.Configuration);
    }
    private void LoadSettings()
    {
      // Each top-level control group is filled from the stored settings.
      foreach (Control group in Controls)
      {
        LoadSaveSettingsControl(group, false);
      }

      // Row numbers are shown when the setting has never been stored.
      setGeneralSettings_GridShowRowNumbers.Checked = Application.Configuration.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", true);

      if (CheckCityWorksLicense())
      {
        string cityWorksConnectPassword = Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorksPassword", string.Empty);
        string tmpPassword = m_cryptoLib.DecryptString(cityWorksConnectPassword, null);
        DatabaseConnectionCityWorks_Password.Text = tmpPassword;

        // A connection is tried only when both server and database are filled in. The operator and
        // template combos, and the export and geodatabase groups, are enabled only when access
        // succeeds, so otherwise they keep their earlier state.
        if (!string.IsNullOrWhiteSpace(setDatabaseConnectionCityWorks_Server.Text) && !string.IsNullOrWhiteSpace(setDatabaseConnectionCityWorks_Database.Text))
        {
          CheckStateType result = GetCityWorksConnection().TryConnect(false, 5, true, 5);
          if (result == CheckStateType.AccessOK)
          {
            FillOperatorComboBox();
            FillTempateComboBox();

            groupDatabaseConnectionCityWorks_ExportSettings.Enabled = true;
            groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = true;
          }
        }
      }
      else
        group0801.Visible = false;

      if (CheckCitiLicense())
      {
        // The Citi group's visibility follows the license check, and its password is decrypted
        // only when licensed.
        group0901.Visible = true;

        string citiConnectPassword = Application.Configuration.GetFirstSettingString("DatabaseConnectionCitiPassword", string.Empty);
        string citiPassword = m_cryptoLib.DecryptString(citiConnectPassword, null);
        DatabaseConnectionCiti_Password.Text = citiPassword;
      }
      else
        group0901.Visible = false;
    }
  }
}
