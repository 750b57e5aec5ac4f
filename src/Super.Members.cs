/*
 * Holds the shared static state and helpers of Super: the last project creation result, the OSD
 * distance unit and bar texts, one video container that moves between panels, file and drive
 * helpers, and PACP distance checks. SetOSDDistanceUnit stores the unit and also sends it to the
 * communication instance when one is set. The OSD bar builders read entity properties by
 * reflection and join the non-empty values with " | ". The video container is created on first use
 * and remembers a home panel and a previous panel, so a temporary placement can be undone.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Speech.Synthesis;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCanCOMM_V4.UI;

namespace TORLATIX.App.WinCan.VX
{
    // Members the other Super parts and the forms call but no first-commit file declares.
    public static partial class Super
    {
        /// <summary>
        /// CreateNewProject_UserDatabase resets this to NotSet at its start, sets Failed when the
        /// name cleans down to nothing, and sets SuccessfulWithModification when cleaning changed
        /// the name.
        /// </summary>
        public enum ProjectCreationEnum { NotSet, Failed, Successful, SuccessfulWithModification }

        public static class DataExchangeFolderNames
        {
            public static readonly string DefinitionFolder = Path.Combine("DataExchange", "Definitions");
        }

        // Backing fields of the other parts.
        private static NamedPipeClientStream m_PipeClientMap;
        private static System.Diagnostics.Process m_ProcessMap;
        private static string m_MapPipeName = "";
        private static SpeechSynthesizer m_Speech;
        private static WinCanCOMM WinCanCOMMInstance;
        private static WinCanCOMM m_WinCanCOMM { get { return WinCanCOMMInstance; } }
        private static clsVideoPlayback ElecardPlayer;
        private static ctlOSDPanel m_CurrentOSDPanel;
        /// <summary>
        /// 0 means metres and 1 means feet; it stays 0 until SetOSDDistanceUnit is called.
        /// </summary>
        private static int m_OSDDistanceUnit;
        private static string m_Fontname = "Microsoft Sans Serif";
        private static float m_Fontsize = 8.25f;
        private static Dictionary<string, Catalog> m_LoadedCatalogs = new Dictionary<string, Catalog>();
        private static string m_Profile = "";
        private static Dictionary<string, PropertyInfo> m_Properties = new Dictionary<string, PropertyInfo>();
        private static Guid m_SuppressMapObjectSelectMessage;
        private static bool m_IsStartingWinCanMap;
        private static ProjectCreationEnum m_projectCreationResult = ProjectCreationEnum.NotSet;
        /// <summary>
        /// These three names are written only when a created project's name was changed by
        /// cleaning, so after a plain success they still hold the earlier values.
        /// </summary>
        private static string m_projectNameInput = "";
        private static string m_projectNameCreated = "";
        private static string m_projectFolderCreated = "";

        private static VideoContainer m_MainVideoContainer;
        private static Control m_LastVideoContainerPanel;
        private static Control m_VideoContainerPanelBefore;
        private static string m_OSDInspectionObject = "";

        public static ProjectCreationEnum ProjectCreationResult
        {
            get { return m_projectCreationResult; }
            set { m_projectCreationResult = value; }
        }
        public static string ProjectNameInput { get { return m_projectNameInput; } }
        public static string ProjectNameCreated { get { return m_projectNameCreated; } }
        public static string ProjectFolderCreated { get { return m_projectFolderCreated; } }

        public static bool ViewerMode { get; set; }
        public static bool WinCanAnalystModeOn { get; set; }
        public static readonly CultureInfo USCulture = new CultureInfo("en-US");
        public static readonly List<string> TemporaryFilesToDeleteOnExit = new List<string>();
        public static readonly Dictionary<string, string> WorkAroundMiraculIXNameMapping = new Dictionary<string, string>();
        /// Licence text for the 3D viewport; none ships, so it is empty.
        public static string g_MainAppLicPwd = string.Empty;

        public static ctlOSDPanel CurrentOSDPanel
        {
            get { return m_CurrentOSDPanel; }
            set { m_CurrentOSDPanel = value; }
        }

        /// True when the OSD sends the distance by itself.
        public static bool OSDAutoDistance { get; set; }

        /// <summary>
        /// True before SetOSDDistanceUnit runs, because the unit field starts at 0.
        /// </summary>
        public static bool OSDDistanceUnitIsMeter { get { return m_OSDDistanceUnit == 0; } }

        /// The template unit: null, "ENGLISH" and "ZOLLFUSS" are feet (1), every other value is metres (0).
        public static void SetOSDDistanceUnit(string templateUnit)
        {
            // The comparison is case-sensitive, so "english" gives metres (0) while null gives
            // feet (1).
            m_OSDDistanceUnit = (templateUnit == null || templateUnit == "ENGLISH" || templateUnit == "ZOLLFUSS") ? 1 : 0;
            // With no communication instance the unit is only stored here and is not sent on.
            if (WinCanCOMMInstance != null)
                WinCanCOMMInstance.ExecuteFunction(WinCanCOMM.Functions.SetDistanceUnit, m_OSDDistanceUnit, 0, 0, null);
        }

        /// The kind of object (SECTION, LS, NODE ...) the active form shows; the project bar names it.
        public static void SetOSDInspectionObject(string activeSecLatNod)
        {
            // Null is stored as "", which the project bar then drops as empty.
            m_OSDInspectionObject = activeSecLatNod ?? "";
        }

        /// Text of the OSD project bar: project, object kind, object and inspection.
        public static string OSDGetProjectbar(WCProject project, string subFolder, EntityObject mainObject, EntityObject inspection)
        {
            var parts = new List<string>();
            if (project != null && project.ThisProject != null) parts.Add(project.ThisProject.PRJ_Key);
            // A non-empty subFolder takes the place of the stored object kind.
            parts.Add(string.IsNullOrEmpty(subFolder) ? m_OSDInspectionObject : subFolder);
            parts.Add(OSDValue(mainObject, "OBJ_Key"));
            parts.Add(OSDValue(inspection, "INS_Key"));
            parts.Add(OSDValue(inspection, "INS_StartDate"));
            // Empty parts are removed before joining. Example: project "P1", no subfolder, kind
            // "SECTION" and null entities give "P1 | SECTION".
            return string.Join(" | ", parts.Where(p => !string.IsNullOrEmpty(p)).ToArray());
        }

        /// Text of the OSD object bar: the object and inspection keys and the number of grid views shown.
        public static string OSDGetObjectdata(WCProject project, string subFolder, EntityObject mainObject, EntityObject inspection, List<Guid> viewGuids)
        {
            // Only the main object's key and length and the inspection key are read; project,
            // subFolder and viewGuids do not change the text.
            var parts = new List<string> { OSDValue(mainObject, "OBJ_Key"), OSDValue(mainObject, "OBJ_Length"), OSDValue(inspection, "INS_Key") };
            return string.Join(" | ", parts.Where(p => !string.IsNullOrEmpty(p)).ToArray());
        }

        private static string OSDValue(EntityObject entity, string property)
        {
            if (entity == null) return "";
            // The property is looked up by name at run time, so a type without it yields "" rather
            // than an error.
            PropertyInfo pi = entity.GetType().GetProperty(property);
            object value = pi == null ? null : pi.GetValue(entity, null);
            // USCulture makes numbers use a dot, so 12.5m becomes "12.5" whatever the machine's
            // culture.
            return value == null ? "" : Convert.ToString(value, USCulture);
        }

        /// Asks the user for a distance, prefilled with the given one when usePrevious is set; null on cancel.
        public static decimal? GetOSDDistanceOrEnterDistance(decimal? previous, bool usePrevious)
        {
            // When usePrevious is false the dialog gets null and opens empty.
            return DistanceDialog.GetDistance(usePrevious ? previous : null);
        }

        /// The one video container of the program; it moves between the forms' video panels.
        public static VideoContainer MainVideoContainer
        {
            get
            {
                // A disposed container is replaced by a new one that sits in no panel until it is
                // placed.
                if (m_MainVideoContainer == null || m_MainVideoContainer.IsDisposed)
                    m_MainVideoContainer = new VideoContainer { Dock = DockStyle.Fill };
                return m_MainVideoContainer;
            }
        }

        /// Puts the video container into the panel. A temporary place (a dialog) is left again by
        /// ChangeBackMainVideoContainerLocation; otherwise the panel becomes its home.
        public static void ChangeMainVideoContainerLocation(Control panel, bool temporary = true)
        {
            VideoContainer vc = MainVideoContainer;
            // A temporary move remembers the current parent, or the home panel when the container
            // has none; a permanent move makes the panel the new home.
            if (temporary) m_VideoContainerPanelBefore = vc.Parent ?? m_LastVideoContainerPanel;
            else m_LastVideoContainerPanel = panel;
            // Skips the remove and re-add when the container is already in this panel.
            if (vc.Parent != panel)
            {
                if (vc.Parent != null) vc.Parent.Controls.Remove(vc);
                panel.Controls.Add(vc);
            }
            vc.Dock = DockStyle.Fill;
            vc.BringToFront();
        }

        public static void ChangeBackMainVideoContainerLocation(bool showLiveVideo)
        {
            // The remembered previous panel wins over the home panel. It is cleared first, so a
            // second call goes to the home panel.
            Control home = m_VideoContainerPanelBefore ?? m_LastVideoContainerPanel;
            m_VideoContainerPanelBefore = null;
            // Does nothing when there is no target or the target panel has been disposed.
            if (home == null || home.IsDisposed) return;
            // Passed as permanent, so the panel it returns to also becomes the home.
            ChangeMainVideoContainerLocation(home, false);
            if (showLiveVideo) MainVideoContainer.ShowLiveVideo();
        }

        public static void ResetLastVideoContainerPanel()
        {
            // With both cleared, ChangeBackMainVideoContainerLocation does nothing until the
            // container is placed again.
            m_LastVideoContainerPanel = null;
            m_VideoContainerPanelBefore = null;
        }

        public static void SetMainVideoContainerBackground()
        {
            MainVideoContainer.SetBackgroundPicture();
        }

        public static void MainVideoContainerShutDown()
        {
            // Does not create a container just to shut it down.
            if (m_MainVideoContainer != null && !m_MainVideoContainer.IsDisposed)
                m_MainVideoContainer.ShutDownFromExtern();
        }

        public static void LoadVXFont()
        {
            // Replaces the built-in font defaults with the system's default font.
            m_Fontname = SystemFonts.DefaultFont.Name;
            m_Fontsize = SystemFonts.DefaultFont.Size;
        }

        /// Removes the characters a Windows file name may not hold.
        public static string StripUnallowedFilenameChars(string name)
        {
            if (name == null) return "";
            // The listed characters are added to the system set; duplicates do no harm. Example:
            // "a/b:c" becomes "abc", and control characters are dropped too.
            char[] bad = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();
            return new string(name.Where(c => !bad.Contains(c) && !char.IsControl(c)).ToArray());
        }

        public static void DirectoryCopy(string sourceDir, string destDir, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDir);
            // The target is created even when the source holds no files.
            Directory.CreateDirectory(destDir);
            foreach (FileInfo file in dir.GetFiles())
                file.CopyTo(Path.Combine(destDir, file.Name), true);
            if (copySubDirs)
                foreach (DirectoryInfo sub in dir.GetDirectories())
                    DirectoryCopy(sub.FullName, Path.Combine(destDir, sub.Name), true);
        }

        /// Free bytes on the drive that holds the path; -1 when it can't be read.
        public static long GetDriveFreeSpace(string path)
        {
            // A relative path is resolved against the current directory first; any failure, such
            // as an empty path or a missing drive, gives -1.
            try { return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace; }
            catch (Exception) { return -1; }
        }

        /// Name of the table a template column is bound to (TABLEDIR key).
        public static string GetTableName(Guid tableDirPk)
        {
            var entity = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity;
            // Returns "" when no TABLEDIR row has that key.
            return entity.TABLEDIR.Where(t => t.TDIR_PK == tableDirPk).Select(t => t.TDIR_Key).FirstOrDefault() ?? "";
        }

        /// Every catalog the project's inspections use.
        private static List<Guid> PrepareCatalogHelperForProject_GetCatGuids(WCProject project)
        {
            var entity = project.UserDatabase.Entity;
            // Inspections without a catalog reference are skipped.
            var ret = entity.SECINSP.Where(i => i.INS_Catalog_REF != null).Select(i => i.INS_Catalog_REF.Value).Distinct().ToList();
            ret.AddRange(entity.NODINSP.Where(i => i.INS_Catalog_REF != null).Select(i => i.INS_Catalog_REF.Value).Distinct());
            // The final Distinct removes catalogs used by both section and node inspections.
            return ret.Distinct().ToList();
        }

        // PACP distance check shared by the feet and metre rules: a distance must be given and not be negative.
        private static bool Validate_SECOBS_PACP6_feetmeter(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            // Only the observation distance is checked; the catalog helper and the other
            // observations are not used.
            return ValidateDistance(secObs.OBS_Distance);
        }

        private static bool Validate_SECOBS_LACP6_feetmeter(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            return ValidateDistance(secObs.OBS_Distance);
        }

        private static bool Validate_NODOBS_PACP6_feetmeter(CatalogHelper catHelper, List<NODOBS> allObs, NODOBS secObs)
        {
            // Node observations are checked on their depth instead of a distance.
            return ValidateDistance(secObs.OBS_Depth);
        }

        private static bool ValidateDistance(decimal? distance)
        {
            // Zero is accepted; null or any negative value, e.g. -0.5, shows the warning and
            // returns false.
            if (distance.HasValue && distance.Value >= 0) return true;
            MessageBox.Show("Distance must be entered and must not be negative.", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
