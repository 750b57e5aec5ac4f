/*
 * Tests for small input dialogs. The static Get… helpers are driven by a Modal.When callback that
 * reads and fills fields and clicks buttons while the dialog is modal. The filter-name dialog is
 * shown modelessly, and its private OK handler is called directly.
 */
using System;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.DIALOGS;
using Xunit;

namespace Tests.Dialogs
{
    public class SmallDialogsTests
    {
        // DistanceDialog.GetDistance: prefilled with two decimals, OK returns the typed value.
        [Fact]
        public void GetDistanceReturnsTypedValueOnOk()
        {
            string shown = null;
            Modal.When<DistanceDialog>(d =>
            {
                // The text is read before it is overwritten, so shown holds the prefill: 2.5
                // formatted with "0.00".
                var txt = Modal.Field<TextBox>(d, "txtDistance");
                shown = txt.Text;
                txt.Text = "12.75";
                Modal.Field<Button>(d, "buttonOK1").PerformClick();
            });
            Assert.Equal(12.75m, DistanceDialog.GetDistance(2.5m));
            Assert.Equal((2.5m).ToString("0.00"), shown);
        }

        // TimeDialog.GetTime: OK gives HH:mm:ss of the editor, Clear gives "".
        [Fact]
        public void GetTimeOkAndClear()
        {
            // Pressing OK on an untouched editor returns the passed time as HH:mm:ss, giving
            // "14:05:09". Pressing Clear returns an empty string instead.
            Modal.When<TimeDialog>(d => Modal.Field<Button>(d, "buttonOK").PerformClick());
            Assert.Equal("14:05:09", TimeDialog.GetTime(new DateTime(2020, 1, 2, 14, 5, 9)));
            Modal.When<TimeDialog>(d => Modal.Field<Button>(d, "buttonClear").PerformClick());
            Assert.Equal("", TimeDialog.GetTime(new DateTime(2020, 1, 2, 14, 5, 9)));
        }

        // VXFilterDialogNewFilterName: a blank name keeps the dialog open, a new one closes it with OK.
        [Fact]
        public void NewFilterNameRejectsBlankAcceptsNew()
        {
            var dlg = new VXFilterDialogNewFilterName();
            dlg.Show();
            var txt = Modal.Field<Control>(dlg, "txName");
            // Two spaces count as blank: the dialog stays open and shows lblError.
            txt.Text = "  ";
            Modal.Call(dlg, "cmdOk_Click", dlg, EventArgs.Empty);
            Assert.False(dlg.IsDisposed);
            Assert.True(Modal.Field<Control>(dlg, "lblError").Visible);
            // The trailing space survives into FilterName, so only blank names are rejected and
            // the name is not trimmed.
            txt.Text = "My filter ";
            Modal.Call(dlg, "cmdOk_Click", dlg, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("My filter ", dlg.FilterName);
        }
    }
}
