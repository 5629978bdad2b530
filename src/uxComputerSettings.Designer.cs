namespace NASPowerManager
{
    partial class uxComputerSettings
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
            this.lMacAddress = new System.Windows.Forms.Label();
            this.txtMacAddress = new System.Windows.Forms.TextBox();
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
            this.txtName.Location = new System.Drawing.Point(135, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 20);
            this.txtName.TabIndex = 1;
            // 
            // lMacAddress
            // 
            this.lMacAddress.AutoSize = true;
            this.lMacAddress.Location = new System.Drawing.Point(10, 37);
            this.lMacAddress.Name = "lMacAddress";
            this.lMacAddress.Size = new System.Drawing.Size(74, 13);
            this.lMacAddress.TabIndex = 2;
            this.lMacAddress.Text = "MAC Address:";
            // 
            // txtMacAddress
            // 
            this.txtMacAddress.Location = new System.Drawing.Point(135, 34);
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.Size = new System.Drawing.Size(240, 20);
            this.txtMacAddress.TabIndex = 3;
            // 
            // uxComputerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMacAddress);
            this.Controls.Add(this.lMacAddress);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lName);
            this.Name = "uxComputerSettings";
            this.Size = new System.Drawing.Size(447, 475);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lMacAddress;
        private System.Windows.Forms.TextBox txtMacAddress;
    }
}
