/*
 * Static helpers shared across the application. PrepareCatalogHelperForProject gathers the catalog
 * keys and template GUIDs a project uses, then passes them to PrepareCatalogHelper and
 * TemplateHelper so they are loaded ahead of use. ChangeProfile, the font properties and
 * SaveDockmanagerSettings share the static profile, font name and font size: activating a profile
 * pushes its fonts to every open FormBase, and saving a layout writes the current fonts back into
 * the profile. The remaining members are typed wrappers around BaseConfig with fixed string
 * formats, plus small WinForms utilities for tooltips, property grids and notification lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.App.ValvaRia.VX;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using TORLATIX.WinCan.DataExchange;
using static TORLATIX.WinCan.Common;
using Environment = System.Environment;
using TORLATIX.WinCan.MQ;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.Data;
using System.Data;
using System.Data.Common;
using Infragistics.Win.UltraWinEditors;
using System.Data.Objects;
using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
    public static partial class Super
    {
        /// <summary>
        /// Collects the GUIDs of every template or catalog entry that rows in the project's user
        /// database point to, plus the project's default template. Each query returns distinct
        /// values for one table only. The same GUID can therefore appear more than once in the
        /// result when two tables share it. Callers only test membership, so repeats do no harm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Guid> PrepareCatalogHelperForProject_GetTplGuids(WCProject project)
        {
            List<Guid> ret = new List<Guid>();

            var q1 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE TPL_REF_ORIGINAL
                        FROM Section
                        WHERE TPL_REF_ORIGINAL IS NOT NULL
                    "
                );
            var q2 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE REHABSERIES_TPL_REF
                        FROM SectionRehab
                        WHERE REHABSERIES_TPL_REF IS NOT NULL
                    "
                );
            var q3 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE NODE_TPL_REF
                        FROM Node
                        WHERE NODE_TPL_REF IS NOT NULL
                    "
                );
            var q4 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE ADD_TPL_REF
                        FROM Additional
                        WHERE ADD_TPL_REF IS NOT NULL
                    "
                );
            var q5 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE ALT_TPL_REF
                        FROM AltSchacht
                        WHERE ALT_TPL_REF IS NOT NULL
                    "
                );
            var q6 = ((ObjectContext)project.UserDatabase.Entity).CreateQuery<Guid>(
                    @"
                        SELECT DISTINCT VALUE SCHADEN_REF
                        FROM Damage
                        WHERE SCHADEN_REF IS NOT NULL
                    "
                );

            // AddRange enumerates each ObjectQuery, so this is where the six Entity SQL statements
            // actually run against the user database, one after another.
            ret.AddRange(q1);
            ret.AddRange(q2);
            ret.AddRange(q3);
            ret.AddRange(q4);
            ret.AddRange(q5);
            ret.AddRange(q6);
            // The default template is added only when it is not already in the list, so it appears
            // at most once even if no row references it.
            if (project.ThisProject.PRJ_DefTemplate_REF.HasValue)
            {
                if (!ret.Contains(project.ThisProject.PRJ_DefTemplate_REF.Value))
                {
                    ret.Add(project.ThisProject.PRJ_DefTemplate_REF.Value);
                }
            }
            q1 = null;
            q2 = null;
            q3 = null;
            q4 = null;
            q5 = null;
            q6 = null;
            return ret;
        }

        /// <summary>
        /// Runs on the task started by PrepareCatalogHelperForProject, not on the UI thread.
        /// Catalog directories load first, then templates. An exception from any load ends the
        /// remaining work at that point and is caught here, so nothing reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepareCatalogHelperForProject_CATDIR(WCProject project, List<string> catDirs, List<Guid> templates)
        {
            try
            {
                foreach (var dir in catDirs)
                {
                    PrepareCatalogHelper(dir, true);
                }
                TemplateHelper th;
                foreach (var guid in templates)
                {
                    // Skips GUIDs that are already keys in TemplateHelper.All. A TemplateHelper is
                    // built from the system template record only for GUIDs not yet present; the
                    // instance is not kept here.
                    if (!TemplateHelper.All.ContainsKey(guid))
                    {
                        th = new TemplateHelper(Application.Environment.SystemDatabase.FindSysTemplateByPK(guid).Data);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Chooses one of two strategies. If the project has a country, every catalog directory
        /// registered for that country in the cached CATDIR table is prepared synchronously on the
        /// calling thread. Otherwise, only the catalogs and templates the project's data actually
        /// references are prepared, and that loading runs in a background task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrepareCatalogHelperForProject(WCProject project)
        {
            string country = project.ThisProject.PRJ_Country;
            // Null and empty country are treated alike and take the reference-driven branch below.
            if (country != null && country != "")
            {
                List<string> catDirs = SystemCache.All[project.SystemDatabase].GetDataTable("CATDIR")
                    .Select().Where(r => r.RField<string>("CDIR_C_Country") == project.ThisProject.PRJ_Country)
                    .Select(r => r.RField<string>("CDIR_Key")).ToList();
                foreach (var item in catDirs)
                {
                    PrepareCatalogHelper(item, true);
                }

                // The map interaction object is created only in the country branch, and only when
                // none exists yet, so an existing one is never replaced.
                if (project.MapInteractionObject == null)
                {
                    project.MapInteractionObject = new MapInteraction(project);
                }
            }
            else
            {
                var catGuids = PrepareCatalogHelperForProject_GetCatGuids(project);
                var templateGuids = PrepareCatalogHelperForProject_GetTplGuids(project);

                // Both lists are narrowed to keys that exist in the system database. A GUID
                // referenced by project data but unknown to CATDIR or SYSTPL is dropped here
                // rather than failing inside the background task.
                var catDirs = project.SystemDatabase.Entity.CATDIR.Where(x => catGuids.Contains(x.CDIR_PK)).
                                Select(x => x.CDIR_Key).Distinct().ToList();
                var templates = project.SystemDatabase.Entity.SYSTPL.Where(x => templateGuids.Contains(x.TPL_PK)).
                                Select(x => x.TPL_PK).Distinct().ToList();
                // The task is started and not awaited, so this method returns before the catalogs
                // and templates finish loading.
                var task = new System.Threading.Tasks.Task(() =>
                    PrepareCatalogHelperForProject_CATDIR(project, catDirs, templates));
                task.Start();
            }


        }
        /// <summary>
        /// Resolves a catalog directory primary key to its CDIR_Key using the cached CATDIR table,
        /// then delegates to the string overload. An id with no matching row does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrepareCatalogHelper(Guid id, bool backgroundLoad = true)
        {

            string theId = SystemCache.All[Application.Environment.SystemDatabase].GetDataTable("CATDIR").Select()
                            .Where(r => r.RField<Guid>("CDIR_PK") == id)
                            .Select(r => r.RField<string>("CDIR_Key"))
                            .FirstOrDefault();

            if (theId != null)
            {
                PrepareCatalogHelper(theId, backgroundLoad);
            }
        }

        /// <summary>
        /// Constructs a CatalogHelper for the given key using the environment's catalog, schema and
        /// memo paths. The instance is not kept here. backgroundLoad is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrepareCatalogHelper(string id, bool backgroundLoad = true)
        {
            var catHelper = new CatalogHelper(id, Application.Environment.CatalogPath, Application.Environment.SchemaPath,
                Application.Environment.MemoPath, backgroundLoad);
        }

        /// <summary>
        /// Returns the cached catalog when id is already a key in m_LoadedCatalogs. Otherwise it
        /// reads the catalog file with pictures, takes the first catalog it contains and builds a
        /// CatalogHelper for it. First() throws if the loaded file yields no catalogs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Catalog GetCatalog(string id, bool reload = false)
        {
            Catalog cat = null;

            if (m_LoadedCatalogs.ContainsKey(id))
            {
                cat = m_LoadedCatalogs[id];
            }
            else
            {
                CatalogBase castAll = new CatalogBase();

                castAll.CatalogPath = Application.Environment.CatalogPath;
                castAll.LoadFromFile(id, loadPics: true);
                cat = castAll.Catalogs().First();

                var catHelper = new CatalogHelper(cat, true);
            }
            return cat;
        }


        public static bool IgnoreDatabaseError { get; set; }
        public static MainForm TheMainForm { get; set; }


        /// <summary>
        /// Maps a SECTION property name to its PropertyInfo. The map is filled from typeof(SECTION)
        /// on the first call, when it is still empty, and reused afterwards. The name must match
        /// the property name exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertyInfo GetProperty(String Name)
        {
            PropertyInfo ret = null;
            if (m_Properties.Count < 1)
            {
                foreach (var prop in typeof(SECTION).GetProperties())
                {
                    m_Properties.Add(prop.Name, prop);
                }
            }
            ret = m_Properties[Name];

            return ret;
        }

        #region [  — boolToComboInfragistics —  ]
        /// <summary>
        /// Converts a plain bool to the Infragistics three-state value. It only ever returns True
        /// or False, never Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DefaultableBoolean BoolToInfragistics(bool value)
        {
            return value ? DefaultableBoolean.True : DefaultableBoolean.False;
        }
        #endregion [  — boolToComboInfragistics —  ]



        #region  Fonts — Profiles

        /// <summary>
        /// Asks every form in FormBase.All to reapply its font. ChangeProfile calls this after
        /// copying a profile's font name and size into Fontname and Fontsize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeFont()
        {
            foreach (var frm in FormBase.All)
            {
                frm.ChangeFont();
            }
        }

        public static string Fontname
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Fontname; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Fontname = value; }
        }

        public static float Fontsize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Fontsize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Fontsize = value; }
        }

        /// <summary>
        /// Setting this does not assign the field directly. It goes through ChangeProfile, so an
        /// unknown profile name leaves the current value unchanged.
        /// </summary>
        public static string CurrentProfile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Profile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ChangeProfile(value); }
        }

        /// <summary>
        /// Does nothing if no profile with this name exists. Otherwise the order matters: m_Profile
        /// is set before the loop so each form receives the new name, and the profile's fonts are
        /// copied into Fontname and Fontsize before ChangeFont, so the forms redraw with the new
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeProfile(string name)
        {
            var prof = LayoutProfile.GetByName(name, true);
            if (prof == null)
            {
                return;
            }
            m_Profile = name;
            prof.Activate();

            foreach (FormBase frm in FormBase.All)
            {
                frm.SetProfile(m_Profile);
            }

            Fontname = prof.Fontname;
            Fontsize = prof.Fontsize;
            ChangeFont();
        }

        /// <summary>
        /// Reads the whole stream as text from the start, whatever its current position. SaveAsXML
        /// leaves the position at the end, which is why it is reset. Disposing the StreamReader
        /// also closes the stream, so it cannot be reused afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String StreamToString(Stream stream)
        {
            string ret = "";

            stream.Position = 0;
            using (StreamReader r = new StreamReader(stream))
            {
                ret = r.ReadToEnd();
            }

            return ret;
        }
        #endregion  Fonts — Profiles

        #region  ConfigGetSingle — 
        /// <summary>
        /// Get a single String value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String ConfigGetSingleString(BaseConfig config, String section, String key)
        {
            // A missing key yields an empty string rather than null.
            return config.GetFirstString(section, key, "");
        }
        /// <summary>
        /// Get a single float value
        /// </summary>
        /// <param name="defaultValue">The value which is returned if the key does not exist.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single ConfigGetSingleFloat(BaseConfig config, String section, String key, float defaultValue = 0)
        {
            return config.GetFirstFloat(section, key, defaultValue);
        }
        /// <summary>
        /// Get a single bool value
        /// </summary>
        /// <param name="defaultValue">The value which is returned if the key does not exist.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ConfigGetSingleBool(BaseConfig config, String section, String key, bool defaultValue = false)
        {
            return config.GetFirstBool(section, key, defaultValue);
        }
        /// <summary>
        /// Get a single Date/Time value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ConfigGetSingleDate(BaseConfig config, String section, String key)
        {
            // The key must hold a parsable date. If GetFirstDateTime returns null, .Value throws
            // InvalidOperationException.
            DateTime? ret = config.GetFirstDateTime(section, key);
            return ret.Value;
        }
        #endregion

        #region  ConfigSaveSingle — 
        /// <summary>
        /// Save a single value as "string".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConfigSaveSingleString(BaseConfig config, string section, string key, String value, ConfigControl configCtrl = ConfigControl.Write)
        {
            config.Set(section, key, configCtrl, value);
        }
        /// <summary>
        /// Save a single float value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConfigSaveSingleFloat(BaseConfig config, string section, string key, Single value, ConfigControl configCtrl = ConfigControl.Write)
        {
            String strVal = "";
            // Uses US number formatting so the value reads back the same on any machine. For
            // example, 1.5 is stored as "1.5" even under a culture that would write "1,5".
            strVal = value.ToString(USCulture.NumberFormat);
            config.Set(section, key, configCtrl, strVal);
        }
        /// <summary>
        /// Save a single bool value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConfigSaveSingleBool(BaseConfig config, string section, string key, Boolean value, ConfigControl configCtrl = ConfigControl.Write)
        {
            String strVal = "";
            // Stored as an integer string: true becomes "1" and false becomes "0".
            strVal = Convert.ToInt32(value).ToString();
            config.Set(section, key, configCtrl, strVal);
        }
        /// <summary>
        /// Save a single date/time value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConfigSaveSingleDate(BaseConfig config, string section, string key, DateTime value, ConfigControl configCtrl)
        {
            String strVal = "";
            // The "O" round-trip format keeps the full precision and the DateTimeKind, in ISO 8601
            // form.
            strVal = value.ToString("O");
            config.Set(section, key, configCtrl, strVal);
        }
        #endregion

        #region [  — Dockmanager —  ]
        /// <summary>
        /// Shows a dialog with a combobox containing the hidden windows of the given form. 
        /// The form has to be derived from FormBase and has to have a UltraDock
        /// </summary>
        /// <param name="form">The form</param>
        /// <param name="title">The caption of the dialog. Is set to the application title if not set!</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DockmanagerShowHiddenWindows(Form form, String title = "")
        {
            // Silently returns unless the form's direct base type is FormBase. A form that derives
            // from FormBase through an intermediate class is rejected as well.
            if (form == null)
            {
                return;
            }
            if (form.GetType().BaseType != typeof(FormBase))
            {
                return;
            }
            Int32 hidden = 0;

            ShowHiddenWindowsDialog diag = new ShowHiddenWindowsDialog();
            if (title == "")
            {
                diag.Text = Application.Title;
            }
            else
            {
                diag.Text = title;
            }

            UltraDockManager td = ((FormBase)form).DockManager;
            // Every control pane that is not visible is offered in the dialog, and hidden counts
            // how many were added.
            foreach (DockableControlPane p in td.ControlPanes)
            {
                if (p.IsVisible == false)
                {
                    diag.AddSelectItem(p);
                    hidden++;
                }
            }
            // With nothing hidden, the unused dialog is closed and a short notice is shown instead
            // of an empty selection list.
            if (hidden == 0)
            {
                diag.Close();
                ProgressNotification.ProgressSimple(null, 0,
                    Translation.Msg("TORLATIX.App.WinCan.VX.Super", "msgInfoAllDW1", "Es gibt keine ausgeblendeten Docking-Fenster."));
            }
            else diag.ShowDialog();
        }
        /// <summary>
        /// Serializes the form's dockmanager and saves the resulting byte array and its size and location to SCD-file.
        /// </summary>
        /// <param name="form">The form</param>
        /// <param name="profileName">The name of the profile.</param>
        /// <param name="dockManager">Has to be provided if a different UltraDockManager is in use. Otherwise the form's UltraDockManager is used</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveDockmanagerSettings(Form form, String profileName, UltraDockManager dockManager = null)
        {
            // Falls back to a new profile with this name when none exists. A locked profile is
            // reported to the user and left unchanged.
            LayoutProfile profile = LayoutProfile.GetByName(profileName, true);
            if (profile == null)
            {
                profile = new LayoutProfile(profileName, false);
            }

            if (profile.IsLocked)
            {
                MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.Super", "msgLayoutIsLocked1",
                    "Das Layout '{0}' wurde nicht initialisert oder gesperrt.", profileName), Application.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                return;
            }
            UltraDockManager td = null;
            try
            {
                // The cast throws when no dock manager is passed and the form is not a FormBase.
                // That case, and a null dock manager, end the method without saving anything.
                td = dockManager ?? ((FormBase)form).DockManager;
            }
            catch (Exception e)
            {
                return;
            }
            if (td == null)
            {
                return;
            }

            String dockmanager = "";
            // The dock layout is serialized to XML in memory and kept as text in the profile under
            // the form's name.
            using (MemoryStream ms = new MemoryStream(1))
            {
                td.SaveAsXML(ms);
                dockmanager = Super.StreamToString(ms);
            }

            // The current global fonts are saved with the layout, so a later ChangeProfile
            // restores them along with the docking arrangement.
            profile.Fontname = Super.Fontname;
            profile.Fontsize = Super.Fontsize;
            profile.SetDockmanagerSettings(form.Name, dockmanager);
            // Form position and size are recorded only when a separate dock manager was supplied.
            // For a form at (10,20) sized 800×600 the stored text is "10,20,800,600".
            if (dockManager != null)
            {
                Point p = form.Location;
                Size s = form.Size;
                String sizeLoc = string.Format("{0},{1},{2},{3}", p.X, p.Y, s.Width, s.Height);
                profile.SetFormLocationSize(form.Name, sizeLoc);
            }

            profile.Save();

            // Remembers this profile in the user configuration as the last one used for docking.
            Application.Configuration.Set(C.swSoftware, C.skLastDockProfile, ConfigControl.User, profileName);
        }
        #endregion [  — Dockmanager —  ]

        #region [  — Notification Read Export —  ]
        /// <summary>
        /// Displays notifications (error+warnings) in a Listview
        /// </summary>
        /// <param name="list">A list of notification texts</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowNotificationList(IList<string> list)
        {
            // Shows the texts in a modal dialog and disposes the form once the dialog closes.
            using (NotificationList frm = new NotificationList())
            {
                frm.ShowList(list);
                frm.ShowDialog();
            }
        }
        #endregion [  — Notification Read Export —  ]

        #region [  — ReadOnly Attribut —  ]
        /// <summary>
        /// Changed die Readonly Eigenschaft eines Propertys (in einem PropertyGrid).
        /// Objekt kann per GetType ermittelt werden.
        /// </summary>
        /// <param name="theObject">Das Objekt dessen Property geändert werden soll</param>
        /// <param name="property">Das Property. Der String muss dem Propertynamen entsprechen</param>
        /// <param name="readOnly">Die neue Property. True = ReadOnly (disabled), False (enabled)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PropertyChangeReadOnlyAttribute(Object theObject, String property, Boolean readOnly)
        {
            // Changes the ReadOnlyAttribute instance attached to one property's descriptor by
            // writing its private isReadOnly field through reflection. A property grid that reads
            // the descriptor then sees the new state.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(theObject.GetType())[property];
            ReadOnlyAttribute an = (ReadOnlyAttribute)descriptor.Attributes[typeof(ReadOnlyAttribute)];
            // The shared static instances Default, No and Yes are left alone. Changing one of them
            // would alter every property in the process that uses it, so in those cases the call
            // does nothing.
            if (an == null || ReferenceEquals(an, ReadOnlyAttribute.Default) || ReferenceEquals(an, ReadOnlyAttribute.No) || ReferenceEquals(an, ReadOnlyAttribute.Yes))
            {
                return;
            }
            FieldInfo fi = an.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            fi.SetValue(an, readOnly);
        }
        #endregion [  — ReadOnly Attribut —  ]

        #region [  — ToolTip LineBreak —  ]
        /// <summary>
        /// Word-wraps tooltip text by measuring it with an auto-sized Label in the given font.
        /// Words are split only on single spaces, and each word in the result is followed by a
        /// space. Null text is treated as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String ToolTipLineBreak(String toolTipText, System.Drawing.Font fontUsed, int maxWidth = 400)
        {
            string ret = "";
            string[] withoutLineBreaks = (toolTipText ?? "").Split(' ');
            string wordCache = "";

            Label longestTextLabel = new Label();
            longestTextLabel.AutoSize = true;
            longestTextLabel.Font = fontUsed;

            for (int i = 0; i < withoutLineBreaks.Length; i++)
            {
                // wordCache holds the current line so far. When its measured width exceeds
                // maxWidth, a line break goes into the result before the word just added, and the
                // line restarts with that word. For example, with words "a b c", if "a b c " is
                // too wide the result is "a b " plus a newline plus "c ". A single word wider than
                // maxWidth still stays whole on its own line.
                wordCache = wordCache + withoutLineBreaks[i] + " ";
                longestTextLabel.Text = wordCache;
                longestTextLabel.Refresh();
                if (longestTextLabel.PreferredWidth > maxWidth)
                {
                    ret = ret + Environment.NewLine;
                    wordCache = withoutLineBreaks[i] + " ";
                }

                ret = ret + withoutLineBreaks[i] + " ";
                longestTextLabel.Text = ret;
            }

            return ret;
        }
        #endregion [  — ToolTip LineBreak —  ]
    }
}
