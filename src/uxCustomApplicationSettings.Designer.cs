namespace NASPowerManager
{
    partial class uxCustomApplicationSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lRequiredDrives = new System.Windows.Forms.Label();
            this.clbRequiredDrives = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(10, 10);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(38, 13);
            this.lName.TabIndex = 0;
            this.lName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(131, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 20);
            this.txtName.TabIndex = 1;
            // 
            // lRequiredDrives
            // 
            this.lRequiredDrives.AutoSize = true;
            this.lRequiredDrives.Location = new System.Drawing.Point(10, 37);
            this.lRequiredDrives.Name = "lRequiredDrives";
            this.lRequiredDrives.Size = new System.Drawing.Size(85, 13);
            this.lRequiredDrives.TabIndex = 2;
            this.lRequiredDrives.Text = "Required drives:";
            // 
            // clbRequiredDrives
            // 
            this.clbRequiredDrives.CheckOnClick = true;
            this.clbRequiredDrives.FormattingEnabled = true;
            this.clbRequiredDrives.Location = new System.Drawing.Point(131, 37);
            this.clbRequiredDrives.Name = "clbRequiredDrives";
            this.clbRequiredDrives.Size = new System.Drawing.Size(240, 184);
            this.clbRequiredDrives.TabIndex = 3;
            // 
            // uxCustomApplicationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbRequiredDrives);
            this.Controls.Add(this.lRequiredDrives);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lName);
            this.Name = "uxCustomApplicationSettings";
            this.Size = new System.Drawing.Size(443, 323);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lRequiredDrives;
        private System.Windows.Forms.CheckedListBox clbRequiredDrives;
    }
}
