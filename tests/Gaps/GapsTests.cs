/*
 * Tests for distance entry on the video client form, and for the licence expiry of a feature.
 * GetOSDDistanceOrEnterDistance takes the distance from a connected communication link when there
 * is one, and otherwise shows a modal dialog. EnterDistanceTests answers that dialog from a timer,
 * because the call blocks until the dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX;
using TORLATIX.WinCanCOMM_V4;
using Xunit;

namespace Tests.Gaps
{
    public class OsdDistanceTests
    {
        [Fact]
        public void ConnectedOsdGivesItsDistanceAndAShutDownLinkGivesNoAutoDistance()
        {
            var link = new WinCanCOMM();
            link.Init();
            try
            {
                // Setting dDistanceSet on an initialised link turns OSDAutoDistance on. The
                // fallback of 3 is then ignored and 12.5 is returned.
                link.SetValue(WinCanCOMM.Values.dDistanceSet, 12.5);
                Assert.True(AVideoClientForm.OSDAutoDistance);
                Assert.Equal(12.5m, AVideoClientForm.GetOSDDistanceOrEnterDistance(3m));
            }
            finally { link.Shutdown(); }
            // Shutdown in the finally block turns automatic distance off again, which is the state
            // the dialog tests below rely on.
            Assert.False(AVideoClientForm.OSDAutoDistance);
        }
    }

    /// <summary>
    /// Placed in the "WinForms" collection, so xUnit does not run it in parallel with the other
    /// tests in that collection. This matters because the dialog is found as any open modal form.
    /// </summary>
    [Collection("WinForms")]
    public class EnterDistanceTests
    {
        /// <summary>Answers the distance dialog once it is shown: types the text, then presses the button.</summary>
        private static decimal? Answer(string text, bool ok)
        {
            // A Windows Forms timer ticks on the UI thread through the message loop that the modal
            // dialog keeps running. Every 50 ms it looks for a modal form; once it finds one, it
            // stops itself, types into the single NumericUpDown, and clicks OK or Cancel.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dlg == null) return;
                timer.Stop();
                dlg.Controls.OfType<NumericUpDown>().Single().Text = text;
                (ok ? dlg.AcceptButton : dlg.CancelButton).PerformClick();
            };
            timer.Start();
            try { return AVideoClientForm.GetOSDDistanceOrEnterDistance(2.5m); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void WithoutOsdTheTypedDistanceIsTakenAndCancelGivesNone()
        {
            Assert.False(AVideoClientForm.OSDAutoDistance);
            // The text comes from ToString, so its decimal separator matches the current culture.
            // Cancel yields null, not the default of 2.5.
            Assert.Equal(7.25m, Answer(7.25m.ToString(), true));
            Assert.Null(Answer("9", false));
        }
    }

    public class FeatureTests
    {
        [Fact]
        public void FeatureIsUsableUntilItsLicenceExpires()
        {
            // A new feature is usable. An expiry date of yesterday makes it unusable, but today's
            // date still counts, so the expiry day itself is included.
            var f = new TORLATIX.Net.Net.Feature();
            Assert.True(f.Usable);
            f.LicenseInfo.ExpDate = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            Assert.False(f.Usable);
            f.LicenseInfo.ExpDate = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.True(f.Usable);
        }
    }
}
