namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    partial class Search1
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelOpCodeEntry = new System.Windows.Forms.Panel();
            this.txtOpCode = new System.Windows.Forms.TextBox();
            this.panelShort = new System.Windows.Forms.Panel();
            this.gridContDefects = new System.Windows.Forms.DataGridView();
            this.panelList = new System.Windows.Forms.Panel();
            this.dataGridList = new System.Windows.Forms.DataGridView();
            this.panelOpCodeEntry.SuspendLayout();
            this.panelShort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContDefects)).BeginInit();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOpCodeEntry
            // 
            this.panelOpCodeEntry.Controls.Add(this.txtOpCode);
            this.panelOpCodeEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOpCodeEntry.Location = new System.Drawing.Point(0, 0);
            this.panelOpCodeEntry.Name = "panelOpCodeEntry";
            this.panelOpCodeEntry.Padding = new System.Windows.Forms.Padding(4);
            this.panelOpCodeEntry.Size = new System.Drawing.Size(217, 32);
            this.panelOpCodeEntry.TabIndex = 0;
            // 
            // txtOpCode
            // 
            this.txtOpCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOpCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOpCode.Font = new System.Drawing.Font(this.txtOpCode.Font.FontFamily, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpCode.Location = new System.Drawing.Point(4, 4);
            this.txtOpCode.Name = "txtOpCode";
            this.txtOpCode.Size = new System.Drawing.Size(209, 22);
            this.txtOpCode.TabIndex = 0;
            // 
            // panelShort
            // 
            this.panelShort.Controls.Add(this.gridContDefects);
            this.panelShort.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelShort.Location = new System.Drawing.Point(0, 32);
            this.panelShort.Name = "panelShort";
            this.panelShort.Padding = new System.Windows.Forms.Padding(4);
            this.panelShort.Size = new System.Drawing.Size(217, 64);
            this.panelShort.TabIndex = 1;
            // 
            // gridContDefects
            // 
            this.gridContDefects.AllowUserToAddRows = false;
            this.gridContDefects.AllowUserToDeleteRows = false;
            this.gridContDefects.AllowUserToResizeColumns = false;
            this.gridContDefects.AllowUserToResizeRows = false;
            this.gridContDefects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.gridContDefects.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridContDefects.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridContDefects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridContDefects.ColumnHeadersVisible = false;
            this.gridContDefects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContDefects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridContDefects.EnableHeadersVisualStyles = false;
            this.gridContDefects.Location = new System.Drawing.Point(4, 4);
            this.gridContDefects.MultiSelect = false;
            this.gridContDefects.Name = "gridContDefects";
            this.gridContDefects.ReadOnly = true;
            this.gridContDefects.RowHeadersVisible = false;
            this.gridContDefects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridContDefects.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gridContDefects.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(1);
            this.gridContDefects.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridContDefects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridContDefects.Size = new System.Drawing.Size(209, 56);
            this.gridContDefects.TabIndex = 0;
            this.gridContDefects.Visible = false;
            // 
            // panelList
            // 
            this.panelList.AutoSize = true;
            this.panelList.Controls.Add(this.dataGridList);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Location = new System.Drawing.Point(0, 96);
            this.panelList.Name = "panelList";
            this.panelList.Padding = new System.Windows.Forms.Padding(4);
            this.panelList.Size = new System.Drawing.Size(217, 315);
            this.panelList.TabIndex = 2;
            // 
            // dataGridList
            // 
            this.dataGridList.AllowUserToAddRows = false;
            this.dataGridList.AllowUserToDeleteRows = false;
            this.dataGridList.AllowUserToResizeColumns = false;
            this.dataGridList.AllowUserToResizeRows = false;
            this.dataGridList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.dataGridList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridList.ColumnHeadersVisible = false;
            this.dataGridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridList.EnableHeadersVisualStyles = false;
            this.dataGridList.Location = new System.Drawing.Point(4, 4);
            this.dataGridList.MultiSelect = false;
            this.dataGridList.Name = "dataGridList";
            this.dataGridList.ReadOnly = true;
            this.dataGridList.RowHeadersVisible = false;
            this.dataGridList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridList.RowTemplate.Height = 24;
            this.dataGridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridList.Size = new System.Drawing.Size(209, 307);
            this.dataGridList.TabIndex = 0;
            // 
            // Search1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelShort);
            this.Controls.Add(this.panelOpCodeEntry);
            this.Name = "Search1";
            this.Size = new System.Drawing.Size(217, 411);
            this.panelOpCodeEntry.ResumeLayout(false);
            this.panelOpCodeEntry.PerformLayout();
            this.panelShort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContDefects)).EndInit();
            this.panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelOpCodeEntry;
        private System.Windows.Forms.TextBox txtOpCode;
        private System.Windows.Forms.Panel panelShort;
        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.DataGridView dataGridList;
        private System.Windows.Forms.DataGridView gridContDefects;
    }
}
