using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TORLATIX.App.WinCan.VX
{
    partial class NotificationList
    {
        private IContainer components;

        private TORLATIX.Core.UI.ButtonOK cmdOK;

        private ListBox lstNotifications;

        private Label lblItem;

        private TORLATIX.Core.UI.ButtonCopy cmdCopyClipboard;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TORLATIX.App.WinCan.VX.NotificationList));
            this.cmdOK = new TORLATIX.Core.UI.ButtonOK();
            this.lstNotifications = new ListBox();
            this.lblItem = new Label();
            this.cmdCopyClipboard = new TORLATIX.Core.UI.ButtonCopy();
            this.SuspendLayout();
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Image = (Image)(resources.GetObject("cmdOK.Image"));
            this.cmdOK.Location = new Point(968, 464);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(72, 56);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.lstNotifications.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstNotifications.FormattingEnabled = true;
            this.lstNotifications.ItemHeight = 18;
            this.lstNotifications.Location = new Point(16, 16);
            this.lstNotifications.Name = "lstNotifications";
            this.lstNotifications.Size = new Size(1024, 436);
            this.lstNotifications.TabIndex = 1;
            this.lblItem.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblItem.Location = new Point(16, 464);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new Size(872, 56);
            this.lblItem.TabIndex = 2;
            this.cmdCopyClipboard.Image = (Image)(resources.GetObject("cmdCopyClipboard.Image"));
            this.cmdCopyClipboard.Location = new Point(892, 464);
            this.cmdCopyClipboard.Name = "cmdCopyClipboard";
            this.cmdCopyClipboard.Size = new Size(72, 56);
            this.cmdCopyClipboard.TabIndex = 3;
            this.cmdCopyClipboard.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCopyClipboard.UseVisualStyleBackColor = true;
            this.cmdCopyClipboard.Click += new System.EventHandler(this.cmdCopyClipboard_Click);
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new Size(1055, 529);
            this.Controls.Add(this.cmdCopyClipboard);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.lstNotifications);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NotificationList";
            this.ResumeLayout(false);
        }
    }
}
