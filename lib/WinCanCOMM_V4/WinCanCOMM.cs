// Stands in for the link to the OSD (video text overlay) and camera-control device: a stand-in device that is
// always there once started, with every feature the program asks it for; it keeps the values, masks and texts it is
// sent, and what its overlay objects are sent, and hands the values back.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Tech.Multimedia;

namespace TORLATIX.WinCanCOMM_V4
{
    public enum VideoCodeKlartxtType { OSDBarAnnoText = 0, OSDBarCodeText = 1 }

    public class WinCanCOMM
    {
        public enum ReturnCodes { Ok = 0, Success = 0, Error = 1, NotInitialized = 2, NotSupported = 3 }

        public enum Functions
        {
            SetOSDMask, SetDistanceUnit, OSDMouseObject, GraObjMouseWheel, GraObjMouseMove, ChangeCodeKlartext, cmdCDLCOMM,
            WK_OSD_WriteText, UpdateProjectbar, SendSQLStatement, OSD_Control, ActivateNewMaskeAddLan, VKSASquishMeasurementPossible,
        }

        public enum Values { Distance = 0, dDistanceSet = 1, CurrentVideoDuration = 2, Inclination = 3, ExCut = 4 }

        public enum MaskTypes
        {
            maskProject, maskSectionData, ProjBar, ObjBar, KopfDaten, Leitung, Strecke, Inspektion, Erweitert, GeneralData,
            SECTION, SECINSP, SECOBS, NODE1, NODE2, NODOBS, Observation, ObservationEntry, ObservationMask, SectionMask,
            InspectionMask, NodeActionMask, SewerConditionMask, VdsMask, Strassenschaden, TarpProjektNr, VerzweigungNummern,
            MaintenanceRequested, MaintenancePerformed, MaintenanceDone, AzimuthAndInclination, AutoPrevAttributes, AutoGPS, Agreement,
        }

        public enum OSDObjects
        {
            none = 0, TellerHandmeter, Hand, Keule, Sonderrohr, CounterTooltip, CounterTooltip_ZOOM, CounterSchedule, CounterSchedule_ZOOM,
        }

        public enum PanelFunctions
        {
            Stop, ForwardInclination, BackwardInclination, ActionDistance, NotificationConnected, NotificationLightsOff, Save, Delete,
        }

        public enum EventTypes { SetOSDMouseObject, VKSASquishMeasurementInProgress, VKSASquishMeasurementSummary, VKSASquishMeasurementAborded }

        public enum OSDControlID { InspectionAndObservationChanged = 1 }

        public delegate void SomethingHappenedEvent(EventTypes evt, int value);
        public event SomethingHappenedEvent SomethingHappened;

        private readonly Dictionary<int, double> m_values = new Dictionary<int, double>();
        private readonly Dictionary<int, string> m_texts = new Dictionary<int, string>();
        private readonly Dictionary<int, object[]> m_objects = new Dictionary<int, object[]>();

        public bool EnableAllDevices { get; set; }
        public clsVCR vcr { get; set; }
        public bool IsInitialized { get; private set; }
        public int DistanceUnit { get; private set; }
        public OSDObjects MouseObject { get; private set; }

        /// <summary>The link started last (Init) and not shut down since; null when none runs.</summary>
        public static WinCanCOMM Current { get; private set; }

        public ReturnCodes Init()
        {
            IsInitialized = true;
            Current = this;
            return ReturnCodes.Success;
        }

        public void Shutdown() { IsInitialized = false; if (Current == this) Current = null; }

        public bool GetDeviceConnectionStatusCombined() => IsInitialized;

        public ReturnCodes SetValue(Values value, double data)
        {
            if (!IsInitialized) return ReturnCodes.NotInitialized;
            m_values[(int)value] = data;
            // A distance set on the device becomes its current distance.
            if (value == Values.dDistanceSet) m_values[(int)Values.Distance] = data;
            return ReturnCodes.Ok;
        }

        /// <summary>The last value the device has for this; valid is false when it has none. Its inclinometer reads
        /// a level pipe (0) and its cable length (ExCut) is the distance counter unless set.</summary>
        public double GetValue(Values value, ref bool valid)
        {
            double d = 0.0;
            if (value == Values.ExCut && !m_values.ContainsKey((int)value)) value = Values.Distance;
            valid = IsInitialized && (m_values.TryGetValue((int)value, out d) || value == Values.Inclination);
            return valid ? d : 0.0;
        }

        public ReturnCodes ExecuteFunction(Functions function, int p1 = 0, int p2 = 0, int p3 = 0, object data = null)
        {
            if (!IsInitialized) return ReturnCodes.NotInitialized;
            switch (function)
            {
                case Functions.SetDistanceUnit: DistanceUnit = p1; break;
                case Functions.OSDMouseObject:
                    MouseObject = (OSDObjects)p1;
                    SomethingHappened?.Invoke(EventTypes.SetOSDMouseObject, p1);
                    break;
            }
            if (data != null) m_texts[((int)function << 16) | p1] = data.ToString();
            return ReturnCodes.Ok;
        }

        public ReturnCodes GraObjExecuteFunction(Functions function, OSDObjects mouseObject, object p1, object p2)
        {
            if (!IsInitialized) return ReturnCodes.NotInitialized;
            m_objects[((int)function << 16) | (int)mouseObject] = new[] { p1, p2 };
            return ReturnCodes.Ok;
        }

        /// <summary>Not 0 when the device can do the feature: the connected stand-in can do each one asked.</summary>
        public int QueryFeature(Functions function, int parameter) => IsInitialized ? 1 : 0;

        /// <summary>Asks for the distance to set on the device's counter.</summary>
        public void SetDistanceDlg(IWin32Window owner, Values value)
        {
            using (var f = new Form { Text = "Distance", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(220, 80), MinimizeBox = false, MaximizeBox = false })
            {
                bool valid = false;
                var box = new NumericUpDown { Left = 10, Top = 10, Width = 200, DecimalPlaces = 2, Minimum = -100000, Maximum = 100000, Value = (decimal)GetValue(Values.Distance, ref valid) };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 130, Top = 45 };
                f.Controls.Add(box); f.Controls.Add(ok); f.AcceptButton = ok;
                if (f.ShowDialog(owner) == DialogResult.OK) SetValue(Values.dDistanceSet, (double)box.Value);
            }
        }

        private void Info(IWin32Window owner, string what)
        {
            MessageBox.Show(owner, what + "\r\n" + (IsInitialized ? "OSD device: stand-in device connected." : "OSD device: not started."), "OSD device");
        }

        public void SettingsDlg(IWin32Window owner) { Info(owner, "OSD settings"); }
        public void DeviceSelectionDlg(IWin32Window owner) { Info(owner, "OSD device selection"); }
        public void DeviceConfigDlg(IWin32Window owner) { Info(owner, "OSD device configuration"); }
        public void DeviceConfigDlgEx(IWin32Window owner) { Info(owner, "OSD device options"); }

        /// <summary>The objects panel: the overlay object picked becomes the mouse object, as OSDMouseObject makes it.</summary>
        public void ObjectsControlPanelDlg(IWin32Window owner)
        {
            using (var f = new Form { Text = "OSD objects", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(220, 200), MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListBox { Left = 10, Top = 10, Width = 200, Height = 145 };
                foreach (OSDObjects o in Enum.GetValues(typeof(OSDObjects))) list.Items.Add(o);
                list.SelectedItem = MouseObject;
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 130, Top = 165 };
                f.Controls.Add(list); f.Controls.Add(ok); f.AcceptButton = ok;
                if (f.ShowDialog(owner) == DialogResult.OK) ExecuteFunction(Functions.OSDMouseObject, (int)list.SelectedItem);
            }
        }
    }
}
