namespace NASPowerManager
{
    partial class frmConfiguration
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguration));
            this.tvConfiguration = new System.Windows.Forms.TreeView();
            this.computerTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddSharedNetworkFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveSharedNetworkFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddMappedNetworkDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveMappedNetworkDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.pComputer = new System.Windows.Forms.Panel();
            this.computerSettings = new NASPowerManager.uxComputerSettings();
            this.pMappedNetworkDrive = new System.Windows.Forms.Panel();
            this.chkRequired = new System.Windows.Forms.CheckBox();
            this.lNetworkSharedFolder = new System.Windows.Forms.Label();
            this.cbNetworkSharedFolder = new System.Windows.Forms.ComboBox();
            this.cbDriveLetter = new System.Windows.Forms.ComboBox();
            this.lDriveLetter = new System.Windows.Forms.Label();
            this.pSharedNetworkFolder = new System.Windows.Forms.Panel();
            this.sharedNetworkFolder = new NASPowerManager.uxSharedDrive();
            this.pbSaveConfiguration = new System.Windows.Forms.Button();
            this.pApplications = new System.Windows.Forms.Panel();
            this.customApplicationSettings = new NASPowerManager.uxCustomApplicationSettings();
            this.chkRunAtStartup = new System.Windows.Forms.CheckBox();
            this.computerTreeMenu.SuspendLayout();
            this.pComputer.SuspendLayout();
            this.pMappedNetworkDrive.SuspendLayout();
            this.pSharedNetworkFolder.SuspendLayout();
            this.pApplications.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvConfiguration
            // 
            this.tvConfiguration.ContextMenuStrip = this.computerTreeMenu;
            this.tvConfiguration.Location = new System.Drawing.Point(12, 12);
            this.tvConfiguration.Name = "tvConfiguration";
            this.tvConfiguration.Size = new System.Drawing.Size(311, 498);
            this.tvConfiguration.TabIndex = 0;
            this.tvConfiguration.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvConfiguration_AfterSelect);
            this.tvConfiguration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvConfiguration_MouseDown);
            // 
            // computerTreeMenu
            // 
            this.computerTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddComputer,
            this.tsmiRemoveComputer,
            this.toolStripSeparator1,
            this.tsmiAddSharedNetworkFolder,
            this.tsmiRemoveSharedNetworkFolder,
            this.toolStripSeparator2,
            this.tsmiAddMappedNetworkDrive,
            this.tsmiRemoveMappedNetworkDrive,
            this.toolStripSeparator3,
            this.tsmiAddApplication,
            this.tsmiRemoveApplication});
            this.computerTreeMenu.Name = "computerTreeMenu";
            this.computerTreeMenu.Size = new System.Drawing.Size(227, 198);
            // 
            // tsmiAddComputer
            // 
            this.tsmiAddComputer.Name = "tsmiAddComputer";
            this.tsmiAddComputer.Size = new System.Drawing.Size(226, 22);
            this.tsmiAddComputer.Text = "Add computer";
            this.tsmiAddComputer.Click += new System.EventHandler(this.tsmiAddComputer_Click);
            // 
            // tsmiRemoveComputer
            // 
            this.tsmiRemoveComputer.Name = "tsmiRemoveComputer";
            this.tsmiRemoveComputer.Size = new System.Drawing.Size(226, 22);
            this.tsmiRemoveComputer.Text = "Remove computer";
            this.tsmiRemoveComputer.Click += new System.EventHandler(this.tsmiRemoveComputer_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // tsmiAddSharedNetworkFolder
            // 
            this.tsmiAddSharedNetworkFolder.Name = "tsmiAddSharedNetworkFolder";
            this.tsmiAddSharedNetworkFolder.Size = new System.Drawing.Size(226, 22);
            this.tsmiAddSharedNetworkFolder.Text = "Add Shared Network Folder";
            this.tsmiAddSharedNetworkFolder.Click += new System.EventHandler(this.tsmiAddSharedNetworkFolder_Click);
            // 
            // tsmiRemoveSharedNetworkFolder
            // 
            this.tsmiRemoveSharedNetworkFolder.Name = "tsmiRemoveSharedNetworkFolder";
            this.tsmiRemoveSharedNetworkFolder.Size = new System.Drawing.Size(226, 22);
            this.tsmiRemoveSharedNetworkFolder.Text = "Remove Shared Network Folder";
            this.tsmiRemoveSharedNetworkFolder.Click += new System.EventHandler(this.tsmiRemoveSharedNetworkFolder_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(223, 6);
            // 
            // tsmiAddMappedNetworkDrive
            // 
            this.tsmiAddMappedNetworkDrive.Name = "tsmiAddMappedNetworkDrive";
            this.tsmiAddMappedNetworkDrive.Size = new System.Drawing.Size(226, 22);
            this.tsmiAddMappedNetworkDrive.Text = "Add Mapped Network Drive";
            this.tsmiAddMappedNetworkDrive.Click += new System.EventHandler(this.tsmiAddMappedNetworkDrive_Click);
            // 
            // tsmiRemoveMappedNetworkDrive
            // 
            this.tsmiRemoveMappedNetworkDrive.Name = "tsmiRemoveMappedNetworkDrive";
            this.tsmiRemoveMappedNetworkDrive.Size = new System.Drawing.Size(226, 22);
            this.tsmiRemoveMappedNetworkDrive.Text = "Remove Mapped Network Drive";
            this.tsmiRemoveMappedNetworkDrive.Click += new System.EventHandler(this.tsmiRemoveMappedNetworkDrive_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(223, 6);
            // 
            // tsmiAddApplication
            // 
            this.tsmiAddApplication.Name = "tsmiAddApplication";
            this.tsmiAddApplication.Size = new System.Drawing.Size(226, 22);
            this.tsmiAddApplication.Text = "Add Application";
            this.tsmiAddApplication.Click += new System.EventHandler(this.tsmiAddApplication_Click);
            // 
            // tsmiRemoveApplication
            // 
            this.tsmiRemoveApplication.Name = "tsmiRemoveApplication";
            this.tsmiRemoveApplication.Size = new System.Drawing.Size(226, 22);
            this.tsmiRemoveApplication.Text = "Remove Application";
            this.tsmiRemoveApplication.Click += new System.EventHandler(this.tsmiRemoveApplication_Click);
            // 
            // pComputer
            // 
            this.pComputer.Controls.Add(this.computerSettings);
            this.pComputer.Location = new System.Drawing.Point(737, 442);
            this.pComputer.Name = "pComputer";
            this.pComputer.Size = new System.Drawing.Size(450, 542);
            this.pComputer.TabIndex = 1;
            this.pComputer.Leave += new System.EventHandler(this.pComputer_Leave);
            // 
            // computerSettings
            // 
            this.computerSettings.Location = new System.Drawing.Point(3, 3);
            this.computerSettings.Name = "computerSettings";
            this.computerSettings.Size = new System.Drawing.Size(447, 475);
            this.computerSettings.TabIndex = 0;
            this.computerSettings.Load += new System.EventHandler(this.computerSettings_Load);
            // 
            // pMappedNetworkDrive
            // 
            this.pMappedNetworkDrive.Controls.Add(this.chkRequired);
            this.pMappedNetworkDrive.Controls.Add(this.lNetworkSharedFolder);
            this.pMappedNetworkDrive.Controls.Add(this.cbNetworkSharedFolder);
            this.pMappedNetworkDrive.Controls.Add(this.cbDriveLetter);
            this.pMappedNetworkDrive.Controls.Add(this.lDriveLetter);
            this.pMappedNetworkDrive.Location = new System.Drawing.Point(344, 280);
            this.pMappedNetworkDrive.Name = "pMappedNetworkDrive";
            this.pMappedNetworkDrive.Size = new System.Drawing.Size(450, 254);
            this.pMappedNetworkDrive.TabIndex = 2;
            this.pMappedNetworkDrive.Leave += new System.EventHandler(this.pMappedNetworkDrive_Leave);
            // 
            // chkRequired
            // 
            this.chkRequired.AutoSize = true;
            this.chkRequired.Checked = true;
            this.chkRequired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRequired.Location = new System.Drawing.Point(13, 64);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Size = new System.Drawing.Size(69, 17);
            this.chkRequired.TabIndex = 9;
            this.chkRequired.Text = "Required";
            this.chkRequired.UseVisualStyleBackColor = true;
            // 
            // lNetworkSharedFolder
            // 
            this.lNetworkSharedFolder.AutoSize = true;
            this.lNetworkSharedFolder.Location = new System.Drawing.Point(10, 37);
            this.lNetworkSharedFolder.Name = "lNetworkSharedFolder";
            this.lNetworkSharedFolder.Size = new System.Drawing.Size(119, 13);
            this.lNetworkSharedFolder.TabIndex = 8;
            this.lNetworkSharedFolder.Text = "Network Shared Folder:";
            // 
            // cbNetworkSharedFolder
            // 
            this.cbNetworkSharedFolder.FormattingEnabled = true;
            this.cbNetworkSharedFolder.Location = new System.Drawing.Point(135, 34);
            this.cbNetworkSharedFolder.Name = "cbNetworkSharedFolder";
            this.cbNetworkSharedFolder.Size = new System.Drawing.Size(240, 21);
            this.cbNetworkSharedFolder.TabIndex = 7;
            // 
            // cbDriveLetter
            // 
            this.cbDriveLetter.FormattingEnabled = true;
            this.cbDriveLetter.Location = new System.Drawing.Point(135, 7);
            this.cbDriveLetter.Name = "cbDriveLetter";
            this.cbDriveLetter.Size = new System.Drawing.Size(53, 21);
            this.cbDriveLetter.TabIndex = 2;
            // 
            // lDriveLetter
            // 
            this.lDriveLetter.AutoSize = true;
            this.lDriveLetter.Location = new System.Drawing.Point(10, 10);
            this.lDriveLetter.Name = "lDriveLetter";
            this.lDriveLetter.Size = new System.Drawing.Size(37, 13);
            this.lDriveLetter.TabIndex = 1;
            this.lDriveLetter.Text = "Letter:";
            // 
            // pSharedNetworkFolder
            // 
            this.pSharedNetworkFolder.Controls.Add(this.sharedNetworkFolder);
            this.pSharedNetworkFolder.Location = new System.Drawing.Point(334, 12);
            this.pSharedNetworkFolder.Name = "pSharedNetworkFolder";
            this.pSharedNetworkFolder.Size = new System.Drawing.Size(450, 236);
            this.pSharedNetworkFolder.TabIndex = 3;
            this.pSharedNetworkFolder.Leave += new System.EventHandler(this.pSharedNetworkFolder_Leave);
            // 
            // sharedNetworkFolder
            // 
            this.sharedNetworkFolder.Location = new System.Drawing.Point(3, 3);
            this.sharedNetworkFolder.Name = "sharedNetworkFolder";
            this.sharedNetworkFolder.Size = new System.Drawing.Size(372, 149);
            this.sharedNetworkFolder.TabIndex = 0;
            // 
            // pbSaveConfiguration
            // 
            this.pbSaveConfiguration.Location = new System.Drawing.Point(12, 516);
            this.pbSaveConfiguration.Name = "pbSaveConfiguration";
            this.pbSaveConfiguration.Size = new System.Drawing.Size(213, 38);
            this.pbSaveConfiguration.TabIndex = 5;
            this.pbSaveConfiguration.Text = "Save";
            this.pbSaveConfiguration.UseVisualStyleBackColor = true;
            this.pbSaveConfiguration.Click += new System.EventHandler(this.pbSaveConfiguration_Click);
            // 
            // pApplications
            // 
            this.pApplications.Controls.Add(this.customApplicationSettings);
            this.pApplications.Location = new System.Drawing.Point(330, 527);
            this.pApplications.Name = "pApplications";
            this.pApplications.Size = new System.Drawing.Size(450, 374);
            this.pApplications.TabIndex = 6;
            this.pApplications.Leave += new System.EventHandler(this.pApplications_Leave);
            // 
            // customApplicationSettings
            // 
            this.customApplicationSettings.Location = new System.Drawing.Point(4, 4);
            this.customApplicationSettings.Name = "customApplicationSettings";
            this.customApplicationSettings.Size = new System.Drawing.Size(443, 323);
            this.customApplicationSettings.TabIndex = 6;
            // 
            // chkRunAtStartup
            // 
            this.chkRunAtStartup.AutoSize = true;
            this.chkRunAtStartup.Location = new System.Drawing.Point(231, 517);
            this.chkRunAtStartup.Name = "chkRunAtStartup";
            this.chkRunAtStartup.Size = new System.Drawing.Size(93, 17);
            this.chkRunAtStartup.TabIndex = 7;
            this.chkRunAtStartup.Text = "Run at startup";
            this.chkRunAtStartup.UseVisualStyleBackColor = true;
            this.chkRunAtStartup.CheckedChanged += new System.EventHandler(this.chkRunAtStartup_CheckedChanged);
            // 
            // frmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.pbSaveConfiguration);
            this.Controls.Add(this.chkRunAtStartup);
            this.Controls.Add(this.tvConfiguration);
            this.Controls.Add(this.pComputer);
            this.Controls.Add(this.pSharedNetworkFolder);
            this.Controls.Add(this.pApplications);
            this.Controls.Add(this.pMappedNetworkDrive);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.Configuration_Load);
            this.computerTreeMenu.ResumeLayout(false);
            this.pComputer.ResumeLayout(false);
            this.pMappedNetworkDrive.ResumeLayout(false);
            this.pMappedNetworkDrive.PerformLayout();
            this.pSharedNetworkFolder.ResumeLayout(false);
            this.pApplications.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvConfiguration;
        private System.Windows.Forms.Panel pComputer;
        private System.Windows.Forms.Panel pMappedNetworkDrive;
        private System.Windows.Forms.ComboBox cbDriveLetter;
        private System.Windows.Forms.Label lDriveLetter;
        private System.Windows.Forms.Panel pSharedNetworkFolder;
        private uxSharedDrive sharedNetworkFolder;
        private System.Windows.Forms.ContextMenuStrip computerTreeMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddComputer;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveComputer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddSharedNetworkFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveSharedNetworkFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveMappedNetworkDrive;
        public uxComputerSettings computerSettings;
        private System.Windows.Forms.Button pbSaveConfiguration;
        private System.Windows.Forms.Panel pApplications;
        private uxCustomApplicationSettings customApplicationSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ComboBox cbNetworkSharedFolder;
        private System.Windows.Forms.Label lNetworkSharedFolder;
        private System.Windows.Forms.CheckBox chkRequired;
        public System.Windows.Forms.ToolStripMenuItem tsmiAddMappedNetworkDrive;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddApplication;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveApplication;
        private System.Windows.Forms.CheckBox chkRunAtStartup;
    }
}
