/*
 * Opens the PhotoAssistant dialog for a picture by sending one tilde-separated packet built from
 * the current inspection. A single clsInterface lives in a static field: StartInterface creates
 * and subscribes it on first use, Send_ShowDialogMessage posts the packet, and a UB04 message back
 * clears the field so the next start builds a new one.
 */
using System;

using TORLATIX.PhotoAssistant;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Net;


namespace TORLATIX.App.WinCan.VX
{
    public class PhotoAssistantInteraction
    {
        private PhotoAssistantInteraction() { }

        /// <summary>
        /// PhotoAssistant clsInterface saved reference in singleton
        /// </summary>
        private static clsInterface m_Interface = null;

        #region Public methods to manage interface process
        public static void StartInterface(string picturePath)
        {
            // Only the first call, or the first after a UB04 reply, creates the interface; later
            // calls reuse it.
            if (m_Interface == null)
                Init(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "PhotoAssistant/TORLATIX.PhotoAssistant.exe"), TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.View, "USA");

            Send_ShowDialogMessage(picturePath);
        }

        public static void StopInterface()
        {
        }

        #endregion

        #region Interrface operating methods

        private static void Init(string applicationPath, bool viewer = false, string language = "USA")
        {
            m_Interface = new clsInterface();
            m_Interface.MsgFromPhotoAssistant += Interface_MsgFromPhotoAssistant;
        }
        
        private static void Send_ShowDialogMessage(string photoFile)
        {
            SECOBS section = (SECOBS)WCProject.CurrentProject.GetCurrentObject(typeof(SECOBS), false);
            SECINSP inspection = (SECINSP)WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false);
            // Without a current inspection nothing is sent; the SECOBS object is optional and only
            // supplies the bend.
            if (inspection == null)
                return;
            SECTION sec = inspection.SECTION;

            // Defaults used when data is missing: this camera text, pipe size 300 and bend 3.0; an
            // OBJ_Size1 of 250.7 is truncated to 250.
            String usrCamera = "Winkel PT 15 MR";
            int pipeSize = 300;

            if (sec.OBJ_Size1.HasValue)
                pipeSize = (int)sec.OBJ_Size1.Value;

            float bend = 3.0f;

            if (section != null)
            {
                if (section.OBS_BendClkH.HasValue)
                    bend = (float)section.OBS_BendClkH.Value;
            }

            int direction = -1; //two way inspection

            // A missing direction counts as Downstream and sends 1; any other stored direction
            // sends -1.
            if (!inspection.INS_InspectionDir.HasValue || inspection.INS_InspectionDir.Value == (short)InspectionDirection.Downstream)
                direction = 1; //one way inspection

            if (inspection.INS_Camera_REF.HasValue == true)
            {
                Equipment camera = WCProject.CurrentProject.UserDatabase.MetaDatabase.FindEquipmentByPK(inspection.INS_Camera_REF.Value);

                if (camera != null)
                    usrCamera = camera.Data.EQ_Display;
            }

            string lang = "USA";

            // DEU maps to GER, LTU to LTH, and every other language to USA.
            switch (TORLATIX.Core.Translation.CurrentLanguage)
            { 
                case "USA":
                    lang = "USA";
                    break;
                case "DEU":
                    lang = "GER";
                    break;
                case "LTU":
                    lang = "LTH";
                    break;
                default:
                    lang = "USA";
                    break;
            }
            
            string pkt = "";

            // Produces, for example, 2~GER~p.jpg~300~0~3~1~CAMERA_DEFINITION~cam~N; bend.ToString
            // uses the current culture, so 3.5 is written 3,5 under German.
            pkt = "2" + "~";
            pkt += lang + "~";
            pkt += photoFile + "~";
            pkt += pipeSize.ToString() + "~"; //pipe size...
            pkt += "0" /*startPoint*/ + "~";
            pkt += bend.ToString() + "~";
            pkt += direction.ToString() + "~";
            pkt += "CAMERA_DEFINITION~" + usrCamera + "~N";

            m_Interface.MsgFromWinCan("UA06", pkt);
        }

        private static void Interface_MsgFromPhotoAssistant(string msg, string parms)
        {
            switch (msg)
            {
                // Other messages are ignored.
                case "UB04":
                    m_Interface = null;
                    return;
            }

        }

        #endregion

        #region IDisposable Members

        public static void Dispose()
        {
        }

        #endregion
    }
}
