// Stands in for the video client program (its window and its interaction channel): no video client runs beside
// this program, so observation moves reach no peer; distances come from the OSD device link or are typed in.
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCanCOMM_V4;

namespace TORLATIX
{
    public static class AVideoClientForm
    {
        /// <summary>True when a connected OSD device counts the distance by itself.</summary>
        public static bool OSDAutoDistance
        {
            get { var link = WinCanCOMM.Current; return link != null && link.GetDeviceConnectionStatusCombined(); }
        }

        /// <summary>The OSD's current distance when it has one, else the distance the user types (starting at current); null when cancelled.</summary>
        public static decimal? GetOSDDistanceOrEnterDistance(decimal? current)
        {
            if (OSDAutoDistance)
            {
                bool valid = false;
                double d = WinCanCOMM.Current.GetValue(WinCanCOMM.Values.Distance, ref valid);
                if (valid) return (decimal)d;
            }
            return EnterDistance(current);
        }

        private static decimal? EnterDistance(decimal? current)
        {
            using (var f = new Form
            {
                Text = Core.Translation.Txt("TORLATIX.AVideoClientForm", "EnterDistance.Title", "Distance"),
                FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(240, 110), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false,
            })
            {
                var label = new Label { Left = 10, Top = 10, Width = 220, Text = Core.Translation.Txt("TORLATIX.AVideoClientForm", "EnterDistance.Prompt", "Enter the distance [m]:") };
                var box = new NumericUpDown { Left = 10, Top = 35, Width = 220, DecimalPlaces = 2, Minimum = -100000, Maximum = 100000, Increment = 0.1m };
                if (current.HasValue) box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, current.Value));
                var ok = new Button { Text = Core.Translation.Txt("TORLATIX.AVideoClientForm", "OK", "OK"), DialogResult = DialogResult.OK, Left = 70, Top = 72 };
                var cancel = new Button { Text = Core.Translation.Txt("TORLATIX.AVideoClientForm", "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Left = 155, Top = 72 };
                f.Controls.AddRange(new Control[] { label, box, ok, cancel });
                f.AcceptButton = ok; f.CancelButton = cancel;
                f.Shown += (s, e) => { box.Select(0, box.Text.Length); box.Focus(); };
                if (f.ShowDialog() != DialogResult.OK) return null;
                // the typed text may not be committed yet when Enter closes the dialog
                return decimal.TryParse(box.Text, out var typed) ? Math.Round(typed, 2) : box.Value;
            }
        }
    }

    public static class AVideoInteraction
    {
        /// <summary>Tells the video client an observation moved to a new distance; without a video client nobody listens.</summary>
        public static void MoveObservation(Guid observation, decimal distance, object record) { }
    }
}
