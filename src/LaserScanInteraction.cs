/*
 * Launches the external ScanEx laser scanner program for the observation selected in the active
 * form. GetClip finds the file name of the first non-deleted image media row of a section, node or
 * laser-scan observation. StartInterface turns that name into a path under the project's section
 * or node video folder and takes a height reference from the current main object's OBJ_Size1. An
 * observation not yet flagged as laser scan first gets a laser scan directory saved for it. Under
 * network licensing, unit, video and camera-height settings are written to the ScanEx
 * configuration before the executable starts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    class LaserScanInteraction
    {
        /// <summary>
        /// Context passed to every Translation.Msg call in this class.
        /// </summary>
        private static string CLASS_NAME = "TORLATIX.WinCan.UI.Interfaces.LaserScanInteraction";

        /// <summary>
        /// Compares exact runtime types, so each record matches at most one branch. Returns the
        /// file name of the first media row whose type is Image and whose deleted marker is null,
        /// or null when there is no such row or the record is of another type.
        /// </summary>
        private static string GetClip(EntityObject record)
        {
            if (record.GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.SECOBS)))
            {
                TORLATIX.WinCan.Data.EF.SECOBS RecordSEC = (TORLATIX.WinCan.Data.EF.SECOBS)record;

                EntityCollection<SECOBSMM> SECOBSMMCollection = RecordSEC.SECOBSMM;

                // FirstOrDefault yields null when no row qualifies; the later type checks cannot
                // match a SECOBS, so the method then returns null.
                SECOBSMM CrawlSEC = (from o in SECOBSMMCollection where o.OMM_Type == ConstantsMM.Image && o.OMM_Deleted == null select o).FirstOrDefault();

                if (CrawlSEC != null) return CrawlSEC.OMM_FileName;
            }

            if (record.GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.NODOBS)))
            {
                TORLATIX.WinCan.Data.EF.NODOBS RecordNOD = (TORLATIX.WinCan.Data.EF.NODOBS)record;

                EntityCollection<NODOBSMM> NODOBSMMCollection = RecordNOD.NODOBSMM;

                NODOBSMM CrawlNOD = (from o in NODOBSMMCollection where o.OMM_Type == ConstantsMM.Image && o.OMM_Deleted == null select o).FirstOrDefault();
                if (CrawlNOD != null) return CrawlNOD.OMM_FileName;
            }

            if (record.GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.LSOBS)))
            {
                TORLATIX.WinCan.Data.EF.LSOBS RecordLS = (TORLATIX.WinCan.Data.EF.LSOBS)record;

                EntityCollection<LSOBSMM> LSOBSMMCollection = RecordLS.LSOBSMM;

                LSOBSMM CrawlLS = (from o in LSOBSMMCollection where o.OMM_Type == ConstantsMM.Image && o.OMM_Deleted == null select o).FirstOrDefault();
                if (CrawlLS != null) return CrawlLS.OMM_FileName;
            }

            return null;
        }

        public static void StartInterface()
        {
            // Stops any running ScanEx interaction before a new launch is prepared.
            ScanExInteraction.StopInterface();
            string lblSTRING_Dont_start_the_LS_interface = Translation.Msg(CLASS_NAME, "lblSTRING_Dont_start_the_LS_interface", "Start of the laser scanner system interface is not possible with this object!");
            string lblSTRING_There_is_no_connection = Translation.Msg(CLASS_NAME, "lblSTRING_There_is_no_connection", "There is no height reference available of this object or of the following crawler observation!");

            string strLS = System.String.Empty;
            string strHRef = System.String.Empty;

            // The executable is expected in a ScanEx folder under the program root.
            string strPath = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "ScanEx", "ScanEx_VX.exe");
            string strCommandLine = "";

            // The command line stays empty unless the key runs in network mode and the LaserScan
            // module check returns CheckedIn. In that case it becomes "/KeyId:" followed by the
            // key id.
            TORLATIX.Net.Net net = new TORLATIX.Net.Net(TORLATIX.Net.Net.VXKeyId);
            if ((net.KeyMode == TORLATIX.Net.Net.LicMode.LicNet) &&
                (net.CheckModule(TORLATIX.Net.Net.Modules.LaserScan).Value == TORLATIX.Net.Net.LicResult.CheckedIn))
            {
                strCommandLine = "/KeyId:" + net.KeyId;
            }

            // A missing executable aborts with an error before any observation is inspected or
            // changed.
            if (!File.Exists(strPath))
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "lblSTRING_Laser_Scan_Interface_not_found", "Laser Scan interface not found: ") + strPath, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Nothing happens without an open project and a selected observation.
            if (WCProject.CurrentProject != null)
            {
                EntityObject record = FormBase.ActiveForm.CurrentObservation;
                if (record != null)
                {
                    // True when the observation is already flagged as laser scan. It later decides
                    // whether a new laser scan directory must be saved.
                    bool blnLSObs = false;

                    if (record.GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.SECOBS)))
                    {
                        TORLATIX.WinCan.Data.EF.SECOBS obsSEC = (TORLATIX.WinCan.Data.EF.SECOBS)record;

                        if (obsSEC.V_OBS_LaserScan == true) blnLSObs = true;

                        // A section observation without an image clip aborts in either licence
                        // mode.
                        string strClip = GetClip(record);

                        if (strClip == null)
                        {
                            MessageBox.Show(lblSTRING_Dont_start_the_LS_interface, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!File.Exists(strPath))
                        {
                            MessageBox.Show(Translation.Msg(CLASS_NAME, "lblSTRING_Laser_Scan_Interface_not_found", "Laser Scan interface not found: ") + strPath, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Without network licensing, only flagged observations that have a clip
                        // get a path. Unflagged ones leave strLS empty, so nothing is saved or
                        // started.
                        if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.LicNet)
                        {
                            if (blnLSObs == true && GetClip(record) != null)
                            {
                                // The format pattern inserts literal spaces between digit groups.
                                // The network-licence step below strips them before parsing.
                                if (((SECTION)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1 != null)
                                    strHRef = string.Format("{0:### ### ##0.00}", (((SECTION)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1));
                                else
                                {
                                    // A main object without OBJ_Size1 has no height reference, so
                                    // the launch is refused.
                                    MessageBox.Show(lblSTRING_There_is_no_connection, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                // Section clips are resolved against the project's section video
                                // folder.
                                strLS = Path.Combine(WCProject.CurrentProject.Directory.VideoSecPath, strClip);
                            }
                        }
                        else
                        {
                            // Under network licensing the path is built whether the observation is
                            // flagged or not. strClip is already known to be non-null here.
                            if (((SECTION)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1 != null)
                                strHRef = string.Format("{0:### ### ##0.00}", (((SECTION)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1));
                            else
                            {
                                MessageBox.Show(lblSTRING_There_is_no_connection, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            strLS = Path.Combine(WCProject.CurrentProject.Directory.VideoSecPath, strClip);
                        }
                    }
                    else if (record.GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.NODOBS)))
                    {
                        TORLATIX.WinCan.Data.EF.NODOBS obsNOD = (TORLATIX.WinCan.Data.EF.NODOBS)record;
                        // Unlike the section branch, a missing clip is only checked inside the
                        // licence branches below.
                        if (obsNOD.V_OBS_LaserScan == true) blnLSObs = true;

                        if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.LicNet)
                        {
                            // Without network licensing, unflagged node observations or ones
                            // without a clip leave strLS empty and end the method silently.
                            if (blnLSObs == true && GetClip(record) != null)
                            {
                                if (!File.Exists(strPath))
                                {
                                    MessageBox.Show(Translation.Msg(CLASS_NAME, "lblSTRING_Laser_Scan_Interface_not_found", "Laser Scan interface not found: ") + strPath, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                if (((TORLATIX.WinCan.Data.EF.NODE)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1 != null)
                                    strHRef = string.Format("{0:### ### ##0.00}", (((TORLATIX.WinCan.Data.EF.NODE)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1));
                                else
                                {
                                    MessageBox.Show(lblSTRING_There_is_no_connection, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                // Node clips are resolved against the project's node video folder.
                                strLS = Path.Combine(WCProject.CurrentProject.Directory.VideoNodPath, GetClip(record));
                            }
                        }
                        else
                        {
                            // Aborts whenever the observation has no clip, flagged or not.
                            if (GetClip(record) == null)
                            {
                                MessageBox.Show(lblSTRING_Dont_start_the_LS_interface, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (((TORLATIX.WinCan.Data.EF.NODE)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1 != null)
                            {
                                strHRef = string.Format("{0:### ### ##0.00}", (((TORLATIX.WinCan.Data.EF.NODE)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1));
                            }
                            else
                            {
                                MessageBox.Show(lblSTRING_There_is_no_connection, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            strLS = Path.Combine(WCProject.CurrentProject.Directory.VideoNodPath, GetClip(record));
                        }
                    }

                    // An empty strLS means no path was built, either because the record is another
                    // type or because the observation is unflagged under a non-network licence.
                    // Nothing is saved or launched in that case.
                    if (!strLS.Equals(string.Empty))
                    {
                        if (blnLSObs == false)
                        {
                            // The directory is the path with the file name cut at its first dot plus
                            // a backslash. For example, "D:\Video\clip01.mpg" gives
                            // "D:\Video\clip01\".
                            string strLSFile = Path.GetFileName(strLS);
                            int iDot = strLSFile.IndexOf(".");
                            string strDirectory = Path.Combine(Path.GetDirectoryName(strLS), iDot >= 0 ? strLSFile.Substring(0, iDot) : strLSFile) + "\\";
                            // Registers the derived directory as the new laser scan of this
                            // record.
                            WCProject.CurrentProject.SaveNewLaserScan(record, strDirectory);

                            // Cached grid values are reset before Refresh so the redraw does not
                            // reuse values from before the save.
                            FormBase.ActiveForm.GetObservationGridContainer().ResetCachedValues();
                            FormBase.ActiveForm.GetObservationGridContainer().Refresh();
                        }

                        // Only network licensing writes the ScanEx configuration; the process is
                        // started in both modes.
                        if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.LicNet)
                        {
                            // Opens the ScanEx configuration section "CURRENT", and every
                            // following Set writes into it.
                            clsConfiguration current = new clsConfiguration("ScanEx", "CURRENT");
                            current.AppNameGlobal = "ScanEx";
                            current.Set("CURRENT", "UNITE_TYPE", 0);

                            // A missing template unit, "ENGLISH" or "ZOLLFUSS" selects English
                            // units for both calculation and output. Any other unit selects SI.
                            switch (FormBase.ActiveForm.CurrentTemplate.TPL_Unit)
                            {
                                case null:
                                case "ENGLISH":
                                case "ZOLLFUSS":
                                    {
                                        current.Set("CURRENT", "CALCULATE_UNITE_TYPE", "ENGLISH");
                                        current.Set("CURRENT", "OUTPUT_UNITE_TYPE", "ENGLISH");
                                        break;
                                    }
                                default:
                                    {
                                        current.Set("CURRENT", "CALCULATE_UNITE_TYPE", "SI");
                                        current.Set("CURRENT", "OUTPUT_UNITE_TYPE", "SI");
                                        break;
                                    }
                            }

                            current.Set("CURRENT", "VIDEO_FILENAME", String.Format("{0}", strLS));
                            // Laser output goes to the "ISY Vision\Laser Data" folder beneath the
                            // project path.
                            current.Set("CURRENT", "VIDEO_OUTPUT_DIRECTORY", WCProject.CurrentProject.ProjectPath + @"\ISY Vision\Laser Data");

                            // Spaces from the formatted height are removed, then it is parsed and
                            // converted. For example, "1 234.50" becomes 1234.50 and then 1234,
                            // while 1234.5 would also give 1234 because Convert.ToInt32 rounds
                            // halves to even. This relies on strHRef being set, which every path
                            // that reaches here under network licensing guarantees.
                            current.Set("DATACOLLECTION", "CAM_HEIGHT", Convert.ToInt32(double.Parse(strHRef.Replace(" ", ""))));

                            // Clears the angle and depth entries of profiles P1 through P12 to
                            // empty strings.
                            for (int i = 1; i <= 12; i++)
                            {
                                current.Set("DATACOLLECTION", string.Format("P{0}_ANGLE", i), "");
                                current.Set("DATACOLLECTION", string.Format("P{0}_DEPTH", i), "");
                            }

                            // remove the old profiles
                            current.Set("DATACOLLECTION", "P1_ANGLE", "");
                            current.Set("DATACOLLECTION", "P1_DEPTH", "");
                            current.Set("DATACOLLECTION", "P2_ANGLE", "");
                            current.Set("DATACOLLECTION", "P2_DEPTH", "");
                            current.Set("DATACOLLECTION", "P3_ANGLE", "");
                            current.Set("DATACOLLECTION", "P3_DEPTH", "");
                            current.Set("DATACOLLECTION", "P4_ANGLE", "");

                            current = null;
                        }

                        // Starts ScanEx with the possibly empty key-id argument and returns
                        // without waiting for it.
                        ProcessStartInfo pi = new ProcessStartInfo(strPath, strCommandLine);
                        Process.Start(pi);
                    }
                }
            }
        }
    }
}
