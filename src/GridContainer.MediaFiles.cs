/*
 * Resolves, imports and registers media files (photos, videos, programs) attached to observation
 * records, and adds helpers for the list and edit grids: progview selection, edit height,
 * validation display and chaining of containers. GetMediaFile builds a path under the project root
 * and, in Read key mode, checks the entry's target disk against the marker found by
 * GetViewerDiskNumber, falling back to GetMediaDiskNumber to name the right disk.
 * SelectExternalMediaFile copies a picked file into the project under a generated name and spreads
 * a registration message. The copy reports progress through the shared m_Progress field, which
 * SelectExternalMediaFile creates and CopyProgressHandler ends and clears.
 * TrySetProgViewEditObjectType falls back to the default edit key that SetProgView stores.
 */
namespace TORLATIX.App.WinCan.VX
{
    using TORLATIX.Core;
    using TORLATIX.Core.MessageDistributor;
    using TORLATIX.Core.UI;
    using TORLATIX.WinCan;
    using static TORLATIX.WinCan.Common;
    using TORLATIX.WinCan.Configuration;
    using TORLATIX.WinCan.Data;
    using TORLATIX.WinCan.Data.EF;
    using static TORLATIX.WinCan.DataValidation;
    using TORLATIX.WinCan.Standards;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Data;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;

    public partial class GridContainer : UserControl
    {
        /// <summary>
        /// Returns the full path of the matching media entry on a section or manhole observation,
        /// or "" when there is no entry, no file name, another declaring type, or the file sits on
        /// another disk. The record is cast to the property's declaring type without a check, so
        /// the two must agree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMediaFile(EntityObject record, PropertyInfo property, string ommType)
        {
            // get selected media file from table omm entry
            string mediaFile = "";
            // Photos are the default folder; only the exact film OMM description switches to Film,
            // so every other type resolves under Fotos.
            string subFolder = "Fotos";
            if (ommType.Equals(Common.GetOMMTypeDescription(ALLOWEDOMMTYPE.FilmOMM)))
            {
                subFolder = "Film";
            }

            if (property.DeclaringType.Equals(typeof(SECOBS)))
            {
                SECOBS obs = (SECOBS)record;
                // Takes the first child whose key and OMM type both match exactly (case-sensitive
                // Equals); later entries of the same type are ignored.
                SECOBSMM secObsMm = obs.SECOBSMM.Where(item => (item.OBS_FK.Equals(obs.OBS_PK) && item.OMM_TYPE.Equals(ommType))).FirstOrDefault();
                if (secObsMm != null && secObsMm.OMM_FileName != null)
                {
                    // In Read key mode media can be spread over disks, so the entry's target disk
                    // is compared with the local disk marker before a path is returned.
                    if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Read)
                    {
                        string diskNumber = this.GetViewerDiskNumber();
                        // A null or blank target disk means the file is not tied to a disk and
                        // counts as present; otherwise it must equal the marker name exactly.
                        if (secObsMm.OMM_TargetDisk == null ||
                            secObsMm.OMM_TargetDisk.Trim() == "" ||
                            secObsMm.OMM_TargetDisk.Equals(diskNumber))
                        {
                            mediaFile = Path.Combine(m_WCProject.Directory.Root, subFolder, "Additional", secObsMm.OMM_FileName);
                        }
                        else
                        {
                            // diskNumber is reused only for the message: the disk the part index
                            // lists for this file, or "00" when the index has no matching line.
                            diskNumber = this.GetMediaDiskNumber(secObsMm.OMM_FileName, subFolder, "Additional");
                            MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer", "DifferentMediaFile", "The media file you selected is not available on the video player, select another one! \r\nAvailable media files can be found on disk nr.: {0}.", diskNumber), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            mediaFile = "";
                        }
                    }
                    else
                    {
                        // Outside Read mode no disk check is made and the path is built whether or
                        // not the file exists.
                        mediaFile = Path.Combine(m_WCProject.Directory.Root, subFolder, "Additional", secObsMm.OMM_FileName);
                    }
                }
            }
            else if (property.DeclaringType.Equals(typeof(NODOBS)))
            {
                NODOBS obs = (NODOBS)record;
                // Same lookup and disk check as the section branch, but the files live in the
                // Manhole folder.
                NODOBSMM nodObsMm = obs.NODOBSMM.Where(item => (item.OBS_FK.Equals(obs.OBS_PK) && item.OMM_TYPE.Equals(ommType))).FirstOrDefault();
                if (nodObsMm != null && nodObsMm.OMM_FileName != null)
                {
                    if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Read)
                    {
                        string diskNumber = this.GetViewerDiskNumber();
                        if (nodObsMm.OMM_TargetDisk == null ||
                            nodObsMm.OMM_TargetDisk.Trim() == "" ||
                            nodObsMm.OMM_TargetDisk.Equals(diskNumber))
                        {
                            mediaFile = Path.Combine(m_WCProject.Directory.Root, subFolder, "Manhole", nodObsMm.OMM_FileName);
                        }
                        else
                        {
                            diskNumber = this.GetMediaDiskNumber(nodObsMm.OMM_FileName, subFolder, "Manhole");
                            MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer", "DifferentMediaFile", "The media file you selected is not available on the video player, select another one! \r\nAvailable media files can be found on disk nr.: {0}.", diskNumber), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            mediaFile = "";
                        }
                    }
                    else
                    {
                        mediaFile = Path.Combine(m_WCProject.Directory.Root, subFolder, "Manhole", nodObsMm.OMM_FileName);
                    }
                }
            }

            return mediaFile;
        }

        /// <summary>
        /// Lets the user pick a file, copies it into the project under a unique name, spreads a
        /// register message and returns the new path, or "" when the dialog is cancelled. Owner key
        /// and observation come from the project's current objects for m_Lateral.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SelectExternalMediaFile(PropertyInfo property, string ommType)
        {
            string mediaFile = "";

            // determine parentfolder and new filename selection
            string subFolder = "";
            string ownerKey = "";
            Guid observationPk = Guid.Empty;

            // Folder and owner key follow the declaring type; for any other type both stay empty,
            // so the file goes straight under the media root with the prefix "_".
            if (property.DeclaringType.Equals(typeof(SECOBS)))
            {
                // section foto
                subFolder = "Additional";
                ownerKey = ((SECTION)(m_WCProject.GetCurrentObject(typeof(SECTION), m_Lateral))).OBJ_Key;
                observationPk = ((SECOBS)(m_WCProject.GetCurrentObject(typeof(SECOBS), m_Lateral))).OBS_PK;
            }
            else if (property.DeclaringType.Equals(typeof(LSOBS)))
            {
                // lateral section foto
                subFolder = "LateralSection";
                ownerKey = ((LS)(m_WCProject.GetCurrentObject(typeof(LS), m_Lateral))).OBJ_Key;
                observationPk = ((LSOBS)(m_WCProject.GetCurrentObject(typeof(LSOBS), m_Lateral))).OBS_PK;
            }
            else if (property.DeclaringType.Equals(typeof(NODOBS)))
            {
                // manhole foto
                subFolder = "Manhole";
                ownerKey = ((NODE)(m_WCProject.GetCurrentObject(typeof(NODE), m_Lateral))).OBJ_Key;
                observationPk = ((NODOBS)(m_WCProject.GetCurrentObject(typeof(NODOBS), m_Lateral))).OBS_PK;
            }

            if (ownerKey == null)
            {
                ownerKey = string.Empty;
            }

            // The key becomes a filename prefix, e.g. "S12" gives "S12_", followed by a GUID.
            ownerKey = Super.StripUnallowedFilenameChars(ownerKey) + "_";

            // determine file to pick
            FileHandler selectedFile = null;
            string destinationFile = "";
            string imageFileExtension = Translation.Alt("TORLATIX.App.WinCan.VX.GridContainer", "ImageFormats", "Image Formats");
            string videoFileExtension = Translation.Alt("TORLATIX.App.WinCan.VX.GridContainer", "VideoFormats", "Video Formats");
            string allFileExtensions = Translation.Alt("TORLATIX.App.WinCan.VX.GridContainer", "AllFileFormats", "All File Formats");
            string programExtensions = Translation.Alt("TORLATIX.App.WinCan.VX.GridContainer", "ProgramFormats", "Program Formats");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            openFileDialog.InitialDirectory = System.IO.Path.Combine(m_WCProject.ProjectPath, "Custom"); // Custom dir as initial dir quick fix

            // determine dialog title
            if (ommType.StartsWith(GetOMMTypeDescription(ALLOWEDOMMTYPE.Fotofile)))
            {
                openFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "FotoSelectTitle", "Select new foto");
                openFileDialog.Filter = string.Format("{0} (jpg, bmp, gif)|*.jpg;*.bmp;*.gif;*.png|{1} (*.*)|*.*", imageFileExtension, allFileExtensions);
                // Photo names get a GUID and a year-month-day-hour-minute-second stamp; the
                // extension is appended only after the pick.
                destinationFile = System.IO.Path.Combine(m_WCProject.ProjectPath, "Fotos", subFolder, ownerKey + System.Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
            }
            else if (ommType.Equals(GetOMMTypeDescription(ALLOWEDOMMTYPE.FilmOMM)))
            {
                openFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "VideoSelectTitle", "Select new video");
                openFileDialog.Filter = string.Format("{0} (mpg, avi, flv)|*.mp4;*.wmv;*.flv;*.mpg;*.avi;*.asf|{1} (*.*)|*.*", videoFileExtension, allFileExtensions);
                // Film names carry the GUID only, without a time stamp.
                destinationFile = System.IO.Path.Combine(m_WCProject.ProjectPath, "Film", subFolder, ownerKey + System.Guid.NewGuid().ToString());
            }
            else if (ommType.Equals(GetOMMTypeDescription(ALLOWEDOMMTYPE.ExecutableOMM)))
            {
                openFileDialog.Title = Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "ProgramSelectTitle", "Select new program");
                openFileDialog.Filter = string.Format("{0} (exe)|*.exe|{1} (*.*)|*.*", programExtensions, allFileExtensions);
                // Programs always go under Programs\Fotos whatever subFolder is, with the GUID's
                // hyphens turned into underscores; this path names a directory, not a file.
                destinationFile = System.IO.Path.Combine(m_WCProject.ProjectPath, "Programs", "Fotos", ownerKey + System.Guid.NewGuid().ToString().Replace("-", "_"));
            }

            // select file to pick
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (System.IO.File.Exists(openFileDialog.FileName))
                {
                    // handle file
                    selectedFile = new FileHandler(openFileDialog.FileName);

                    // A program is copied together with its whole source folder into the new
                    // directory, so files beside the executable come along; the returned path
                    // points at the executable inside the copy.
                    if (ommType.Equals(GetOMMTypeDescription(ALLOWEDOMMTYPE.ExecutableOMM)))
                    {
                        // copy directory to new destination
                        System.IO.FileInfo sourceFileInfo = new System.IO.FileInfo(openFileDialog.FileName);
                        DirectoryInfo sourceDir = sourceFileInfo.Directory;
                        Super.DirectoryCopy(sourceDir.FullName, destinationFile, true);

                        mediaFile = destinationFile + "\\" + sourceFileInfo.Name;
                    }
                    else
                    {
                        // copy file to destination and keep previous extension
                        destinationFile += selectedFile.FileInfo.Extension.ToLower();
                        // set copy progress to default settings 
                        this.m_Progress = new ProgressNotification(this, 0, 100);
                        this.m_Progress.ProgressStart(0, TORLATIX.Core.Translation.Alt("TORLATIX.App.WinCan.VX.GridContainer", "Copying", "Copying File {0}", selectedFile.Filename));
                        // copy file
                        selectedFile.CopyTo(destinationFile, true, new FileHandler.CopyProgressRoutine(CopyProgressHandler));

                        // For a film, an .avi of the same base name beside the source is copied
                        // next to the destination under the generated base name, e.g. "clip.mp4"
                        // plus "clip.avi" gives "<name>.mp4" and "<name>.avi". This is skipped
                        // when the picked video is itself .avi.
                        if (ommType.Equals(GetOMMTypeDescription(ALLOWEDOMMTYPE.FilmOMM)))
                        {
                            // copy avi and alpha channel file
                            System.IO.FileInfo destination = new System.IO.FileInfo(destinationFile);
                            System.IO.FileInfo source = new System.IO.FileInfo(openFileDialog.FileName);
                            string destinationAlphaFile = destination.Directory + "\\" + destination.Name.Replace(destination.Extension, ".avi");
                            string sourceAlphaFile = source.Directory + "\\" + source.Name.Replace(source.Extension, ".avi");
                            if (!destination.Extension.Equals(".avi") && System.IO.File.Exists(sourceAlphaFile)) System.IO.File.Copy(sourceAlphaFile, destinationAlphaFile);
                        }

                        mediaFile = destinationFile;
                    }
                }
            }

            // Registration is spread only after a successful copy, passing the new path and the
            // handle of the picked source file.
            if (mediaFile != "")
            {
                if (ommType.StartsWith(GetOMMTypeDescription(ALLOWEDOMMTYPE.Fotofile)))
                {
                    Messaging.SpreadMessage(this, TORLATIX.Core.Messages.OnPictureRegister, mediaFile, selectedFile);
                }
                else if (ommType.StartsWith(GetOMMTypeDescription(ALLOWEDOMMTYPE.FilmOMM)))
                {
                    Messaging.SpreadMessage(this, TORLATIX.Core.Messages.OnVideoRegister, mediaFile, selectedFile);
                }
                else if (ommType.StartsWith(GetOMMTypeDescription(ALLOWEDOMMTYPE.ExecutableOMM)))
                {
                    Messaging.SpreadMessage(this, TORLATIX.Core.Messages.OnProgramRegister, mediaFile, selectedFile);
                }
            }

            return mediaFile;
        }

        /// <summary>
        /// Called by the file copy for each chunk; DoEvents keeps the window responsive while the
        /// copy runs on this thread. Percent is computed in long arithmetic before the float cast,
        /// e.g. 30 of 120 bytes gives 3000 / 120 = 25. A zero total counts as complete, since
        /// transferred &gt;= total, so no division by zero occurs. It always continues, never
        /// cancels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FileHandler.CopyProgressResult CopyProgressHandler(long total, long transferred, long streamSize, long StreamByteTrans, uint dwStreamNumber, FileHandler.CopyProgressCallbackReason reason, IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData)
        {
            System.Windows.Forms.Application.DoEvents();
            if (m_Progress != null)
            {
                if (transferred >= total)
                {
                    // end progress notifacation
                    m_Progress.ProgressEnd();
                    m_Progress = null;
                }
                else
                {
                    m_Progress.Progress((float)(transferred * 100 / total));
                }
            }

            return FileHandler.CopyProgressResult.PROGRESS_CONTINUE;
        }

        /// <summary>
        /// Resolves the list and edit progview keys from their names and keeps the edit key as the
        /// default that TrySetProgViewEditObjectType restores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetProgView()
        {
            m_ProgViewListPk = m_WCProject.GetProgViewPk(m_ProgViewListName);
            m_ProgViewEditPk = m_WCProject.GetProgViewPk(m_ProgViewEditName);
            m_ProgViewEditPkDefault = m_ProgViewEditPk;
        }

        /// <summary>
        /// Starts from the defaults, then uses the first progview whose name begins with the edit
        /// progview name and whose type equals the lowercased object type. For name "Edit" and type
        /// "SECOBS" the filter is NAME LIKE 'Edit%' AND OBJTYPE='secobs'; single quotes in either
        /// value are doubled so they stay inside the literals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrySetProgViewEditObjectType(string objectType)
        {
            // No template (old project or non existing) 
            if (m_Template == null) return;
            // if success set current progview/template to custom, else set default
            m_ProgViewEdit = m_ProgViewEditDefault;
            m_ProgViewEditPk = m_ProgViewEditPkDefault;
            PROGVIEW[] p_pvs = m_WCProject.SystemDatabase.PROGVIEWS(String.Format("NAME LIKE '{0}%' AND OBJTYPE='{1}'", (m_ProgViewEditName ?? "").Replace("'", "''"), objectType.ToLower().Replace("'", "''")), "", 0, 0);
            if (p_pvs.Length > 0)
            {
                m_ProgViewEdit = p_pvs[0];
                m_ProgViewEditPk = new Nullable<Guid>(m_ProgViewEdit.PV_PK);
            }

            // If there is no template that matches the progview, set default to resolve new OBS template bug
            if (m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewEditPk, false, "") == null || m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewEditPk, false, "").Length == 0)
            {
                m_ProgViewEdit = m_ProgViewEditDefault;
                m_ProgViewEditPk = m_ProgViewEditPkDefault;
            }
        }

        /// <summary>
        /// Returns the file name, extension included, of the first MAG_*.txt file in the media
        /// folder under the project root, or "00" when there is none. GetFiles does not promise an
        /// order, so with several markers which one wins is not fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetViewerDiskNumber()
        {
            string diskNumber = "00";
            string videoPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(m_WCProject.Directory.Root, AppSettings.MediaPath));
            string[] fileEntries = System.IO.Directory.GetFiles(videoPath, "MAG_*.txt");
            if (fileEntries.Length > 0)
            {
                System.IO.FileInfo mediaFileInfo = new System.IO.FileInfo(fileEntries[0]);
                diskNumber = mediaFileInfo.Name;
            }

            return diskNumber;
        }

        /// <summary>
        /// Scans the first PART1.*.$$$ index in the media folder line by line and returns the text
        /// before the first "&lt;" on the first line containing Fotos\ or Film\ plus the folder
        /// type and file name, or "00". For a line such as "03&lt;...\Fotos\Manhole\x.jpg" the
        /// result is "03".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMediaDiskNumber(string mediaFileName, string subFolder, string folderType)
        {
            string diskNumber = "00";
            string videoPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(m_WCProject.Directory.Root, AppSettings.MediaPath));
            string[] fileEntries = System.IO.Directory.GetFiles(videoPath, "PART1.*.$$$");
            if (fileEntries.Length > 0)
            {
                using (StreamReader sr = new StreamReader(fileEntries[0]))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // A substring test, so it is case-sensitive, and a line whose path merely
                        // contains this name also matches.
                        if (line.IndexOf(@"Fotos\" + folderType + @"\" + mediaFileName) >= 0)
                        {
                            int endindex = line.IndexOf("<");
                            diskNumber = line.Substring(0, endindex);
                            break;
                        }

                        if (line.IndexOf(@"Film\" + folderType + @"\" + mediaFileName) >= 0)
                        {
                            int endindex = line.IndexOf("<");
                            diskNumber = line.Substring(0, endindex);
                            break;
                        }
                    }
                }
            }

            return diskNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetCachedValues()
        {
            // Clears the list grid's cached values.
            grdList.ResetCachedValues();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyGroupQuery(DataSet dsQuery)
        {
            // Groups the list grid by the given query dataset; ResetGroupQuery removes the
            // grouping.
            this.grdList.GroupBy(dsQuery);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetGroupQuery()
        {
            this.grdList.UnGroup();
        }

        //*************************************************************************
        //**  Properties
        //*************************************************************************
        public GridContainer NextGridContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_NextGridContainer;
            }
            // Links the edit grids in both directions so edit navigation can move forward and back
            // across containers; setting null clears only this grid's forward link.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_NextGridContainer = value;
                if (m_NextGridContainer != null)
                {
                    grdEdit.NextGridEdit = m_NextGridContainer.grdEdit;
                    m_NextGridContainer.grdEdit.PreviousGridEdit = this.grdEdit;
                }
                else
                {
                    grdEdit.NextGridEdit = null;
                }
            }
        }
        public bool IsInEditMode
        {
            // True only while the edit panel is visible and the grid is either in switch list/edit
            // mode or holds modified data.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pnlEdit.Visible &&
                    (m_GridMode == GridMode.SwitchListEdit || this.grdEdit.DataModified);
            }
        }

        /// <summary>
        /// Collapses the split's second panel as a side effect, then adds the first row's height
        /// minus 4 for each visible column. Example: 5 visible columns, row height 24: 5 × 20 + 20
        /// = 120. The edit grid needs at least one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CalculateEditControlHeight()
        {
            int currentHeight = 0;

            this.splitPanelEdit.FixedPanel = FixedPanel.None;
            this.splitPanelEdit.Panel2Collapsed = true;

            foreach (UltraGridColumn col in this.grdEdit.UltraGrid.DisplayLayout.Bands[0].Columns)
            {
                if (!col.Hidden)
                {
                    currentHeight += (this.grdEdit.UltraGrid.Rows[0].Height - 4);
                }
            }

            currentHeight += 20; //Fix: height shows one more row on second and any followers

            return currentHeight;
        }

        /// <summary>
        /// Stores the result, resets the panel, then picks icon and text with Okay first, then
        /// errors, then warnings; if none of the three holds, the panel stays visible with an empty
        /// label and no image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentDataValidationResult(Result result)
        {
            m_LastValidationResult = result;

            this.pnlValidation.Visible = false;
            this.picValidation.Image = null;

            string CaptionControlData = Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "GCValidationData", "Control identifier:");
            this.pnlValidation.BackColor = this.pnlListFunctions.BackColor; ;
            this.lblValidation.ForeColor = System.Drawing.Color.Black;
            this.lblValidation.Text = "";
            this.pnlValidation.Visible = true;
            if (result.Okay)
            {
                this.picValidation.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("IDI_INFO28a");
                this.lblValidation.Text = CaptionControlData + " " + Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "GCValidationOkay", "Data are okay");
            }
            else if (result.HasErrors)
            {
                this.picValidation.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("IDI_EXCLAMATION28");
                this.lblValidation.Text = CaptionControlData + " " + Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "GCValidationError", "Data are not okay");
            }
            else if (result.HasWarnings)
            {
                this.picValidation.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("IDI_WARNING28");
                this.lblValidation.Text = CaptionControlData + " " + Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", "GCValidationWarn", "IDI_WARNING28");
            }
        }
    }
}
