/*
 * Lays out a simple dialog on a form the caller creates: a text label at the top, OK and an
 * optional Cancel at the bottom, and an optional list filling the space between. It returns the
 * label so the caller can change its text later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCan.APPS
{
    /// <summary>A plain window for the modules: a text, an optional list, OK and Cancel.</summary>
    internal static class ModuleForm
    {
        internal static Label Build(Form form, string title, string text, ListBox list = null, bool cancel = true)
        {
            form.Text = title;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            // Taller when a list needs room.
            form.ClientSize = new Size(520, list == null ? 180 : 420);
            var label = new Label { Text = text, Dock = DockStyle.Top, Height = 70, Padding = new Padding(10), AutoEllipsis = true };
            // Right-to-left flow puts OK at the right edge, with Cancel to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(5) };
            // The DialogResult closes a form shown with ShowDialog and returns OK, and
            // AcceptButton lets Enter press it.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(ok);
            form.AcceptButton = ok;
            if (cancel)
            {
                var c = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(c);
                // Esc presses Cancel.
                form.CancelButton = c;
            }
            if (list != null)
            {
                list.Dock = DockStyle.Fill;
                // Added before the label and buttons, so docking gives them their edges first and
                // the list fills what remains.
                form.Controls.Add(list);
            }
            form.Controls.Add(label);
            form.Controls.Add(buttons);
            return label;
        }
    }
}
