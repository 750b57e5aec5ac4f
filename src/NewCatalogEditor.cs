/*
 * Hosts a catalog editing control in a main window with menus, a toolbar and a status bar, and
 * turns each menu or toolbar click into a call on that control. The constructor copies paths,
 * configuration and user identity from the global application object into the control, runs its
 * initialization calls and subscribes to its progress, loaded-status and error events. Toolbar
 * buttons forward to the matching menu handlers, which show a dialog, call the control, restore
 * the cursor and report the boolean outcome in a message box. A save level read from configuration
 * decides whether saving is offered and whether it asks first, and the control's loaded-status
 * event enables or disables the commands that need an open catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.Data.UI;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.SQLite;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.PG_SQL;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.Data.MemoryDB;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Standards;
using TORLATIX.App.WinCan.VX.CONTENT_EDITORS;
using TORLATIX.WinCan.Catalogs;
using Infragistics.Win.UltraWinTree;
using TORLATIX.WinCan.CONTENT_EDITORS;

namespace TORLATIX.App.WinCan.VX
{
  /// <summary>
  /// Main window around the single ObservationCatalogEditor control; the form keeps only the save
  /// level and the text search window as its own state, and everything about the catalog itself is
  /// asked from the control.
  /// </summary>
  public class NewCatalogEditor : Form
  {
    /// <summary>
    /// Save level 0 to 3, set by InitializeSettings from configuration flags: below 2 saving is
    /// disabled in the toolbar and menu, and 3 additionally asks for confirmation before saving to
    /// the loaded catalog's connection.
    /// </summary>
    private int m_saveSettings = 0;
    /// <summary>
    /// The one modeless text search window, or null when none is open; it is replaced on each new
    /// search and closed when this form closes.
    /// </summary>
    CatalogEditorTextSearch m_textSearchForm = null;

    /// <summary>
    /// Order matters here: InitializeComponent creates the control with empty paths and null
    /// settings, so every value copied below must come after it, and the form's own
    /// InitializeSettings needs the save button to exist already.
    /// </summary>
    public NewCatalogEditor()
    {
      InitializeComponent();
      InitializeSettings();

      // Paths, configuration and identity are set before the control's Initialize calls below, so
      // those calls can use them instead of the empty designer defaults.
      catalogEditor.SystemDatabase = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
      catalogEditor.ProgramConfig = TORLATIX.WinCan.Common.Application.Configuration;
      catalogEditor.UserName = TORLATIX.WinCan.Common.Application.CurrentUser.UserName;
      catalogEditor.WorkstationName = TORLATIX.WinCan.Common.Application.WorkstationName;
      catalogEditor.CatalogPath = TORLATIX.WinCan.Common.Application.Environment.CatalogPath;
      catalogEditor.SchemaPath = TORLATIX.WinCan.Common.Application.Environment.SchemaPath;
      catalogEditor.MemoPath = TORLATIX.WinCan.Common.Application.Environment.MemoPath;
      catalogEditor.DefaultSchema = "CATALOG.XSD";
      // Check results go to one fixed text file inside the protocol folder; the check command and
      // the view command both open this same path afterwards.
      catalogEditor.ProtocolFilePath = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProtocolPath, "CatalogEditor.TXT");

      // Base, settings, then default connection; the Properties handler repeats the settings and
      // connection steps in the same order after the user changes the stored settings.
      catalogEditor.InitializeCatalogBase(null);
      catalogEditor.InitializeSettings();
      catalogEditor.InitializeDefaultCatalogConnection();

      // Handlers are attached only after the initialization calls, so any events raised during
      // those calls do not reach this form; ClearEditor below runs after subscription, so its
      // events do.
      catalogEditor.OnUpdateProgress += new ObservationCatalogEditor_OnUpdateProgress(OnUpdateProgress);
      catalogEditor.OnLoadedStatus += new ObservationCatalogEditor_OnLoadedStatus(OnLoadedStatus);
      catalogEditor.OnError += new TORLATIX.WinCan.CONTENT_EDITORS.BaseCatalogEditor_OnError(OnError);

      // Called after OnError has a handler attached, so errors it routes through that event are
      // shown by this form.
      catalogEditor.InitializeErrorHandlers();

      catalogEditor.ClearEditor();

      // Gives the control a reference to this form's remove-score-class menu item, so the item is
      // shared between the form's click handler and the control.
      catalogEditor.RemoveScoreClassMenuItem = menuItemEditRemoveScoreClass;

    }

    private void NewCatalogEditor_Shown(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The search window is opened with Show and no owner, so it is closed here explicitly; the
    /// field is cleared so no later code touches the closed window.
    /// </summary>
    private void NewCatalogEditor_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (m_textSearchForm != null)
        m_textSearchForm.Close();
      m_textSearchForm = null;

    }

    /// <summary>
    /// Reads three boolean flags and keeps the highest index whose flag is true, because each later
    /// check overwrites the level. Example: flags [true, false, true] give 1, stay 1, then end at
    /// 3; flags [false, true] give 2. Without configuration the level keeps its earlier value,
    /// which is 0 on first use. Called again from the Properties handler.
    /// </summary>
    private void InitializeSettings()
    {
      if (TORLATIX.WinCan.Common.Application.Configuration != null)
      {
        object[] objs = TORLATIX.WinCan.Common.Application.Configuration.Get(ProgSettings.REGBASE_CATALOG_EDITOR, UI_SettingKeyNames.REGKEY_SAVESETTINGS,  null ,  true ,  true ,  false );
        // Reset before reading so that a reload after a settings change can also lower the level.
        m_saveSettings = 0;
        // Length checks let fewer than three values come back; a missing flag simply counts as
        // false.
        if (objs.Length > 0 && CoreLib.ToBool(objs[0])) m_saveSettings = 1;
        if (objs.Length > 1 && CoreLib.ToBool(objs[1])) m_saveSettings = 2;
        if (objs.Length > 2 && CoreLib.ToBool(objs[2])) m_saveSettings = 3;
      }
      // Only the toolbar button is set here; the Save menu item is enabled in OnLoadedStatus,
      // which applies the same rule of level 2 or higher and also requires a loaded catalog.
      if (m_saveSettings < 2)
        buttonSaveCatalog.Enabled = false;
      else
        buttonSaveCatalog.Enabled = true;

    }


    #region MENU - FILE

    /// <summary>
    /// The dialog is seeded with the control's current column sets for catalog and profile, and the
    /// sets read back after OK are what NewCatalog receives; Cancel leaves everything unchanged.
    /// </summary>
    private void menuItemFileNew_Click(object sender, EventArgs e)
    {
      CatalogEditorNew dlg = new CatalogEditorNew(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);
      dlg.NewCatalog = catalogEditor.CatalogCols;
      dlg.NewProfile = catalogEditor.ProfileXCols;

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        // Wait cursor during the synchronous call; each branch resets it before its message box so
        // the box does not appear with a busy cursor.
        Cursor.Current = Cursors.WaitCursor;
        if (catalogEditor.NewCatalog(dlg.NewCatalog, dlg.NewProfile))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show( "Katalog wurde erfolgreich erstellt.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Bei der Katalogerstellung ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// Toolbar buttons reuse the menu handlers; no handler reads its sender, so the sender passed
    /// in has no effect on the result.
    /// </summary>
    private void buttonNewCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileNew_Click(menuItemFileNew, new System.EventArgs());
    }

    private void menuItemFileCopy_Click(object sender, EventArgs e)
    {
      // Copies the catalog directory entry chosen in the dialog through the control, with true as
      // the second argument, and reports the boolean result.
      CatalogEditorCopy dlg = new CatalogEditorCopy(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        CATDIR catalogDirectory = dlg.CatalogDirectory;
        if (catalogEditor.CopyCatalog(catalogDirectory,  true ))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Katalog wurde erfolgreich kopiert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim kopieren vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }

    }

    private void buttonCopyCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileCopy_Click(menuItemFileCopy, new System.EventArgs());
    }

    private void menuItemFileOpen_Click(object sender, EventArgs e)
    {
      // Loads the chosen catalog directory entry through the control; enabling of the
      // catalog-dependent commands is not done here but follows the control's loaded-status event.
      CatalogEditorOpen dlg = new CatalogEditorOpen(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        CATDIR catalogDirectory = dlg.CatalogDirectory;
        if (catalogEditor.LoadCatalog(catalogDirectory))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show( "Katalog wurde erfolgreich geladen.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim Laden vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }

    }

    private void buttonOpenCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileOpen_Click(menuItemFileOpen, new System.EventArgs());
    }

    private void menuItemFileClose_Click(object sender, EventArgs e)
    {
      // Unloads through the control directly, with no save prompt shown first.
      catalogEditor.UnloadCatalog();
    }

    private void buttonCloseCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileClose_Click(menuItemFileClose, new System.EventArgs());
    }
    
    /// <summary>
    /// Does nothing unless a catalog is loaded. When the loaded catalog has a valid connection it
    /// is saved back there; otherwise the export dialog opens with the database option preselected,
    /// so the user picks either a target database or an XML file in one of four formats.
    /// </summary>
    private void menuItemFileSave_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        // Level 3 asks first; answering No returns before any connection is opened.
        if (m_saveSettings == 3)
        {
          if (MessageBox.Show("Wollen Sie die Änderungen speichern?", "Catalog", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            return;
        }
        ConnectionInfo info = catalogEditor.LoadedCatalogInfo;
        if (ConnectionInfo.IsValid(info))
        {
          DataConnectorUI connector = new DataConnectorUI(info);
          // A fresh connection is tested on each save; any result other than Success shows the
          // connector's text as unavailable and saves nothing.
          if (connector.TryConnect( false ,  5 ,  true , CreateOnMissing.Never) == CheckStateType.Success)
          {
            Cursor.Current = Cursors.WaitCursor;
            // The tested connector is wrapped in a DataConnector tagged with the SQLite type
            // constant and then in a CatalogDatabase, which is the form the control's save call
            // takes; the same wrapping is used for export, log and trash.
            CatalogDatabase connection = new CatalogDatabase(new DataConnector(connector, CONST.STR_SQLITE, true), false);
            // Both flags are false when saving back to the loaded connection, whereas the export
            // paths pass true together with the ignore-timestamps choice.
            if (catalogEditor.SaveCatalog(connection,  false ,  false ))
            {
              Cursor.Current = Cursors.Default;
              MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
              Cursor.Current = Cursors.Default;
              MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          else
            MessageBox.Show("Datenbank\r\n'" + connector.ToString() + "'\r\nist nicht verfügbar!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          // The dialog starts with no target, the database option checked and ignore-timestamps
          // mirroring whether the catalog came from XML.
          CatalogEditorExport dlg = new CatalogEditorExport(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);
          dlg.ExportCatalogInfo = null;
          dlg.radioOther.Checked = true;
          dlg.checkIgnoreTimeStamps.Checked = catalogEditor.LoadFromXML;

          if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
          {
            // Database target: the same connect, wrap and save sequence as above, except
            // SaveCatalog receives true and the ignore-timestamps checkbox.
            if (dlg.radioOther.Checked)
            {
              if (ConnectionInfo.IsValid(dlg.ExportCatalogInfo))
              {
                DataConnectorUI connector = new DataConnectorUI(dlg.ExportCatalogInfo);
                if (connector.TryConnect( false ,  5 ,  true , CreateOnMissing.Never) == CheckStateType.Success)
                {
                  Cursor.Current = Cursors.WaitCursor;
                  CatalogDatabase connection = new CatalogDatabase(new DataConnector(connector, CONST.STR_SQLITE, true), false);
                  if (catalogEditor.SaveCatalog(connection,  true ,  dlg.checkIgnoreTimeStamps.Checked))
                  {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
                  else
                  {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                }
                else
                  MessageBox.Show("Datenbank\r\n'" + connector.ToString() + "'\r\nist nicht verfügbar!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
              else
                MessageBox.Show("Datenbank\r\n'" + Convert.ToString(dlg.ExportCatalogInfo) + "'\r\nist nicht verfügbar!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
              // File target: the checked format picks the schema file and version number; the
              // first three options give versions 1, 2 and 3 with their schema name constants, the
              // fourth gives 4 with CATALOG.XSD from the schema folder.
              Cursor.Current = Cursors.WaitCursor;
              string schemaFile = null;
              int schemaVersion = 0;
              if (dlg.radioVersion1.Checked)
              {
                schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName1);
                schemaVersion = 1;
              }
              else if (dlg.radioVersion2.Checked)
              {
                schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName2);
                schemaVersion = 2;
              }
              else if (dlg.radioVersion3.Checked)
              {
                schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName3);
                schemaVersion = 3;
              }
              else if (dlg.radioWCCAT.Checked)
              {
                schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, "CATALOG.XSD");
                schemaVersion = 4;
              }

              // Encryption and target folder are read from the dialog before the export, and the
              // encrypt flag is passed through to ExportCatalog.
              bool encrypt = dlg.checkEncrypt.Checked;
              string targetFolder = dlg.textTargetFolder.Text;

              // The DataSet is created empty from the schema, so its tables and columns already
              // match the chosen format when the control fills it.
              DataSet data = new DataSet();
              data.ReadXmlSchema(schemaFile);

              string fileName = null;
              // ExportCatalog fills the DataSet and returns the base file name; the file is then
              // written as target folder plus that name plus the XML extension constant, e.g.
              // folder C:\Out and name CAT1 give C:\Out\CAT1 followed by the extension.
              if (catalogEditor.ExportCatalog(data, schemaVersion, out fileName, encrypt))
              {
                // Only the file write is inside the try; a write failure goes to OnError, which
                // also resets the cursor.
                try
                {
                  data.WriteXml(System.IO.Path.Combine(targetFolder, fileName) + CatalogEditorStringDefinitions.StrFileNameExtensionXML);

                  Cursor.Current = Cursors.Default;
                  MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                  this.OnError(this, ex, "TORLATIX.App.WinCan.VX.NewCatalogEditor", "menuItemFileSave_Click");
                }
              }
              else
              {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
            }
          }
        }
      }
    }

    private void buttonSaveCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileSave_Click(menuItemFileSave, new System.EventArgs());
    }

    /// <summary>
    /// The open dialog is shared with the spreadsheet import, so every property is set again here
    /// rather than relying on what the other command left behind.
    /// </summary>
    private void menuItemFileImport_Click(object sender, EventArgs e)
    {
      openFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Title_Import", "Import catalog", new object[0]);
      openFileDialog.InitialDirectory = "";
      openFileDialog.Multiselect = false;
      openFileDialog.CheckFileExists = true;
      // Substring(1) drops the first character of the extension constant, as DefaultExt expects an
      // extension without its leading dot.
      openFileDialog.DefaultExt = CatalogEditorStringDefinitions.StrFileNameExtensionXML.Substring(1);
      openFileDialog.Filter = Translation.Alt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Filter_XML", "WinCan XML files|*.xml|All files (*.*)|*.*", new object[] { CatalogEditorStringDefinitions.StrFileNameExtensionXML, TORLATIX.WinCan.Common.Application.Environment.AllFilesFilterText });
      openFileDialog.FilterIndex = 0;
      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Existence is checked again after the dialog closes; a missing file ends the handler
        // without a message.
        if (System.IO.File.Exists(openFileDialog.FileName))
        {
          // The XML read and the import share one try, so unreadable or malformed files as well as
          // import exceptions are reported through OnError.
          try
          {
            Cursor.Current = Cursors.WaitCursor;
            DataSet ds = new DataSet();
            ds.ReadXml(openFileDialog.FileName);

            // ohne XSD Schema:
            if (catalogEditor.ImportCatalog(ds,  true , openFileDialog.FileName))
            {
              Cursor.Current = Cursors.Default;
              MessageBox.Show(CatalogEditorStringDefinitions.StrImportCatalogSuccess, "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
              Cursor.Current = Cursors.Default;
              MessageBox.Show(CatalogEditorStringDefinitions.StrImportCatalogFailed, "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          catch (Exception ex)
          {
            this.OnError(this, ex, "TORLATIX.App.WinCan.VX.NewCatalogEditor", "menuItemFileImport_Click");
          }
        }
      }

    }

    private void buttonImportCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileImport_Click(menuItemFileImport, new System.EventArgs());
    }

    /// <summary>
    /// Needs a loaded catalog. Uses the same export dialog and the same database-or-file logic as
    /// the fallback branch of save, but leaves the dialog's default option as it comes.
    /// </summary>
    private void menuItemFileExport_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        CatalogEditorExport dlg = new CatalogEditorExport(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);
        dlg.ExportCatalogInfo = null;
        // Ignore-timestamps starts checked when the catalog was loaded from XML, matching the save
        // fallback.
        dlg.checkIgnoreTimeStamps.Checked = catalogEditor.LoadFromXML;

        if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
        {
          if (dlg.radioOther.Checked)
          {
            if (ConnectionInfo.IsValid(dlg.ExportCatalogInfo))
            {
              DataConnectorUI connector = new DataConnectorUI(dlg.ExportCatalogInfo);
              if (connector.TryConnect( false ,  5 ,  true , CreateOnMissing.Never) == CheckStateType.Success)
              {
                Cursor.Current = Cursors.WaitCursor;
                CatalogDatabase connection = new CatalogDatabase(new DataConnector(connector, CONST.STR_SQLITE, true), false);
                if (catalogEditor.SaveCatalog(connection,  true , dlg.checkIgnoreTimeStamps.Checked))
                {
                  Cursor.Current = Cursors.Default;
                  MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                  Cursor.Current = Cursors.Default;
                  MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
              }
            }
          }
          else
          {
            Cursor.Current = Cursors.WaitCursor;
            string schemaFile = null;
            int schemaVersion = 0;
            if (dlg.radioVersion1.Checked)
            {
              schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName1);
              schemaVersion = 1;
            }
            else if (dlg.radioVersion2.Checked)
            {
              schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName2);
              schemaVersion = 2;
            }
            else if (dlg.radioVersion3.Checked)
            {
              schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, CatalogEditorStringDefinitions.StrSchemaFileName3);
              schemaVersion = 3;
            }
            else if (dlg.radioWCCAT.Checked)
            {
              schemaFile = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.SchemaPath, "CATALOG.XSD");
              schemaVersion = 4;
            }
            bool encrypt = dlg.checkEncrypt.Checked;
            string targetFolder = dlg.textTargetFolder.Text;

            DataSet data = new DataSet();
            data.ReadXmlSchema(schemaFile);

            string fileName = null;
            // Same flow as in save: the control fills the schema-shaped DataSet, returns the base
            // name, and the file is written to the target folder with the XML extension.
            if (catalogEditor.ExportCatalog(data, schemaVersion, out fileName, encrypt))
            {
              try
              {
                data.WriteXml(System.IO.Path.Combine(targetFolder, fileName) + CatalogEditorStringDefinitions.StrFileNameExtensionXML);

                Cursor.Current = Cursors.Default;
                MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
              catch (Exception ex)
              {
                this.OnError(this, ex, "TORLATIX.App.WinCan.VX.NewCatalogEditor", "menuItemFileExport_Click");
              }
            }
            else
            {
              Cursor.Current = Cursors.Default;
              MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
    }

    private void buttonExportCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileExport_Click(menuItemFileExport, new System.EventArgs());
    }

    private void menuItemFileDelete_Click(object sender, EventArgs e)
    {
      CatalogEditorOpen dlg = new CatalogEditorOpen(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Delete, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
      }

    }

    private void buttonDeleteCatalog_Click(object sender, EventArgs e)
    {
      menuItemFileDelete_Click(menuItemFileDelete, new System.EventArgs());
    }

    /// <summary>
    /// After OK the stored settings may have changed, so the form's save level, the control's
    /// settings and its default connection are reloaded in construction order, followed by
    /// BindLogAndTrash.
    /// </summary>
    private void menuItemFileProperties_Click(object sender, EventArgs e)
    {
      CatalogEditorProperties dlg = new CatalogEditorProperties(TORLATIX.WinCan.Common.Application.Environment.PropertyPath);

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        InitializeSettings();
        catalogEditor.InitializeSettings();
        catalogEditor.InitializeDefaultCatalogConnection();

        catalogEditor.BindLogAndTrash();
      }

    }

    /// <summary>
    /// Close raises FormClosing, which shuts the search window. OnError's Abort choice also lands
    /// here, so closing still needs a second Yes.
    /// </summary>
    private void menuItemFileExit_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("The program will be closed down.", "NewCatalogEditor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        this.Close();
      }

    }

    private void buttonExitProgram_Click(object sender, EventArgs e)
    {
      menuItemFileExit_Click(menuItemFileExit, new System.EventArgs());
    }


    private void menuItemHelpAbout_Click(object sender, EventArgs e)
    {
      CatalogEditorAbout dlg = new CatalogEditorAbout(TORLATIX.WinCan.Common.Application.Environment.PropertyPath);
      dlg.ShowDialog();
    }

    #endregion

    #region MENU - EDIT

    /// <summary>
    /// The dialog receives the control's default catalog connection info; the profile read back
    /// after OK is passed to AddProfile and its boolean result decides the message.
    /// </summary>
    private void menuItemEditAddProfile_Click(object sender, EventArgs e)
    {
      CatalogEditorAddProfile dlg = new CatalogEditorAddProfile(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);
      dlg.DefaultCatalogInfo = catalogEditor.DefaultCatalogInfo;

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        CATPRO profile = dlg.Profile;
        if (catalogEditor.AddProfile(profile))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Profil wurde erfolgreich hinzugefügt.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim Hinzufügen vom Profil ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        Cursor.Current = Cursors.Default;
      }
    }

    private void buttonAddProfile_Click(object sender, EventArgs e)
    {
      menuItemEditAddProfile_Click(menuItemEdit, new System.EventArgs());
    }

    private void menuItemEditDeleteProfile_Click(object sender, EventArgs e)
    {
      CatalogEditorAddProfile dlg = new CatalogEditorAddProfile(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);
      dlg.DefaultCatalogInfo = catalogEditor.DefaultCatalogInfo;

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Delete, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {

      }

    }

    private void buttonDeleteProfile_Click(object sender, EventArgs e)
    {
      menuItemEditDeleteProfile_Click(menuItemEdit, new System.EventArgs());
    }

    #endregion

    #region MENU TOOLS

    /// <summary>
    /// Needs a loaded catalog. On success the protocol file is opened in Notepad when it exists,
    /// with no message box; the final cursor reset covers that silent success path.
    /// </summary>
    private void menuItemToolsCheckCatalog_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        Cursor.Current = Cursors.WaitCursor;

        if (catalogEditor.CheckCatalog())
        {
          if (System.IO.File.Exists(catalogEditor.ProtocolFilePath))
          {
            System.Diagnostics.Process.Start("notepad.exe", catalogEditor.ProtocolFilePath);
          }
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Bei der Katalogprüfung ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        Cursor.Current = Cursors.Default;
      }
    }

    private void buttonCheckCatalog_Click(object sender, EventArgs e)
    {
      menuItemToolsCheckCatalog_Click(menuItemToolsCheckCatalog, new System.EventArgs());
    }

    /// <summary>
    /// No loaded catalog is required here; the selected file path goes straight to ImportFromExcel
    /// and its boolean result decides the message.
    /// </summary>
    private void menuItemToolsExcelImport_Click(object sender, EventArgs e)
    {
      openFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Title_ExcelImport", "Import catalog from Excel", new object[0]);
      openFileDialog.InitialDirectory = "";
      openFileDialog.Multiselect = false;
      openFileDialog.CheckFileExists = true;
      openFileDialog.DefaultExt = CatalogEditorStringDefinitions.StrFileNameExtensionExcel;
      openFileDialog.Filter = Translation.Alt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Filter_Excel", "Excel files|*.xls|Excel(97-2003) files|*.xls|Excel(2007-2010) files|*.xlsx|All files (*.*)|*.*", new object[] { CatalogEditorStringDefinitions.StrFileNameExtensionExcel, TORLATIX.WinCan.Common.Application.Environment.AllFilesFilterText });
      openFileDialog.FilterIndex = 0;
      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        if (System.IO.File.Exists(openFileDialog.FileName))
        {
          Cursor.Current = Cursors.WaitCursor;

          if (catalogEditor.ImportFromExcel(openFileDialog.FileName))
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show(CatalogEditorStringDefinitions.StrImportCatalogSuccess, "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show(CatalogEditorStringDefinitions.StrImportCatalogFailed, "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          Cursor.Current = Cursors.Default;
        }
      }
    }

    private void buttonExcelImport_Click(object sender, EventArgs e)
    {
      menuItemToolsExcelImport_Click(buttonExcelImport, new System.EventArgs());
    }
    
    /// <summary>
    /// Needs a loaded catalog; the catalog name is offered as the file name, and the chosen path is
    /// handed to ExportToExcel unchanged.
    /// </summary>
    private void menuItemToolsExport_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        string suggestedFileName = catalogEditor.CatalogName;

        saveFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Title_ExcelExport", "Export catalog to Excel", new object[0]);
        saveFileDialog.InitialDirectory = "";
        saveFileDialog.DefaultExt = CatalogEditorStringDefinitions.StrFileNameExtensionExcel;
        saveFileDialog.Filter = Translation.Alt("TORLATIX.App.WinCan.VX.NewCatalogEditor", "Filter_Excel", "Excel files|*.xls|Excel(97-2003) files|*.xls|Excel(2007-2010) files|*.xlsx|All files (*.*)|*.*", new object[] { CatalogEditorStringDefinitions.StrFileNameExtensionExcel, TORLATIX.WinCan.Common.Application.Environment.AllFilesFilterText });

        saveFileDialog.FilterIndex = 0;
        saveFileDialog.FileName = suggestedFileName;
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
        {
          Cursor.Current = Cursors.WaitCursor;

          // Excel Schreiben
          if (catalogEditor.ExportToExcel(saveFileDialog.FileName))
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Katalog wurde erfolgreich gespeichert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Beim Speichern vom Katalog ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          Cursor.Current = Cursors.Default;
        }
      }
    }


    private void buttonExcelExport_Click(object sender, EventArgs e)
    {
      menuItemToolsExport_Click(buttonExcelExport, new System.EventArgs());
    }

    /// <summary>
    /// Needs a loaded catalog and a Yes; the log is cleared through the loaded catalog's own
    /// connection, tested and wrapped like the save path. Without a valid connection info the
    /// command does nothing.
    /// </summary>
    private void menuItemEditDeleteLog_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        if (MessageBox.Show("All log lines will be deleted.", "NewCatalogEditor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          ConnectionInfo info = catalogEditor.LoadedCatalogInfo;
          if (ConnectionInfo.IsValid(info))
          {
            DataConnectorUI connector = new DataConnectorUI(info);
            if (connector.TryConnect( false ,  5 ,  true , CreateOnMissing.Never) == CheckStateType.Success)
            {
              Cursor.Current = Cursors.WaitCursor;
              CatalogDatabase connection = new CatalogDatabase(new DataConnector(connector, CONST.STR_SQLITE, true), false);
              if (catalogEditor.DeleteLog(connection))
              {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Die Loglinien wurden gelöscht.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
              else
              {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Beim Löschen der Loglinien ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
            }
            else
              MessageBox.Show("Datenbank\r\n'" + connector.ToString() + "'\r\nist nicht verfügbar!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
    }

    /// <summary>
    /// Same sequence as clearing the log, but calls DeleteTrash on the loaded catalog's connection.
    /// </summary>
    private void menuItemEditDeleteTrash_Click(object sender, EventArgs e)
    {
      if (catalogEditor.CatalogLoaded)
      {
        if (MessageBox.Show("All trash lines will be deleted.", "NewCatalogEditor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          ConnectionInfo info = catalogEditor.LoadedCatalogInfo;
          if (ConnectionInfo.IsValid(info))
          {
            DataConnectorUI connector = new DataConnectorUI(info);
            if (connector.TryConnect( false ,  5 ,  true , CreateOnMissing.Never) == CheckStateType.Success)
            {
              Cursor.Current = Cursors.WaitCursor;
              CatalogDatabase connection = new CatalogDatabase(new DataConnector(connector, CONST.STR_SQLITE, true), false);
              if (catalogEditor.DeleteTrash(connection))
              {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Die Papierkorblinien wurden gelöscht.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
              else
              {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Beim Löschen der Papierkorblinien ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
            }
            else
              MessageBox.Show("Datenbank\r\n'" + connector.ToString() + "'\r\nist nicht verfügbar!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
    }

    /// <summary>
    /// Shows the protocol of the last check without running a new one; nothing happens when the
    /// path is empty or the file is missing.
    /// </summary>
    private void menuItemViewCheck_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(catalogEditor.ProtocolFilePath) && System.IO.File.Exists(catalogEditor.ProtocolFilePath))
      {
        System.Diagnostics.Process.Start("notepad.exe", catalogEditor.ProtocolFilePath);
      }

    }

    /// <summary>
    /// Works on the current user's login connection loaded from configuration, not on the loaded
    /// catalog, so it runs whether or not a catalog is open.
    /// </summary>
    private void menuItemToolsUndoDelete_Click(object sender, EventArgs e)
    {
      BaseInputBox dlg = new BaseInputBox();
      dlg.SetPasswordInput();

      if (dlg.ShowDialog("Passwortabfrage", "Bitte geben Sie das Passwort ein.", "", "") == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        ConnectionInfo appInfo = LoginProperties.LoadFromConfig(TORLATIX.WinCan.Common.Application.Configuration, TORLATIX.WinCan.Common.Application.CurrentUser.UserName);
        if (catalogEditor.DeleteUndo(appInfo))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Status 'deleted' wurde von den Katalogdaten wieder entfernt.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim entfernen vom Status 'deleted' ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        Cursor.Current = Cursors.Default;

      }
    }

    /// <summary>
    /// Uses the same login connection from configuration as the undo command. The entered text must
    /// equal the expected word exactly, as an ordinal, case-sensitive string comparison; any other
    /// input closes with no message and deletes nothing.
    /// </summary>
    private void menuItemToolsDeleteFinal_Click(object sender, EventArgs e)
    {
      BaseInputBox dlg = new BaseInputBox();
      dlg.SetPasswordInput();

      if (dlg.ShowDialog("Passwortabfrage", "Bitte geben Sie zum endgültigen löschen von Daten das Passwort \r\n(Achtung: endgültig löschen kann auch Datenverlust hervorrufen - evt. für die Analyse benötigte\r\nPosition- Codes, Positionen, Immobilien, ...!) ein.\r\nDas Passwort lautet 'Katalog'.", "", "") == DialogResult.OK)
      {
        if (dlg.Input == "Katalog")
        {
          Cursor.Current = Cursors.WaitCursor;
          ConnectionInfo appInfo = LoginProperties.LoadFromConfig(TORLATIX.WinCan.Common.Application.Configuration, TORLATIX.WinCan.Common.Application.CurrentUser.UserName);
          if (catalogEditor.DeleteFinal(appInfo))
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Lines mit dem Status 'deleted' wurden endgültig gelöscht!", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Beim Löschen Lines mit dem Status 'deleted' ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          Cursor.Current = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Closing any earlier window first keeps at most one search window open; the new one gets the
    /// control's current catalog data at opening time and reports picked rows through OnGo.
    /// </summary>
    private void menuItemToolsTextSearch_Click(object sender, EventArgs e)
    {
      if (m_textSearchForm != null)
      {
        m_textSearchForm.Close();
        m_textSearchForm = null;
      }
      m_textSearchForm = new CatalogEditorTextSearch();
      m_textSearchForm.CatalogBase = catalogEditor.CatalogBase;
      m_textSearchForm.OnGo += new CatalogEditorTextSearch_OnGo(OnGo);
      m_textSearchForm.Show();
    }

    private void buttonTextSearch_Click(object sender, EventArgs e)
    {
      menuItemToolsTextSearch_Click(menuItemToolsTextSearch, new System.EventArgs());
    }

    #endregion

    #region EVENTS

    /// <summary>
    /// Progress callback from the control: a negative value hides the bar, 0 to 100 shows it and
    /// sets that value, and anything above 100 shows the bar but leaves its value unchanged.
    /// Example: 40 shows 40 percent, -1 hides the bar, 150 keeps the previous value.
    /// </summary>
    private void OnUpdateProgress(object sender, string text1, int value)
    {
      statusText1.Text = text1;
      if (value < 0) // disabled
        statusProgress.Visible = false;
      else
      {
        statusProgress.Visible = true;
        if (value <= 100) // 0..100 => 0..100%
          statusProgress.Value = value;
      }
      // DoEvents lets the status bar repaint during a long synchronous operation; it also
      // processes other queued input, so menu handlers can run before the operation returns.
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Raised by the control when a catalog is loaded or unloaded. Saving needs both a loaded
    /// catalog and level 2 or higher; the other listed commands follow the loaded flag alone, while
    /// new, copy, open, import and spreadsheet import are not touched here.
    /// </summary>
    private void OnLoadedStatus(object sender, bool catalogLoaded)
    {
      if (m_saveSettings > 1)
      {
        menuItemFileSave.Enabled = catalogLoaded;
        buttonSaveCatalog.Enabled = catalogLoaded;
      }
      else
      {
        menuItemFileSave.Enabled = false;
        buttonSaveCatalog.Enabled = false;
      }


      menuItemFileClose.Enabled = catalogLoaded;
      buttonCloseCatalog.Enabled = catalogLoaded;

      menuItemFileExport.Enabled = catalogLoaded;
      buttonExportCatalog.Enabled = catalogLoaded;

      menuItemEditAddProfile.Enabled = catalogLoaded;
      buttonAddProfile.Enabled = catalogLoaded;
      menuItemEditCopyComponent.Enabled = catalogLoaded;

      menuItemToolsCheckCatalog.Enabled = catalogLoaded;
      buttonCheckCatalog.Enabled = catalogLoaded;

      menuItemToolsExcelExport.Enabled = catalogLoaded;
      buttonExcelExport.Enabled = catalogLoaded;
      menuItemToolsTextSearch.Enabled = catalogLoaded;
      buttonTextSearch.Enabled = catalogLoaded;

    }

    /// <summary>
    /// Shared error handler for the control's OnError event and the form's own catch blocks; the
    /// message lists the error, the inner error if present, and the module and method passed in.
    /// </summary>
    private void OnError(object sender, Exception error, string module, string method)
    {
      string msg = "Fehler: '" + error.Message + "'\r\n";
      if (error.InnerException != null)
        msg += "Inner Exception: '" + error.InnerException.Message + "'\r\n";
      msg += "Bei Programmteil '" + module + "-" + method + "'\r\n";
      // mit Rückmeldung behandeln
      Cursor.Current = Cursors.Default;
      // Abort goes through the exit handler and so asks again before closing; Retry and Ignore
      // both simply return and nothing is retried here.
      DialogResult dr = MessageBox.Show(msg, "NewCatalogEditor", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
      if (dr == DialogResult.Abort)
        menuItemFileExit_Click(menuItemFileExit, new System.EventArgs());

    }

    /// <summary>
    /// Called by the search window for a chosen result row; the control moves to that row.
    /// </summary>
    private void OnGo(object sender, DataRow row)
    {
      catalogEditor.TextSearchGo(row);
    }

    private void catalogEditor_OnDirty(object sender, int state)
    {

    }

    /// <summary>
    /// Toggle: while checked it passes false and unchecks, otherwise it passes true and checks, so
    /// the check mark always matches the last value sent to the control.
    /// </summary>
    private void menuItemEditRemoveScoreClass_Click(object sender, EventArgs e)
    {
      if (menuItemEditRemoveScoreClass.Checked)
      {
        catalogEditor.RemoveScoreClass(false);
        menuItemEditRemoveScoreClass.Checked = false;
      }
      else
      {
        catalogEditor.RemoveScoreClass(true);
        menuItemEditRemoveScoreClass.Checked = true;
      }
    }

    /// <summary>
    /// Scoring entry: the dialog is preset to component 1, and the component value read back after
    /// OK is passed to CopyComponent with the chosen catalog directory entry.
    /// </summary>
    private void menuItemEditCopyComponentScoring_Click(object sender, EventArgs e)
    {
      CatalogEditorCopyComponent dlg = new CatalogEditorCopyComponent(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);

      dlg.Component = 1;

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        CATDIR catalogDirectory = dlg.CatalogDirectory;
        if (catalogEditor.CopyComponent(catalogDirectory, dlg.Component))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show( "Komponente wurde erfolgreich kopiert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim kopieren von der Komponente ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        Cursor.Current = Cursors.Default;
      }


    }

    /// <summary>
    /// Parameter entry: identical to the scoring handler except that the dialog is preset to
    /// component 2.
    /// </summary>
    private void menuItemEditCopyComponentParameter_Click(object sender, EventArgs e)
    {
      CatalogEditorCopyComponent dlg = new CatalogEditorCopyComponent(TORLATIX.WinCan.Common.Application.Environment.DefaultInputPath);

      dlg.Component = 2;

      if (dlg.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.Apply, TORLATIX.WinCan.Common.Application.Configuration) == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        CATDIR catalogDirectory = dlg.CatalogDirectory;
        if (catalogEditor.CopyComponent(catalogDirectory, dlg.Component))
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show( "Komponente wurde erfolgreich kopiert.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          Cursor.Current = Cursors.Default;
          MessageBox.Show("Beim kopieren von der Komponente ist ein Fehler aufgetreten.", "NewCatalogEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        Cursor.Current = Cursors.Default;
      }

    }

    #endregion

    #region Dispose / InitializeComponents

    /// <summary>
    /// Disposes the designer component container only when disposing from code and when it is not
    /// null, then lets the base form dispose its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
   
    /// <summary>
    /// Builds menus, toolbar, status bar and the editor control. The editor is docked to fill and
    /// added to Controls first, so the strips added after it claim the top and bottom edges before
    /// it takes the remaining space; the textless fixed-width toolbar labels act as spacers between
    /// button groups.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCatalogEditor));
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFileCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileImport = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEditAddProfile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEditDeleteProfile = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemEditCopyComponent = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEditAddComponentScoring = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEditAddComponentParameter = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemEditDeleteLog = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEditDeleteTrash = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemEditRemoveScoreClass = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemViewCheck = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToolsCheckCatalog = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemToolsExcelImport = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToolsExcelExport = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemToolsUndoDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToolsDeleteFinal = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemToolsTextSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.buttonNewCatalog = new System.Windows.Forms.ToolStripButton();
      this.buttonCopyCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonOpenCatalog = new System.Windows.Forms.ToolStripButton();
      this.buttonCloseCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonSaveCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonImportCatalog = new System.Windows.Forms.ToolStripButton();
      this.buttonExportCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonDeleteCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonExitProgram = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonAddProfile = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonDeleteProfile = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonCheckCatalog = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonExcelImport = new System.Windows.Forms.ToolStripButton();
      this.buttonExcelExport = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonTextSearch = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripL = new System.Windows.Forms.ToolStripLabel();
      this.labelSaved = new System.Windows.Forms.ToolStripLabel();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.statusText1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.catalogEditor = new TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor();
      this.menuStrip.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip
      // 
      this.menuStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemView,
            this.menuItemTools,
            this.menuItemHelp});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Size = new System.Drawing.Size(1174, 24);
      this.menuStrip.TabIndex = 0;
      this.menuStrip.Text = "menuStrip";
      // 
      // menuItemFile
      // 
      this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNew,
            this.menuItemFileCopy,
            this.toolStripSeparator6,
            this.menuItemFileOpen,
            this.menuItemFileClose,
            this.toolStripSeparator7,
            this.menuItemFileSave,
            this.toolStripSeparator8,
            this.menuItemFileImport,
            this.menuItemFileExport,
            this.toolStripSeparator9,
            this.menuItemFileDelete,
            this.toolStripSeparator11,
            this.menuItemFileProperties,
            this.toolStripSeparator10,
            this.menuItemFileExit});
      this.menuItemFile.Name = "menuItemFile";
      this.menuItemFile.Size = new System.Drawing.Size(37, 20);
      this.menuItemFile.Text = "&Datei";
      // 
      // menuItemFileNew
      // 
      this.menuItemFileNew.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.New_Text_Document_24_h_p;
      this.menuItemFileNew.Name = "menuItemFileNew";
      this.menuItemFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
      this.menuItemFileNew.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileNew.Text = "&Neuer Katalog";
      this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
      // 
      // menuItemFileCopy
      // 
      this.menuItemFileCopy.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Copy_32_h_p;
      this.menuItemFileCopy.Name = "menuItemFileCopy";
      this.menuItemFileCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
      this.menuItemFileCopy.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileCopy.Text = "K&opiere Katalog";
      this.menuItemFileCopy.Click += new System.EventHandler(this.menuItemFileCopy_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileOpen
      // 
      this.menuItemFileOpen.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Open_File_or_Folder_32_h_p;
      this.menuItemFileOpen.Name = "menuItemFileOpen";
      this.menuItemFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
      this.menuItemFileOpen.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileOpen.Text = "Ö&ffne Katalog";
      this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
      // 
      // menuItemFileClose
      // 
      this.menuItemFileClose.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Close_File_or_Folder_32_h_p;
      this.menuItemFileClose.Name = "menuItemFileClose";
      this.menuItemFileClose.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileClose.Text = "S&chließe Katalog";
      this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileSave
      // 
      this.menuItemFileSave.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Save_As_32_h_p;
      this.menuItemFileSave.Name = "menuItemFileSave";
      this.menuItemFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
      this.menuItemFileSave.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileSave.Text = "&Speichern";
      this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileImport
      // 
      this.menuItemFileImport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Import_to_Database_32_h_p;
      this.menuItemFileImport.Name = "menuItemFileImport";
      this.menuItemFileImport.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileImport.Text = "&Importiere Katalog";
      this.menuItemFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
      // 
      // menuItemFileExport
      // 
      this.menuItemFileExport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Export_from_Database_32_h_p;
      this.menuItemFileExport.Name = "menuItemFileExport";
      this.menuItemFileExport.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileExport.Text = "E&xportiere Katalog";
      this.menuItemFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileDelete
      // 
      this.menuItemFileDelete.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Delete_Document_4_32_h_p;
      this.menuItemFileDelete.Name = "menuItemFileDelete";
      this.menuItemFileDelete.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileDelete.Text = "&Lösche Katalog";
      this.menuItemFileDelete.Click += new System.EventHandler(this.menuItemFileDelete_Click);
      // 
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileProperties
      // 
      this.menuItemFileProperties.Name = "menuItemFileProperties";
      this.menuItemFileProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt)));
      this.menuItemFileProperties.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileProperties.Text = "Ei&genschaften";
      this.menuItemFileProperties.Click += new System.EventHandler(this.menuItemFileProperties_Click);
      // 
      // toolStripSeparator10
      // 
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(182, 6);
      // 
      // menuItemFileExit
      // 
      this.menuItemFileExit.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Exit_Door_Red_2_32_h_p;
      this.menuItemFileExit.Name = "menuItemFileExit";
      this.menuItemFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
      this.menuItemFileExit.Size = new System.Drawing.Size(185, 22);
      this.menuItemFileExit.Text = "&Beende";
      this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
      // 
      // menuItemEdit
      // 
      this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditAddProfile,
            this.menuItemEditDeleteProfile,
            this.toolStripSeparator19,
            this.menuItemEditCopyComponent,
            this.toolStripSeparator26,
            this.menuItemEditDeleteLog,
            this.menuItemEditDeleteTrash,
            this.toolStripSeparator25,
            this.menuItemEditRemoveScoreClass});
      this.menuItemEdit.Name = "menuItemEdit";
      this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
      this.menuItemEdit.Text = "&Edit";
      // 
      // menuItemEditAddProfile
      // 
      this.menuItemEditAddProfile.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.window_add1;
      this.menuItemEditAddProfile.Name = "menuItemEditAddProfile";
      this.menuItemEditAddProfile.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditAddProfile.Text = "Profil hinzufügen...";
      this.menuItemEditAddProfile.Click += new System.EventHandler(this.menuItemEditAddProfile_Click);
      // 
      // menuItemEditDeleteProfile
      // 
      this.menuItemEditDeleteProfile.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.window_delete1;
      this.menuItemEditDeleteProfile.Name = "menuItemEditDeleteProfile";
      this.menuItemEditDeleteProfile.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditDeleteProfile.Text = "Profil löschen...";
      this.menuItemEditDeleteProfile.Click += new System.EventHandler(this.menuItemEditDeleteProfile_Click);
      // 
      // toolStripSeparator19
      // 
      this.toolStripSeparator19.Name = "toolStripSeparator19";
      this.toolStripSeparator19.Size = new System.Drawing.Size(266, 6);
      // 
      // menuItemEditCopyComponent
      // 
      this.menuItemEditCopyComponent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditAddComponentScoring,
            this.menuItemEditAddComponentParameter});
      this.menuItemEditCopyComponent.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.table_add;
      this.menuItemEditCopyComponent.Name = "menuItemEditCopyComponent";
      this.menuItemEditCopyComponent.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditCopyComponent.Text = "Hinzufügen Komponente der Bewertung/Parameter...";
      // 
      // menuItemEditAddComponentScoring
      // 
      this.menuItemEditAddComponentScoring.Name = "menuItemEditAddComponentScoring";
      this.menuItemEditAddComponentScoring.Size = new System.Drawing.Size(152, 22);
      this.menuItemEditAddComponentScoring.Text = "Bewertung";
      this.menuItemEditAddComponentScoring.Click += new System.EventHandler(this.menuItemEditCopyComponentScoring_Click);
      // 
      // menuItemEditAddComponentParameter
      // 
      this.menuItemEditAddComponentParameter.Name = "menuItemEditAddComponentParameter";
      this.menuItemEditAddComponentParameter.Size = new System.Drawing.Size(152, 22);
      this.menuItemEditAddComponentParameter.Text = "Parameter";
      this.menuItemEditAddComponentParameter.Click += new System.EventHandler(this.menuItemEditCopyComponentParameter_Click);
      // 
      // toolStripSeparator26
      // 
      this.toolStripSeparator26.Name = "toolStripSeparator26";
      this.toolStripSeparator26.Size = new System.Drawing.Size(266, 6);
      // 
      // menuItemEditDeleteLog
      // 
      this.menuItemEditDeleteLog.Name = "menuItemEditDeleteLog";
      this.menuItemEditDeleteLog.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditDeleteLog.Text = "Leere Katalog-Log...";
      this.menuItemEditDeleteLog.Click += new System.EventHandler(this.menuItemEditDeleteLog_Click);
      // 
      // menuItemEditDeleteTrash
      // 
      this.menuItemEditDeleteTrash.Name = "menuItemEditDeleteTrash";
      this.menuItemEditDeleteTrash.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditDeleteTrash.Text = "Leere Katalog-Papierkorb...";
      this.menuItemEditDeleteTrash.Click += new System.EventHandler(this.menuItemEditDeleteTrash_Click);
      // 
      // toolStripSeparator25
      // 
      this.toolStripSeparator25.Name = "toolStripSeparator25";
      this.toolStripSeparator25.Size = new System.Drawing.Size(266, 6);
      // 
      // menuItemEditRemoveScoreClass
      // 
      this.menuItemEditRemoveScoreClass.Name = "menuItemEditRemoveScoreClass";
      this.menuItemEditRemoveScoreClass.Size = new System.Drawing.Size(269, 22);
      this.menuItemEditRemoveScoreClass.Text = "Entferne Zustandsklasse...";
      this.menuItemEditRemoveScoreClass.Click += new System.EventHandler(this.menuItemEditRemoveScoreClass_Click);
      // 
      // menuItemView
      // 
      this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewCheck});
      this.menuItemView.Name = "menuItemView";
      this.menuItemView.Size = new System.Drawing.Size(44, 20);
      this.menuItemView.Text = "&Anzeige";
      // 
      // menuItemViewCheck
      // 
      this.menuItemViewCheck.Name = "menuItemViewCheck";
      this.menuItemViewCheck.Size = new System.Drawing.Size(170, 22);
      this.menuItemViewCheck.Text = "Katalogprüfung...";
      this.menuItemViewCheck.Click += new System.EventHandler(this.menuItemViewCheck_Click);
      // 
      // menuItemTools
      // 
      this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsCheckCatalog,
            this.toolStripSeparator18,
            this.menuItemToolsExcelImport,
            this.menuItemToolsExcelExport,
            this.toolStripSeparator20,
            this.menuItemToolsUndoDelete,
            this.menuItemToolsDeleteFinal,
            this.toolStripSeparator21,
            this.menuItemToolsTextSearch});
      this.menuItemTools.Name = "menuItemTools";
      this.menuItemTools.Size = new System.Drawing.Size(48, 20);
      this.menuItemTools.Text = "E&xtras";
      // 
      // menuItemToolsCheckCatalog
      // 
      this.menuItemToolsCheckCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Red_Checkmark_32_h_p;
      this.menuItemToolsCheckCatalog.Name = "menuItemToolsCheckCatalog";
      this.menuItemToolsCheckCatalog.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsCheckCatalog.Text = "Prüfe Katalog...";
      this.menuItemToolsCheckCatalog.Click += new System.EventHandler(this.menuItemToolsCheckCatalog_Click);
      // 
      // toolStripSeparator18
      // 
      this.toolStripSeparator18.Name = "toolStripSeparator18";
      this.toolStripSeparator18.Size = new System.Drawing.Size(207, 6);
      // 
      // menuItemToolsExcelImport
      // 
      this.menuItemToolsExcelImport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.excel_reader;
      this.menuItemToolsExcelImport.Name = "menuItemToolsExcelImport";
      this.menuItemToolsExcelImport.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsExcelImport.Text = "Importiere Katalog aus Excel...";
      this.menuItemToolsExcelImport.Click += new System.EventHandler(this.menuItemToolsExcelImport_Click);
      // 
      // menuItemToolsExcelExport
      // 
      this.menuItemToolsExcelExport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.excel_writer;
      this.menuItemToolsExcelExport.Name = "menuItemToolsExcelExport";
      this.menuItemToolsExcelExport.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsExcelExport.Text = "Exportiere Katalog nach Excel...";
      this.menuItemToolsExcelExport.Click += new System.EventHandler(this.menuItemToolsExport_Click);
      // 
      // toolStripSeparator20
      // 
      this.toolStripSeparator20.Name = "toolStripSeparator20";
      this.toolStripSeparator20.Size = new System.Drawing.Size(207, 6);
      // 
      // menuItemToolsUndoDelete
      // 
      this.menuItemToolsUndoDelete.Name = "menuItemToolsUndoDelete";
      this.menuItemToolsUndoDelete.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsUndoDelete.Text = "Entferne Status 'deleted'...";
      this.menuItemToolsUndoDelete.Click += new System.EventHandler(this.menuItemToolsUndoDelete_Click);
      // 
      // menuItemToolsDeleteFinal
      // 
      this.menuItemToolsDeleteFinal.Name = "menuItemToolsDeleteFinal";
      this.menuItemToolsDeleteFinal.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsDeleteFinal.Text = "Lösche Status 'deleted'...";
      this.menuItemToolsDeleteFinal.Click += new System.EventHandler(this.menuItemToolsDeleteFinal_Click);
      // 
      // toolStripSeparator21
      // 
      this.toolStripSeparator21.Name = "toolStripSeparator21";
      this.toolStripSeparator21.Size = new System.Drawing.Size(207, 6);
      // 
      // menuItemToolsTextSearch
      // 
      this.menuItemToolsTextSearch.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Find_Document_24_h_p;
      this.menuItemToolsTextSearch.Name = "menuItemToolsTextSearch";
      this.menuItemToolsTextSearch.Size = new System.Drawing.Size(210, 22);
      this.menuItemToolsTextSearch.Text = "Textsuche...";
      this.menuItemToolsTextSearch.Click += new System.EventHandler(this.menuItemToolsTextSearch_Click);
      // 
      // menuItemHelp
      // 
      this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpAbout});
      this.menuItemHelp.Name = "menuItemHelp";
      this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
      this.menuItemHelp.Text = "&Hilfe";
      // 
      // menuItemHelpAbout
      // 
      this.menuItemHelpAbout.Name = "menuItemHelpAbout";
      this.menuItemHelpAbout.Size = new System.Drawing.Size(201, 22);
      this.menuItemHelpAbout.Text = "Über Katalog-Editor...";
      this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
      // 
      // toolStrip
      // 
      this.toolStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNewCatalog,
            this.buttonCopyCatalog,
            this.toolStripSeparator1,
            this.buttonOpenCatalog,
            this.buttonCloseCatalog,
            this.toolStripSeparator2,
            this.buttonSaveCatalog,
            this.toolStripSeparator3,
            this.buttonImportCatalog,
            this.buttonExportCatalog,
            this.toolStripSeparator4,
            this.buttonDeleteCatalog,
            this.toolStripSeparator5,
            this.buttonExitProgram,
            this.toolStripSeparator12,
            this.toolStripLabel1,
            this.toolStripSeparator13,
            this.buttonAddProfile,
            this.toolStripSeparator14,
            this.buttonDeleteProfile,
            this.toolStripSeparator15,
            this.toolStripLabel2,
            this.toolStripSeparator16,
            this.buttonCheckCatalog,
            this.toolStripSeparator17,
            this.buttonExcelImport,
            this.buttonExcelExport,
            this.toolStripSeparator22,
            this.toolStripLabel3,
            this.toolStripSeparator23,
            this.buttonTextSearch,
            this.toolStripSeparator24,
            this.toolStripLabel4,
            this.toolStripL,
            this.labelSaved});
      this.toolStrip.Location = new System.Drawing.Point(0, 24);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(1174, 39);
      this.toolStrip.TabIndex = 1;
      this.toolStrip.Text = "toolStrip";
      // 
      // buttonNewCatalog
      // 
      this.buttonNewCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonNewCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.New_Text_Document_24_h_p;
      this.buttonNewCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonNewCatalog.Name = "buttonNewCatalog";
      this.buttonNewCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonNewCatalog.Text = "Neuer Katalog";
      this.buttonNewCatalog.Click += new System.EventHandler(this.buttonNewCatalog_Click);
      // 
      // buttonCopyCatalog
      // 
      this.buttonCopyCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonCopyCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Copy_32_h_p;
      this.buttonCopyCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonCopyCatalog.Name = "buttonCopyCatalog";
      this.buttonCopyCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonCopyCatalog.Text = "Kopiere Katalog";
      this.buttonCopyCatalog.Click += new System.EventHandler(this.buttonCopyCatalog_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonOpenCatalog
      // 
      this.buttonOpenCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonOpenCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Open_File_or_Folder_32_h_p;
      this.buttonOpenCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonOpenCatalog.Name = "buttonOpenCatalog";
      this.buttonOpenCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonOpenCatalog.Text = "Öffne Katalog";
      this.buttonOpenCatalog.Click += new System.EventHandler(this.buttonOpenCatalog_Click);
      // 
      // buttonCloseCatalog
      // 
      this.buttonCloseCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonCloseCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Close_File_or_Folder_32_h_p;
      this.buttonCloseCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonCloseCatalog.Name = "buttonCloseCatalog";
      this.buttonCloseCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonCloseCatalog.Text = "Schließe Katalog";
      this.buttonCloseCatalog.Click += new System.EventHandler(this.buttonCloseCatalog_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonSaveCatalog
      // 
      this.buttonSaveCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonSaveCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Save_As_32_h_p;
      this.buttonSaveCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonSaveCatalog.Name = "buttonSaveCatalog";
      this.buttonSaveCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonSaveCatalog.Text = "Speichern";
      this.buttonSaveCatalog.Click += new System.EventHandler(this.buttonSaveCatalog_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonImportCatalog
      // 
      this.buttonImportCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonImportCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Import_to_Database_32_h_p;
      this.buttonImportCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonImportCatalog.Name = "buttonImportCatalog";
      this.buttonImportCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonImportCatalog.Text = "Importiere Katalog";
      this.buttonImportCatalog.Click += new System.EventHandler(this.buttonImportCatalog_Click);
      // 
      // buttonExportCatalog
      // 
      this.buttonExportCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonExportCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Export_from_Database_32_h_p;
      this.buttonExportCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonExportCatalog.Name = "buttonExportCatalog";
      this.buttonExportCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonExportCatalog.Text = "Exportiere Katalog";
      this.buttonExportCatalog.Click += new System.EventHandler(this.buttonExportCatalog_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonDeleteCatalog
      // 
      this.buttonDeleteCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonDeleteCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Delete_Document_4_32_h_p;
      this.buttonDeleteCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonDeleteCatalog.Name = "buttonDeleteCatalog";
      this.buttonDeleteCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonDeleteCatalog.Text = "Lösche Katalog";
      this.buttonDeleteCatalog.Click += new System.EventHandler(this.buttonDeleteCatalog_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonExitProgram
      // 
      this.buttonExitProgram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonExitProgram.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Exit_Door_Red_2_32_h_p;
      this.buttonExitProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonExitProgram.Name = "buttonExitProgram";
      this.buttonExitProgram.Size = new System.Drawing.Size(36, 36);
      this.buttonExitProgram.Text = "Beende";
      this.buttonExitProgram.Click += new System.EventHandler(this.buttonExitProgram_Click);
      // 
      // toolStripSeparator12
      // 
      this.toolStripSeparator12.AutoSize = false;
      this.toolStripSeparator12.Name = "toolStripSeparator12";
      this.toolStripSeparator12.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.AutoSize = false;
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(50, 36);
      // 
      // toolStripSeparator13
      // 
      this.toolStripSeparator13.Name = "toolStripSeparator13";
      this.toolStripSeparator13.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonAddProfile
      // 
      this.buttonAddProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonAddProfile.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.window_add;
      this.buttonAddProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonAddProfile.Name = "buttonAddProfile";
      this.buttonAddProfile.Size = new System.Drawing.Size(36, 36);
      this.buttonAddProfile.Text = "Profil hinzufügen...";
      this.buttonAddProfile.Click += new System.EventHandler(this.buttonAddProfile_Click);
      // 
      // toolStripSeparator14
      // 
      this.toolStripSeparator14.Name = "toolStripSeparator14";
      this.toolStripSeparator14.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonDeleteProfile
      // 
      this.buttonDeleteProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonDeleteProfile.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.window_delete;
      this.buttonDeleteProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonDeleteProfile.Name = "buttonDeleteProfile";
      this.buttonDeleteProfile.Size = new System.Drawing.Size(36, 36);
      this.buttonDeleteProfile.Text = "Profil löschen...";
      this.buttonDeleteProfile.Click += new System.EventHandler(this.buttonDeleteProfile_Click);
      // 
      // toolStripSeparator15
      // 
      this.toolStripSeparator15.Name = "toolStripSeparator15";
      this.toolStripSeparator15.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripLabel2
      // 
      this.toolStripLabel2.AutoSize = false;
      this.toolStripLabel2.Name = "toolStripLabel2";
      this.toolStripLabel2.Size = new System.Drawing.Size(50, 36);
      // 
      // toolStripSeparator16
      // 
      this.toolStripSeparator16.Name = "toolStripSeparator16";
      this.toolStripSeparator16.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonCheckCatalog
      // 
      this.buttonCheckCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonCheckCatalog.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Red_Checkmark_32_h_p;
      this.buttonCheckCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonCheckCatalog.Name = "buttonCheckCatalog";
      this.buttonCheckCatalog.Size = new System.Drawing.Size(36, 36);
      this.buttonCheckCatalog.Text = "Prüfe Katalog...";
      this.buttonCheckCatalog.Click += new System.EventHandler(this.buttonCheckCatalog_Click);
      // 
      // toolStripSeparator17
      // 
      this.toolStripSeparator17.Name = "toolStripSeparator17";
      this.toolStripSeparator17.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonExcelImport
      // 
      this.buttonExcelImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonExcelImport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.excel_reader;
      this.buttonExcelImport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonExcelImport.Name = "buttonExcelImport";
      this.buttonExcelImport.Size = new System.Drawing.Size(36, 36);
      this.buttonExcelImport.Text = "Importiere Katalog aus Excel...";
      this.buttonExcelImport.Click += new System.EventHandler(this.buttonExcelImport_Click);
      // 
      // buttonExcelExport
      // 
      this.buttonExcelExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonExcelExport.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.excel_writer;
      this.buttonExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonExcelExport.Name = "buttonExcelExport";
      this.buttonExcelExport.Size = new System.Drawing.Size(36, 36);
      this.buttonExcelExport.Text = "Exportiere Katalog nach Excel...";
      this.buttonExcelExport.Click += new System.EventHandler(this.buttonExcelExport_Click);
      // 
      // toolStripSeparator22
      // 
      this.toolStripSeparator22.AutoSize = false;
      this.toolStripSeparator22.Name = "toolStripSeparator22";
      this.toolStripSeparator22.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripLabel3
      // 
      this.toolStripLabel3.AutoSize = false;
      this.toolStripLabel3.Name = "toolStripLabel3";
      this.toolStripLabel3.Size = new System.Drawing.Size(50, 36);
      // 
      // toolStripSeparator23
      // 
      this.toolStripSeparator23.Name = "toolStripSeparator23";
      this.toolStripSeparator23.Size = new System.Drawing.Size(6, 39);
      // 
      // buttonTextSearch
      // 
      this.buttonTextSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.buttonTextSearch.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.Find_Document_32_h_p;
      this.buttonTextSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonTextSearch.Name = "buttonTextSearch";
      this.buttonTextSearch.Size = new System.Drawing.Size(36, 36);
      this.buttonTextSearch.Text = "Textsuche...";
      this.buttonTextSearch.Click += new System.EventHandler(this.buttonTextSearch_Click);
      // 
      // toolStripSeparator24
      // 
      this.toolStripSeparator24.Name = "toolStripSeparator24";
      this.toolStripSeparator24.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripLabel4
      // 
      this.toolStripLabel4.AutoSize = false;
      this.toolStripLabel4.Name = "toolStripLabel4";
      this.toolStripLabel4.Size = new System.Drawing.Size(50, 36);
      // 
      // toolStripL
      // 
      this.toolStripL.Name = "toolStripL";
      this.toolStripL.Size = new System.Drawing.Size(0, 36);
      // 
      // labelSaved
      // 
      this.labelSaved.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSaved.ForeColor = System.Drawing.Color.ForestGreen;
      this.labelSaved.Name = "labelSaved";
      this.labelSaved.Size = new System.Drawing.Size(0, 36);
      // 
      // statusStrip
      // 
      this.statusStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusText1,
            this.toolStripStatusLabel1,
            this.statusProgress});
      this.statusStrip.Location = new System.Drawing.Point(0, 735);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(1174, 22);
      this.statusStrip.TabIndex = 2;
      this.statusStrip.Text = "statusStrip";
      // 
      // statusText1
      // 
      this.statusText1.AutoSize = false;
      this.statusText1.Name = "statusText1";
      this.statusText1.Size = new System.Drawing.Size(200, 17);
      this.statusText1.Text = "toolStripStatusLabel1";
      this.statusText1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      this.toolStripStatusLabel1.Size = new System.Drawing.Size(10, 17);
      this.toolStripStatusLabel1.Text = "-";
      // 
      // statusProgress
      // 
      this.statusProgress.Name = "statusProgress";
      this.statusProgress.Size = new System.Drawing.Size(500, 16);
      this.statusProgress.Step = 1;
      this.statusProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.statusProgress.Visible = false;
      // 
      // catalogEditor
      // 
      this.catalogEditor.CatalogBase = null;
      this.catalogEditor.CatalogLoaded = false;
      this.catalogEditor.CatalogPath = "";
      this.catalogEditor.DefaultCatalogInfo = null;
      this.catalogEditor.DefaultSchema = "CATALOG.XSD";
      this.catalogEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.catalogEditor.LoadedCatalogInfo = null;
      this.catalogEditor.LoadFromXML = false;
      this.catalogEditor.Location = new System.Drawing.Point(0, 63);
      this.catalogEditor.Margin = new System.Windows.Forms.Padding(0);
      this.catalogEditor.MemoPath = "";
      this.catalogEditor.Name = "catalogEditor";
      this.catalogEditor.OnError = null;
      this.catalogEditor.OnLoadedStatus = null;
      this.catalogEditor.OnUpdateProgress = null;
      this.catalogEditor.ProgramConfig = null;
      this.catalogEditor.ProtocolFilePath = "";
      this.catalogEditor.RemoveScoreClassMenuItem = null;
      this.catalogEditor.SchemaPath = "";
      this.catalogEditor.Size = new System.Drawing.Size(1174, 672);
      this.catalogEditor.SystemDatabase = null;
      this.catalogEditor.TabIndex = 3;
      this.catalogEditor.UserName = null;
      this.catalogEditor.WorkstationName = null;
      this.catalogEditor.OnDirty += new TORLATIX.WinCan.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.catalogEditor_OnDirty);
      // 
      // NewCatalogEditor
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(1174, 757);
      this.Controls.Add(this.catalogEditor);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.menuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip;
      this.Name = "NewCatalogEditor";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "TORLATIX WinCan Catalog-Editor";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewCatalogEditor_FormClosing);
      this.Shown += new System.EventHandler(this.NewCatalogEditor_Shown);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Designer component container; Dispose only disposes it when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem menuItemFile;
    private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
    private System.Windows.Forms.ToolStripMenuItem menuItemView;
    private System.Windows.Forms.ToolStripMenuItem menuItemTools;
    private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.StatusStrip statusStrip;
    /// <summary>
    /// The control that does all catalog loading, saving, export and editing; every command handler
    /// in this form calls into it.
    /// </summary>
    private TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor catalogEditor;
    private System.Windows.Forms.ToolStripButton buttonNewCatalog;
    private System.Windows.Forms.ToolStripButton buttonCopyCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton buttonOpenCatalog;
    private System.Windows.Forms.ToolStripButton buttonCloseCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton buttonSaveCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton buttonImportCatalog;
    private System.Windows.Forms.ToolStripButton buttonExportCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripButton buttonDeleteCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripButton buttonExitProgram;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileNew;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileCopy;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileSave;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileImport;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileExport;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
    private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileProperties;
    /// <summary>
    /// Shared by the XML import and the spreadsheet import, so each handler sets all of its
    /// properties before showing it.
    /// </summary>
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditAddProfile;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.ToolStripButton buttonAddProfile;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
    private System.Windows.Forms.ToolStripButton buttonDeleteProfile;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteProfile;
    /// <summary>
    /// Receives the text from each progress callback.
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel statusText1;
    /// <summary>
    /// Starts hidden; OnUpdateProgress shows it for values of 0 or more and hides it for negative
    /// values.
    /// </summary>
    private System.Windows.Forms.ToolStripProgressBar statusProgress;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsCheckCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
    private System.Windows.Forms.ToolStripLabel toolStripLabel2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
    private System.Windows.Forms.ToolStripButton buttonCheckCatalog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsExcelImport;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsExcelExport;
    private System.Windows.Forms.ToolStripButton buttonExcelImport;
    private System.Windows.Forms.ToolStripButton buttonExcelExport;
    /// <summary>
    /// Used only by the spreadsheet export, which sets its title, filter and suggested file name on
    /// each use.
    /// </summary>
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteLog;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteTrash;
    private System.Windows.Forms.ToolStripMenuItem menuItemViewCheck;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsUndoDelete;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsDeleteFinal;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
    private System.Windows.Forms.ToolStripMenuItem menuItemToolsTextSearch;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
    private System.Windows.Forms.ToolStripLabel toolStripLabel3;
    private System.Windows.Forms.ToolStripButton buttonTextSearch;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
    private System.Windows.Forms.ToolStripLabel toolStripLabel4;
    private System.Windows.Forms.ToolStripLabel toolStripL;
    private System.Windows.Forms.ToolStripLabel labelSaved;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
    /// <summary>
    /// Also handed to the control in the constructor; its check mark tracks the last value passed
    /// to RemoveScoreClass.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem menuItemEditRemoveScoreClass;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditCopyComponent;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditAddComponentScoring;
    private System.Windows.Forms.ToolStripMenuItem menuItemEditAddComponentParameter;

    #endregion

  }

}
