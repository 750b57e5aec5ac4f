/*
 * Handles a request for media on an inspection record, either capturing or importing new media or
 * opening the media already stored. The caller's value, the forceNew flag and the license mode
 * decide which path runs. The photo, pipe-photo, video and scanner properties take the capture
 * path, which saves the new file through the project, clears cached values and redraws. An
 * imported file is then shown by calling the method again with "...". The viewing path fetches the
 * stored file and passes photos to the viewer together with GetInspectionPhotoList's ordered list
 * of the inspection's photos. Every top-level control of the parent form stays disabled under a
 * wait cursor until the request finishes or is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.WinFormsControls.UI;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        #region Private Methods
        /// <summary>
        /// Builds the set of photo files for one inspection, keyed by media row key, so the photo
        /// viewer can browse beyond the opened photo.
        /// </summary>
        private Dictionary<Guid, string> GetInspectionPhotoList(NODINSP insp, string baseFolder)
        {

            var photolist = new Dictionary<Guid, string>();

            // Picks media rows joined to the inspection's observations, keeping only rows with no
            // deletion value whose type starts with the photo prefix. Rows are ordered by
            // observation sort order, then by media type. The query is deferred and runs when the
            // loop enumerates it.
            var results = from mm in m_WCProject.UserDatabase.Entity.NODOBSMM
                          join obs in m_WCProject.UserDatabase.Entity.NODOBS on mm.OMM_Observation_FK equals obs.OBS_PK
                          where
                          obs.OBS_Inspection_FK == insp.INS_PK && mm.OMM_Deleted == null && mm.OMM_Type.StartsWith(MediaUtility.MEDIUM_PHOTO)
                          orderby obs.OBS_SortOrder, mm.OMM_Type
                          select mm;

            foreach (var r in results)
            {
                // Keys go in using the query order, and each file name is resolved under
                // baseFolder; for example, folder X with file a.jpg gives X\a.jpg.
                photolist.Add(r.OMM_PK, Path.Combine(baseFolder, r.OMM_FileName));
            }

            return photolist;
        }

        /// <summary>
        /// A value of "..." means show existing media, and null or false means capture new media.
        /// For the photo properties in live mode, true asks the user first. Any other value leaves
        /// takePicture false, so the viewing path runs unless forceNew is set.
        /// </summary>
        public void RequestMediaFile(EntityObject record, PropertyInfo property, object value, bool forceNew)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool isNewFile = false;

            // Every top-level control is disabled while media is handled, and is enabled again on
            // cancel and at the end.
            foreach (Control c in (ParentForm.Controls))
            {
                c.Enabled = false;
            }

            BaseObjects bo = m_WCProject.UserDatabase.Cast(record);
            string filename = "";
            bool takePicture = false;

            if (value != null && value.GetType().Equals(typeof (String)) && (string) value == "...")
            {
                takePicture = false;
            }
            else if ((value == null) || ((value != null) && value.GetType().Equals(typeof (bool))))
            {
                // Null or false requests a new capture, while true only leads to capture after the
                // confirmation below.
                if ((value == null) || ((bool)value == false))
                {
                    takePicture = true;
                }

                // In live video, true on a photo property asks whether to save the current frame.
                // Yes captures, and No or Cancel restores the form and returns with nothing
                // changed.
                if (value != null && (bool)value && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo
                    && (property.Name.ToUpper() == "NODINSP_PHOTO" || property.Name.ToUpper() == "NODINSP_JPGPIPE"))
                {
                    if (MessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.GridContainer", "MessageBox_YNC_TextAtMediaUseSaveShot", "&Do you want to save the current live video frame or the current playback frame to the inspection?"), TORLATIX.ValvaRia.Common.Application.Title,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) == System.Windows.Forms.DialogResult.Yes)
                    {
                        takePicture = true;
                    }
                    else
                    {
                        foreach (Control c in (ParentForm.Controls))
                        {
                            c.Enabled = true;
                        }
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                }
            }

            // Without the full license, capture and forceNew are turned off, so only the viewing
            // branch can run.
            if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Full)
            {
                takePicture = false;
                forceNew = false;
            }


            if (takePicture || forceNew)
            {
                // Property names are compared in upper case, so their casing on the record type
                // does not matter.
                switch (property.Name.ToUpper())
                {
                    case "NODINSP_PHOTO":
                        // Live and playback modes both take the frame through PhotoFromLiveVideo.
                        // Any other mode lets the user pick an external file, which is flagged as
                        // new.
                        if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo)
                        {
                            filename = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                        }
                        else if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo)
                        {
                            filename = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                        }
                        else
                        {
                            filename = SelectExternalMediaFile(property, "JPG");
                            isNewFile = true;
                        }
                        // An empty file name means nothing was captured or chosen, so nothing is
                        // saved.
                        if (!filename.Equals(""))
                        {
                            // After saving, the cached values are cleared and the grid redrawn so
                            // it shows the new photo.
                            m_WCProject.SaveNewPhoto(record, filename, "JPG");
                            ResetCachedValues();
                            Refresh();

                            if (isNewFile)
                            {
                                // For an imported file, the recursive call with "..." opens the
                                // saved media in the viewer; forceNew is false, so it cannot
                                // capture again.
                                RequestMediaFile(record, property, "...", false);
                            }
                        }

                        break;
                    case "NODINSP_JPGPIPE":
                        if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo)
                        {
                            filename = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                        }
                        else if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo)
                        {
                            filename = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                        }

                        else
                        {
                            // Same flow as the photo case, but saved with the pipe-photo type tag.
                            filename = SelectExternalMediaFile(property, "JPGPIPE");
                            isNewFile = true;
                        }
                        if (!filename.Equals(""))
                        {
                            m_WCProject.SaveNewPhoto(record, filename, "JPGPIPE");
                            ResetCachedValues();
                            Refresh();

                            if (isNewFile)
                            {
                                RequestMediaFile(record, property, "...", false);
                            }
                        }

                        break;
                    case "NODINSP_VIDEO":
                        // Video always comes from an external file, so isNewFile is always true
                        // here and the saved video is always reopened.
                        filename = SelectExternalMediaFile(property, "AVI");
                        isNewFile = true;

                        if (!filename.Equals(""))
                        {
                            m_WCProject.SaveNewVideo(record, filename);
                            ResetCachedValues();
                            Refresh();

                            if (isNewFile)
                            {
                                RequestMediaFile(record, property, "...", false);
                            }
                        }

                        break;
                    case "NODINSP_SCANNERSCAN":
                        // The scanner interface is hidden while a file is selected, and restarted
                        // only when a file was saved.
                        ScanExInteraction.HideScanEx();
                        filename = SelectExternalMediaFile(property, "SCANNER");
                        isNewFile = true;

                        if (!filename.Equals(""))
                        {
                            m_WCProject.SaveNewScan(record, filename);
                            ResetCachedValues();
                            Refresh();

                            if (isNewFile)
                            {
                                RequestMediaFile(record, property, "...", false);
                            }

                            ScanExInteraction.StartInterface();
                        }

                        break;
                    case "NODINSP_LASERSCAN":
                        // Laser scans only start their interface; nothing is saved through the
                        // project here.
                        LaserScanInteraction.StartInterface();
                        break;
                }
            }
            else
            {
                string folder="";
                switch (property.Name.ToUpper())
                {
                    case "NODINSP_PHOTO":
                        filename = GetMediaFile(record, property, "JPG");
                        // Only a name with a dot is shown. Its folder is the name without the last
                        // extension, so X\insp.jpg gives X\insp, and the inspection's photos are
                        // looked up inside that folder.
                        if ((filename.IndexOf(".") >= 0))
                        {
                            folder = filename.Substring(0, filename.LastIndexOf("."));
                            if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Full)
                            { 
                              if (!(filename.Equals("")))
                              {
                                Super.MainVideoContainer.PlayPhotofile(filename, GetInspectionPhotoList((NODINSP)record, folder));
                              }
                            }
                            else
                                Super.MainVideoContainer.PlayPhotofile(filename, GetInspectionPhotoList((NODINSP)record, folder));
                        }
                        break;
                    case "NODINSP_JPGPIPE":
                        filename = GetMediaFile(record, property, "JPGPIPE");
                        if ((filename.IndexOf(".") >= 0))
                        {
                            folder = filename.Substring(0, filename.LastIndexOf("."));
                            if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Full)
                            {
                                if (!(filename.Equals("")))
                                {
                                    Super.MainVideoContainer.PlayPhotofile(filename, GetInspectionPhotoList((NODINSP)record, folder));
                                }
                            }
                            else
                                Super.MainVideoContainer.PlayPhotofile(filename, GetInspectionPhotoList((NODINSP)record, folder));
                        }

                        break;
                    case "NODINSP_VIDEO":
                        filename = GetMediaFile(record, property, "AVI");
                        // Without the full license a video plays only when a file name was found;
                        // with it, PlayVideofile is called even for an empty name.
                        if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Full)
                        { 
                        if (!(filename.Equals("")))
                        {
                            Super.MainVideoContainer.PlayVideofile(filename);
                        }
                        }
                        else
                            Super.MainVideoContainer.PlayVideofile(filename);
                        break;
                    case "NODINSP_SCANNERSCAN":
                        // The scanner interface is started for viewing, and no file is looked up.
                        ScanExInteraction.StartInterface();
                        break;
                    case "NODINSP_LASERSCAN":
                        LaserScanInteraction.StartInterface();
                        break;
                }
            }

            // Controls are enabled again at the end; a recursive call re-enables them too, before
            // the outer call does.
            foreach (Control c in (ParentForm.Controls))
            {
                c.Enabled = true;
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}
