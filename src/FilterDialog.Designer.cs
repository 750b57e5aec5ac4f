namespace TORLATIX.App.WinCan.VX
{
    partial class FilterDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(748, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(544, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(646, 4);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // FilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 418);
            this.Name = "FilterDialog";
            this.Text = "FilterDialog";
            this.Title = "Filter Conditions";
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
