/*
 * Sets the visible captions and tooltips of the settings dialog's controls from German source
 * texts. The single method runs top to bottom through the dialog's groups and tabs. Each text goes
 * through Txt, and the result is written to a control's Text. For most inputs, SetToolTip then
 * pairs the input control with a heading read back from a label or from the control itself, plus a
 * body built by Tip. Several captions are derived from ones set earlier in the same method, so the
 * order of assignments matters.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using static TORLATIX.WinCan.Common;

namespace TORLATIX.App.WinCan.VX
{
	public partial class SettingsDialog : BaseDialog
	{
		/// <summary>
		/// Writes only text properties and tooltips, and reads nothing but Application.Name and
		/// captions it has just assigned itself. Running it a second time does not stack prefixes,
		/// because each cmdGroup caption is reset from Txt before any group caption is built from
		/// it.
		/// </summary>
		private void InitializeLanguage()
		{
			// Dialog
			this.Title = Application.Name + " - " + Txt("Settings");

			// Groups
			this.groupMain.Text = Txt("Allgemeine Einstellungen");

			// Each cmdGroup caption is assigned before its subgroup captions, because those are
			// built by reading it back. For example, if Txt("Allgemein") gives "General" and
			// Txt("Info") gives "Info", group0101 shows "General - Info". Moving a subgroup line
			// above its cmdGroup line would prefix whatever caption the button held before.
			this.cmdGroup1.Text = Txt("Allgemein");
			this.group0101.Text = this.cmdGroup1.Text + " - " + Txt("Info");
			this.group0102.Text = this.cmdGroup1.Text + " - " + Txt("Optionen");

            this.cmdGroup2.Text = Txt("Datenbanken");
            this.group0201.Text = this.cmdGroup2.Text + " - " + Txt("Verbindung");

			// cmdGroup3 gets a caption but no subgroup caption in this method, unlike the groups
			// around it.
			this.cmdGroup3.Text = Txt("Farben");
			this.cmdGroup4.Text = Txt("Videotext");
			this.group0401.Text = this.cmdGroup4.Text + " - " + Txt("Zeichensatz");

			this.cmdGroup5.Text = Txt("Live-Video");
			this.group0501.Text = this.cmdGroup5.Text + " - " + Txt("Optionen");

			this.cmdGroup6.Text = Txt("Sprache");
			this.group0601.Text = this.cmdGroup6.Text + " - " + Txt("Steuerung");

			this.cmdGroup7.Text = Txt("Tastatur");
			this.group0701.Text = this.cmdGroup7.Text + " - " + Txt("Zuordnung");

			// General settings tab
			this.setGeneralSettings_OpenLastProject.Text = Txt("Letztes Projekt beim Start wieder öffnen");
			// SetToolTip receives the target control, a heading and the body from Tip. The heading
			// is read from the Text assigned on the line above, so that caption line must run
			// first or the tooltip would carry the old caption.
			this.SetToolTip
			(
				this.setGeneralSettings_OpenLastProject,
				this.setGeneralSettings_OpenLastProject.Text,
				Tip("Letztes Projekt beim Start wieder öffnen")
			);
			
			this.setGeneralSettings_PauseRecObsEntry.Text = Txt("Kanalisationsaufnahme pausieren bei Schadenserfassung");
			this.SetToolTip
			(
				this.setGeneralSettings_PauseRecObsEntry,
				this.setGeneralSettings_PauseRecObsEntry.Text,
				Tip("Kanalisationsaufnahme pausieren bei Schadenserfassung")
			);

			this.setGeneralSettings_WarnOnCancel.Text = Txt("Benutzer warnen bei Abwinken mit ungespeicherten Daten");
			this.SetToolTip
			(
				this.setGeneralSettings_WarnOnCancel,
				this.setGeneralSettings_WarnOnCancel.Text,
				Tip("Benutzer warnen bei Abwinken mit ungespeicherten Daten")
			);

            // Tip is called with two strings here, a leading "Schadenserfassung" text shared with
            // the next option plus the option text, whereas the options above pass a single
            // string.
            this.setGeneralSettings_ObsSaveOSDFirst.Text = Txt("Erst gespeicherter OSD-Dialog starten, danach Seitenwahl");
            this.SetToolTip
            (
                this.setGeneralSettings_ObsSaveOSDFirst,
                this.setGeneralSettings_ObsSaveOSDFirst.Text,
                Tip("Schadenserfassung", "Erst gespeicherter OSD-Dialog starten, danach Seitenwahl")
            );

            this.setGeneralSettings_KeepObsDialogOpenOnSave.Text = Txt("Schadenserfassungsdialog bei Speicherung offen lassen");
            this.SetToolTip
            (
                this.setGeneralSettings_KeepObsDialogOpenOnSave,
                this.setGeneralSettings_KeepObsDialogOpenOnSave.Text,
                Tip("Schadenserfassung", "Schadenserfassungsdialog bei Speicherung offen lassen")
            );

			this.setGeneralSettings_GridShowRowNumbers.Text = Txt("Datensatznummern anzeigen");
			this.SetToolTip
			(
				this.setGeneralSettings_GridShowRowNumbers,
				this.setGeneralSettings_GridShowRowNumbers.Text,
				Tip("Datensatznummern anzeigen")
			);

			this.setGeneralSettings_ObsGraphicalClock.Text = Txt("Analog-Uhr im Schadendialog anzeigen");
			this.SetToolTip
			(
				this.setGeneralSettings_ObsGraphicalClock,
				this.setGeneralSettings_ObsGraphicalClock.Text,
				Tip("Analog-Uhr im Schadendialog anzeigen")
			);

			this.setGeneralSettings_DontAutoCreateLaterals.Text = Txt("Anlegen der Hauptleitung beim Anhalten verhindern");
			this.SetToolTip
			(
				this.setGeneralSettings_DontAutoCreateLaterals,
				this.setGeneralSettings_DontAutoCreateLaterals.Text,
				Tip("Anlegen der Hauptleitung beim Anhalten verhindern")
			);

			this.setGeneralSettings_ImportIncompliteProjects.Text = Txt("Import von unvollständigen Projekten erlauben");
			this.SetToolTip
			(
				this.setGeneralSettings_ImportIncompliteProjects,
				this.setGeneralSettings_ImportIncompliteProjects.Text,
				Tip("Import von unvollständigen Projekten erlauben")
			);

			// OSD tab
			this.cmdOSD_ConfigDevice.Text = Txt("Konfigurieren");
			// These four buttons get captions only and no tooltip. The two "Konfigurieren" buttons
			// each get their text through a separate Txt call.
			this.cmdOSD_SelectDevice.Text = Txt("Auswählen");
			this.cmdOSD_ConfigDeviceEx.Text = Txt("Konfigurieren");
			this.cmdOSD_Settings.Text = Txt("Optionen");

			// Color tab
			this.lblGeneralColors_RequiredFields.Text = Txt("Pflichtfeld");
			// From here the caption goes on a separate lbl label while the tooltip is attached to
			// the matching set control. The tooltip heading therefore comes from the label, not
			// from the control it appears on.
			this.SetToolTip
			(
				this.setGeneralColors_RequiredFields,
				this.lblGeneralColors_RequiredFields.Text,
				Tip("Farbe für Pflichtfelder")
			);

			this.lblGeneralColors_Sections.Text = Txt("Abschnitt");
			this.SetToolTip
			(
				this.setGeneralColors_Sections,
				this.lblGeneralColors_Sections.Text,
				Tip("Farbe für Abschnitt in der Seitenübersicht")
			);

			this.lblGeneralColors_Laterals.Text = Txt("Hauptleitung");
			this.SetToolTip
			(
				this.setGeneralColors_Laterals,
				this.lblGeneralColors_Laterals.Text,
				Tip("Farbe für Hauptleitung in der Seitenübersicht")
			);

			this.lblGeneralColors_Nodes.Text = Txt("Schachtbild");
			this.SetToolTip
			(
				this.setGeneralColors_Nodes,
				this.lblGeneralColors_Nodes.Text,
				Tip("Farbe für Schachtbild in der Seitenübersicht")
			);

			this.lblGeneralColors_Observations.Text = Txt("Schadenseinträge");
			this.SetToolTip
			(
				this.setGeneralColors_Observations,
				this.lblGeneralColors_Observations.Text,
				Tip("Farbe für Schadenseinträge in der Seitenübersicht")
			);

			this.lblGeneralColors_OpenContDefect.Text = Txt("Offene Schadendistanz");
			this.SetToolTip
			(
				this.setGeneralColors_OpenContDefect,
				this.lblGeneralColors_OpenContDefect.Text,
				Tip("Farbe für offene Schadendistanz in der Seitenübersicht")
			);

			this.lblGeneralColors_SelectedRecord.Text = Txt("Ausgewählter Datensatz");
			this.SetToolTip
			(
				this.setGeneralColors_SelectedRecord,
				this.lblGeneralColors_SelectedRecord.Text,
				Tip("Farbe für ausgewählten Datensatz in der Seitenübersicht")
			);

			// Live video tab
			this.lblLiveVideo_UseDevice.Text = Txt("Aufnahmegerät verwenden");
			// Live video uses the same label and control split for the device choice.
			this.SetToolTip
			(
				this.setLiveVideo_UseDevice,
				this.lblLiveVideo_UseDevice.Text,
				Tip("Aufnahmegerät verwenden")
			);

			// The autostart option and the configure button get captions only, without tooltips.
			this.setLiveVideo_Autostart.Text = Txt("Autostart");

			this.cmdLiveVideo_ConfigDevice.Text = Txt("Konfigurieren");

			// Voice control tab
			this.lblSpeech_UseVoice.Text = Txt("Sprachsteuerung verwenden");
			this.SetToolTip
			(
				this.setSpeech_UseVoice,
				this.lblSpeech_UseVoice.Text,
				Tip("Sprachsteuerung verwenden")
			);

			// setSpeech_Activate carries its own caption and no tooltip, while the use-voice
			// control above gets one through its label.
			this.setSpeech_Activate.Text = Txt("Aktivieren");

			// Keyboard mapping tab
			this.lblKeyboardEntryMapping_Cancel.Text = Txt("Abwinken");
			// Keyboard mapping rows repeat the label and control split, and each row passes the
			// same German text to both Txt for the caption and Tip for the body.
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_Cancel,
				this.lblKeyboardEntryMapping_Cancel.Text,
				Tip("Abwinken")
			);

			this.lblKeyboardEntryMapping_DeleteRecord.Text = Txt("Objekt löschen");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_DeleteRecord,
				this.lblKeyboardEntryMapping_DeleteRecord.Text,
				Tip("Objekt löschen")
			);

			this.lblKeyboardEntryMapping_EditData.Text = Txt("In Eingabezeile springen");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_EditData,
				this.lblKeyboardEntryMapping_EditData.Text,
				Tip("In Eingabezeile springen")
			);

			this.lblKeyboardEntryMapping_NewRecord.Text = Txt("Objekt anlegen");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_NewRecord,
				this.lblKeyboardEntryMapping_NewRecord.Text,
				Tip("Objekt anlegen")
			);

			this.lblKeyboardEntryMapping_PauseRec.Text = Txt("Pausieren");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_PauseRec,
				this.lblKeyboardEntryMapping_PauseRec.Text,
				Tip("Pausieren")
			);

			this.lblKeyboardEntryMapping_Photo.Text = Txt("Fotoerfassung");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_Photo,
				this.lblKeyboardEntryMapping_Photo.Text,
				Tip("Fotoerfassung")
			);

			this.lblKeyboardEntryMapping_SaveData.Text = Txt("Datensatz abschließen");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_SaveData,
				this.lblKeyboardEntryMapping_SaveData.Text,
				Tip("Datensatz abschließen")
			);

			this.lblKeyboardEntryMapping_StartRec.Text = Txt("Starten");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_StartRec,
				this.lblKeyboardEntryMapping_StartRec.Text,
				Tip("Starten")
			);

			this.lblKeyboardEntryMapping_StopRec.Text = Txt("Stoppen");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_StopRec,
				this.lblKeyboardEntryMapping_StopRec.Text,
				Tip("Stoppen")
			);

			this.lblKeyboardEntryMapping_QuickAddObs.Text = Txt("Schnellerfassung neu");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_QuickAddObs,
				this.lblKeyboardEntryMapping_QuickAddObs.Text,
				Tip("Schnellerfassung neu")
			);

			this.lblKeyboardEntryMapping_QuickEditObs.Text = Txt("Schnellerfassung bearbeiten");
			this.SetToolTip
			(
				this.setKeyboardEntryMapping_QuickEditObs,
				this.lblKeyboardEntryMapping_QuickEditObs.Text,
				Tip("Schnellerfassung bearbeiten")
			);

			// Osd overlay settings tab
            string strAssignFieldTxt = Txt("Zuordnung");
            // The three sub-tab captions are looked up once into locals and then shared by the
            // project bar and object data tab controls. This way both controls show identical
            // captions for tabs 0 to 2.
            string strAssignDisplayTxt = Txt("Anzeige");
            string strQuickSelectTxt = Txt("Schnellauswahl");

			this.cmdOSDOverlaySettingsNew.Text = Txt("Neue Anzeige");
			this.cmdOSDOverlaySettingsCopy.Text = Txt("Zur Änderung kopieren");
			this.cmdOSDOverlaySettingsImport.Text = Txt("Importieren");
			this.cmdOSDOverlaySettingsDelete.Text = Txt("Anzeige löschen...");

			// Tabs are addressed by position, so these lines depend on tabOSDOverlaySettings
			// having tabs at indices 0 to 3 in this order. Reordering the tabs would put these
			// captions on the wrong pages.
			this.tabOSDOverlaySettings.Tabs[0].Text = Txt("Seitenanzeige");
			this.tabOSDOverlaySettings.Tabs[1].Text = Txt("Beobachtungsanzeige/Datenbankpflege/Seitenübersicht");
			this.tabOSDOverlaySettings.Tabs[2].Text = Txt("Datenbankpflege Projektausw.");
			this.tabOSDOverlaySettings.Tabs[3].Text = Txt("Datenbankpflege Objektkatalog");

			// Index 0 of both overlay tab controls receives the Zuordnung text, index 1 the
			// Anzeige text and index 2 the Schnellauswahl text.
			this.tabOSDOverlayProjectbar.Tabs[0].Text=strAssignFieldTxt;
			this.tabOSDOverlayObjectdata.Tabs[0].Text=strAssignFieldTxt;

			this.tabOSDOverlayProjectbar.Tabs[1].Text  =strAssignDisplayTxt;
			this.tabOSDOverlayObjectdata.Tabs[1].Text  =strAssignDisplayTxt;

			this.tabOSDOverlayProjectbar.Tabs[2].Text  =strQuickSelectTxt;
			this.tabOSDOverlayObjectdata.Tabs[2].Text  =strQuickSelectTxt;

			// Presets tab
			this.lblPresets_Country.Text = Txt("Region");
			// Presets rows follow the label and control split. From here on the tip body often
			// differs from the caption; for example, the language row's tip speaks of the program
			// interface language.
			this.SetToolTip
			(
				this.setPresets_Country,
				this.lblPresets_Country.Text,
				Tip("Region")
			);

			this.lblPresets_Language.Text = Txt("Sprache");
			this.SetToolTip
			(
				this.setPresets_Language,
				this.lblPresets_Language.Text,
				Tip("Sprache der Programmoberfläche")
			);

			this.lblPresets_Standard.Text = Txt("Standard");
			this.SetToolTip
			(
				this.setPresets_Standard,
				this.lblPresets_Standard.Text,
				Tip("Kanalisationsaufnahmestandard")
			);

			this.lblPresets_Template.Text = Txt("Erfassungsvorlage");
			this.SetToolTip
			(
				this.setPresets_Template,
				this.lblPresets_Template.Text,
				Tip("Seitenerfassungsvorlage")
			);

			this.lblPresets_Database.Text = Txt("Erfassungsdatenbank");
			// The tip body describes the target data connection in more detail than the short
			// caption does.
			this.SetToolTip
			(
				this.setPresets_Database,
				this.lblPresets_Database.Text,
				Tip("Access-Datenbankverbindung bzw. Citiplan-Datenverbindung zum Erfassungsdatenbestand")
			);

			this.lblPresets_MetaDatabase.Text = Txt("Metadatenbank");
			this.SetToolTip
			(
				this.setPresets_MetaDatabase,
				this.lblPresets_MetaDatabase.Text,
				Tip("Access-Datenbankverbindung zur Protokollierung von Arbeitsschritten")
			);

			this.lblPresets_ProjectsRoot.Text = Txt("Projektstamm");
			this.SetToolTip
			(
				this.setPresets_ProjectsRoot,
				this.lblPresets_ProjectsRoot.Text,
				Tip("Verzeichnisstamm in dem die Projekte und Berichterstellung ablegt")
			);

			this.setPresets_NewProjectsPublic.Text = Txt("Neue Projekte öffentlich");
			// Tip is called with two strings again: the first matches the caption and the second
			// is a sentence explaining the effect of the option.
			this.SetToolTip
			(
				this.setPresets_NewProjectsPublic,
				this.setPresets_NewProjectsPublic.Text,
				Tip("Neue Projekte öffentlich", "Neue Projekte werden automatisch auf \"öffentlich\" gestellt.")
			);

			// Database connections tab
			this.cmdGroup8.Text = Txt("Datenverbindungen");
			// The connection group captions are set directly from Txt rather than built from
			// cmdGroup8 by the read-back pattern used for the groups above.
			this.group0801.Text = Txt("Datenverbindungen");

			// CWDB connection
			this.lblDatabaseConnectionCityWorks_Address.Text = Txt("Server");
			// The server tooltip attaches to setDatabaseConnectionCityWorks_Server, although its
			// heading comes from the label named lblDatabaseConnectionCityWorks_Address.
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_Server,
				this.lblDatabaseConnectionCityWorks_Address.Text,
				Tip("IP-Adresse oder Servername des SQL-Servers")
			);

			this.lblDatabaseConnectionCityWorks_Database.Text = Txt("Datenbank");
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_Database,
				this.lblDatabaseConnectionCityWorks_Database.Text,
				Tip("Datenbank")
			);

			this.lblDatabaseConnectionCityWorks_User.Text = Txt("Benutzer");
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_User,
				this.lblDatabaseConnectionCityWorks_User.Text,
				Tip("Benutzer")
			);

			this.lblDatabaseConnectionCityWorks_Password.Text = Txt("Passwort");
			// The password tooltip is attached to DatabaseConnectionCityWorks_Password, the one
			// input in this block without the set prefix. Renaming that control means changing
			// this reference too.
			this.SetToolTip
			(
				this.DatabaseConnectionCityWorks_Password,
				this.lblDatabaseConnectionCityWorks_Password.Text,
				Tip("Passwort")
			);

			// For the integrated-login checkbox and the test button, the tooltip heading is the
			// control's own caption, so that caption must be set first.
			this.setDatabaseConnectionsCityWorks_Integrated.Text = Txt("Integriert");
			this.SetToolTip
			(
				this.setDatabaseConnectionsCityWorks_Integrated,
				this.setDatabaseConnectionsCityWorks_Integrated.Text,
				Tip("Windows-Anmeldung anstelle von Benutzername und Passwort verwenden")
			);

			this.cmdDatabaseConnectionsCityWorks_Test.Text = Txt("Test");
			this.SetToolTip
			(
				this.cmdDatabaseConnectionsCityWorks_Test,
				this.cmdDatabaseConnectionsCityWorks_Test.Text,
				Tip("Testet die eingegebenen Einstellungen.")
			);

			this.groupDatabaseConnectionCityWorks_GeoDatabase.Text = Txt("Geobasiert");
			this.lblDatabaseConnectionCityWorks_GeoDatabase.Text = Txt("Ordner in GeoDatabase");
			// Long tip bodies embed \n for line breaks and are joined with + so the source stays
			// readable. The joining happens before Tip is called, so Tip receives a single body
			// string.
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_GeoDatabase,
				this.lblDatabaseConnectionCityWorks_GeoDatabase.Text,
				Tip
				(
					"Ordner in GeoDatabase, in dem die Vorlagen-Layer abgelegt werden.",
					"Bitte beachten Sie, dass bei der Eingabe der Ordner den gleichen Namen besitzen muss,\n" +
					"den Sie für städtische Layer verwendet haben."
				)
			);

			this.lblDatabaseConnectionCityWorks_FeatureClass.Text = Txt("Feature Class für neue Schadenshaltungen");
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_FeatureClass,
				this.lblDatabaseConnectionCityWorks_FeatureClass.Text,
				Tip
				(
					"Feature Class für neue Schadenshaltungen",
					"Bitte geben Sie hier den Namen für die Feature Class an, in die die Schadenshaltungen exportiert\n" +
					"werden soll. Gibt es die Tabelle bereits, so wird sie ersetzt."
				)
			);

			// The export settings group gets a caption before the two export rows, which keep the
			// label and control split.
			this.groupDatabaseConnectionCityWorks_ExportSettings.Text = Txt("Exporteinstellungen");
			this.lblDatabaseConnectionCityWorks_ExportOperator.Text = Txt("Datensatzbereiter");
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_ExportOperator,
				this.lblDatabaseConnectionCityWorks_ExportOperator.Text,
				Tip("Kürzel des Datensatzbereiters", "Bitte geben Sie hier das Kürzel des Datensatzbereiters ein, welches in das Handlungsbedarfsfeld eingetragen werden soll.")
			);

			this.lblDatabaseConnectionCityWorks_ExportTemplate.Text = Txt("Handlungsbedarfsvorlage");
			this.SetToolTip
			(
				this.setDatabaseConnectionCityWorks_ExportTemplate,
				this.lblDatabaseConnectionCityWorks_ExportTemplate.Text,
				Tip("Handlungsbedarfsvorlage", "Exportvorlage für das Handlungsbedarfsfeld.\nBsp.: dsbErstelltAm; dsbErstelltDurch (dsbVersion)")
			);

			// CITIPLAN connections tab
			this.cmdGroup9.Text = Txt("Datenverbindungen");
			// cmdGroup9, group0901, cmdGroup10 and group1001 all receive the same
			// Datenverbindungen text as group 8, each through its own Txt call.
			this.group0901.Text = Txt("Datenverbindungen");

			this.cmdGroup10.Text = Txt("Datenverbindungen");
			this.group1001.Text = Txt("Datenverbindungen");

			// CITIPLAN DB Connection
			this.lblDatabaseConnectionCiti_Server.Text = Txt("Server");
			// The Citi server tip body holds an example connection line and a menu path inside one
			// string, using \n and escaped quotes. Edits must keep those escapes intact so the
			// string still compiles and splits into lines.
			this.SetToolTip
			(
				this.setDatabaseConnectionCiti_Server,
				this.lblDatabaseConnectionCiti_Server.Text,
				Tip
				(
					"IP-Adresse oder Servername des SQL-Servers",
					"Bitte geben Sie hier den vollständigen Verbindungspfad an. Im Explorer werden die Verbindungen unter\n\"Administration -> SQL -> Einstellungen -> Verbindungseinstellungen\" hinterlegt (Mssql*). Bsp.:\n- MsSqlServer,WINCAN,citidat,sa,<passwort>,windows"
				)
			);

			// In this block only the server, user, password, test button and data path rows get
			// captions; no separate database name row is labelled here.
			this.lblDatabaseConnectionCiti_User.Text=Txt("Benutzer");
			this.SetToolTip
			(
				this.setDatabaseConnectionCiti_User,
				this.lblDatabaseConnectionCiti_User.Text,
				Tip("Benutzer")
			);

			this.lblDatabaseConnectionCiti_Password.Text = Txt("Passwort");
			// As in the other connection block, the password tooltip goes to a control without the
			// set prefix, DatabaseConnectionCiti_Password.
			this.SetToolTip
			(
				this.DatabaseConnectionCiti_Password,
				this.lblDatabaseConnectionCiti_Password.Text,
				Tip("Passwort")
			);

			this.cmdDatabaseConnectionsCiti_Test.Text = Txt("Test");
			// The test button's tip adds a second string naming the default login for this
			// connection type, alongside the same first line used by the other test button.
			this.SetToolTip
			(
				this.cmdDatabaseConnectionsCiti_Test,
				this.cmdDatabaseConnectionsCiti_Test.Text,
				Tip
				(
					"Testet die eingegebenen Einstellungen.",
					"In CITIPLAN ist die Kennung \"citidat/<passwort>\" für den Zugriff vorbestimmt."
				)
			);

			this.lblDatabaseConnectionCiti_DataPath.Text = Txt("Quellverzeichnis administrative Daten");
			// The data path tooltip attaches to setDatabaseConnectionCiti_Dat while its heading
			// comes from lblDatabaseConnectionCiti_DataPath. This is the last assignment, so the
			// method ends once the data path row is labelled.
			this.SetToolTip
			(
				this.setDatabaseConnectionCiti_Dat,
				this.lblDatabaseConnectionCiti_DataPath.Text,
				Tip
				(
					"Quellverzeichnis administrative Daten",
					"Bitte geben Sie hier das Quellverzeichnis (inkl. der Netzaufteilung) an. Im Explorer wird der Pfad unter\n\"Administration -> Sonstige Einstellungen -> Sonstiges -> Datenpfad\" hinterlegt. Bsp.:\n- c:/citidat (der Ordner NETZ002 wird automatisch verwendet)"
				)
			);
		}
	}
}
