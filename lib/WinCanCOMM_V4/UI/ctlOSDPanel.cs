using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCanCOMM_V4.UI
{
    /// <summary>The OSD panel: buttons for the device's panel functions, handed to the program through PanelCallsApp.</summary>
    public class ctlOSDPanel : UserControl
    {
        public delegate string GetDBDataEvent(WinCanCOMM.MaskTypes type);
        public delegate WinCanCOMM.ReturnCodes PanelCallsAppEvent(WinCanCOMM.PanelFunctions type, object o1, object o2);

        /// <summary>Asks the program for the data of a mask to show on the OSD.</summary>
        public event GetDBDataEvent GetDBData;
        public event PanelCallsAppEvent PanelCallsApp;

        private readonly Label m_status = new Label { Dock = DockStyle.Top, Height = 20 };

        public ctlOSDPanel(WinCanCOMM server)
        {
            COMMServer = server;
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (WinCanCOMM.PanelFunctions f in new[] { WinCanCOMM.PanelFunctions.ForwardInclination, WinCanCOMM.PanelFunctions.BackwardInclination,
                WinCanCOMM.PanelFunctions.Stop, WinCanCOMM.PanelFunctions.ActionDistance, WinCanCOMM.PanelFunctions.Save, WinCanCOMM.PanelFunctions.Delete })
            {
                var fn = f;
                var b = new Button { Text = fn.ToString(), AutoSize = true };
                b.Click += (s, e) => ExecutePanelFunction(fn, null, null);
                flow.Controls.Add(b);
            }
            var mask = new Button { Text = "Project data", AutoSize = true };
            mask.Click += (s, e) => ShowMask(WinCanCOMM.MaskTypes.maskProject);
            flow.Controls.Add(mask);
            Controls.Add(flow);
            Controls.Add(m_status);
        }

        public WinCanCOMM COMMServer { get; set; }

        /// <summary>Runs a panel function: the program is told, and its answer is returned.</summary>
        public WinCanCOMM.ReturnCodes ExecutePanelFunction(WinCanCOMM.PanelFunctions type, object o1, object o2)
        {
            var ret = PanelCallsApp != null ? PanelCallsApp(type, o1, o2) : WinCanCOMM.ReturnCodes.NotSupported;
            m_status.Text = type + ": " + ret;
            return ret;
        }

        /// <summary>Fetches the mask data from the program and sends it to the OSD.</summary>
        private void ShowMask(WinCanCOMM.MaskTypes type)
        {
            var data = GetDBData?.Invoke(type) ?? string.Empty;
            COMMServer?.ExecuteFunction(WinCanCOMM.Functions.SetOSDMask, (int)type, 0, 0, data);
            m_status.Text = type + (data.Length > 0 ? " sent" : ": no data");
        }
    }
}
