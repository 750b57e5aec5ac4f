using System;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCanCOMM_V4;

namespace TORLATIX.App.WinCan.VX
{
    // Members the other MainForm parts call but no first-commit file declares.
    public partial class MainForm
    {
        // Keys of the application-menu buttons; those with a case in tlbrManager_ToolClick use its key.
        private const string RIBBONMAINMENUNAVIGATION = "RibbonMainMenuNavigation";
        private const string RIBBONMAINMENUTRANSFER = "Transfer";
        private const string RIBBONMAINMENUREPORT = "RibbonMainMenuReport";
        private const string RIBBONMAINMENUMQTRANSFER = "RibbonMainMenuMqTransfer";
        private const string RIBBONMAINMENUWEBTRANSFER = "RibbonMainMenuWebTransfer";
        private const string RIBBONMAINMENULOGFILE = "RibbonMainMenuLogFile";
        private const string RIBBONMAINMENUSETTINGS = "SettingsDialog";
        private const string RIBBONMAINMENUINFO = "RibbonMainMenuInfo";
        private const string RIBBONMAINMENUCLOSE = "Close";

        // Groups and buttons of the Projects tab.
        private const string RIBBONMENUGROUPHOME = "RibbonMenuGroupHome";
        private const string RIBBONMENUGROUPMAPS = "RibbonMenuGroupMaps";
        private const string RIBBONMENUGROUPOPTIONS = "RibbonMenuGroupOptions";
        private const string LEFTRIGHT = "LeftRight";
        private const string UPDOWN = "UpDown";
        private const string SEARCH = "Search";
        private const string ADDRSSBOOK = "AddressBook";
        private const string MATCHKANAL = "MatchKanal";

        /// The layout-profile combo of the Edit Windows tab (InitializeMenuViews).
        private const string toolProfileName = "cboPrfl";

        /// Translation and logging context of this form.
        private const string msgLocalBank = "TORLATIX.App.WinCan.VX.MainForm";

        private static VideoContainer MainVideoContainer { get { return Super.MainVideoContainer; } }

        /// Runs after a project is opened, on a task: hands the project bar to the OSD when one is connected.
        private void WriteDBData()
        {
            WCProject project = WCProject.CurrentProject;
            if (project == null || Super.WinCanCOMM == null) return;
            Super.WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.UpdateProjectbar, 1, 0, 0, Super.OSDGetProjectbar(project, "", null, null));
        }

        /// Runs the action while the loading box shows the message.
        private void LongAction(Action action, string message)
        {
            LoadingBoxGateway.Show(this, message);
            try
            {
                action();
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }

        // The anonymous type ToProjectDirectoryInfo (MainForm.Helpers.cs) builds: key columns of a PROJDIR.
        private sealed class ProjectDirectoryInfo<TPK, TGuidRef, TKey>
        {
            public ProjectDirectoryInfo(TPK pdirPK, TGuidRef pdirGuidRef, TKey pdirKey)
            {
                PDIR_PK = pdirPK;
                PDIR_GUID_REF = pdirGuidRef;
                PDIR_Key = pdirKey;
            }

            public TPK PDIR_PK { get; private set; }
            public TGuidRef PDIR_GUID_REF { get; private set; }
            public TKey PDIR_Key { get; private set; }
        }
    }
}
