/*
 * Shows a NotificationList, fills it through ShowList and feeds keys straight into its private
 * KeyDown handler, then checks the label, the clipboard and whether the form has been disposed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using Xunit;

namespace Tests.App
{
    // The notification history shows the last message, Ctrl+C copies them all, any other key closes it.
    public class NotificationListTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Calls the private handler by reflection with the dialog as sender, so no real key
        /// message or focus is needed.
        /// </summary>
        static void Key(NotificationList dlg, Keys keys) =>
            dlg.GetType().GetMethod("NotificationList_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
               .Invoke(dlg, new object[] { dlg, new KeyEventArgs(keys) });

        [Fact]
        public void ShowsLastCopiesAllAndClosesOnOtherKeys()
        {
            var dlg = new NotificationList();
            dlg.Show();
            dlg.ShowList(new[] { "first", "second" });
            Assert.Equal("second", Field<Label>(dlg, "lblItem").Text);
            Key(dlg, Keys.Control | Keys.C);
            // Every message is copied, not only the one shown, joined by Environment.NewLine.
            Assert.Equal("first" + Environment.NewLine + "second", Clipboard.GetText());
            // Down leaves the dialog open, while Escape disposes it.
            Key(dlg, Keys.Down);
            Assert.False(dlg.IsDisposed);
            Key(dlg, Keys.Escape);
            Assert.True(dlg.IsDisposed);
        }

        // An empty history shows no entry, and Ctrl+C on it copies nothing instead of throwing.
        [Fact]
        public void EmptyListShowsNothingAndCopiesNothing()
        {
            // Seeds the clipboard so that any copy from the empty list would show up as a change.
            Clipboard.SetText("kept");
            using (var dlg = new NotificationList())
            {
                dlg.Show();
                dlg.ShowList(new string[0]);
                Assert.Equal("", Field<Label>(dlg, "lblItem").Text);
                Key(dlg, Keys.Control | Keys.C);
                Assert.Equal("kept", Clipboard.GetText());
            }
        }
    }
}
