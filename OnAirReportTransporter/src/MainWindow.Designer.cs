namespace OnAirReportTransporter
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Panel pannel;
        private System.Windows.Forms.DataGridView scheduleTable;
        private System.Windows.Forms.Button SettingsBtn;
        private System.Windows.Forms.Button StartBtn;
        private System.Windows.Forms.Label nextSnapshot;
        private System.Windows.Forms.Label currentTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemType;
        private System.Windows.Forms.DataGridViewTextBoxColumn taskID;
        private System.Windows.Forms.DataGridViewTextBoxColumn startDataTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn command;
        private System.Windows.Forms.Label reportTime;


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pannel = new System.Windows.Forms.Panel();
            this.StartBtn = new System.Windows.Forms.Button();
            this.SettingsBtn = new System.Windows.Forms.Button();
            this.currentTime = new System.Windows.Forms.Label();
            this.nextSnapshot = new System.Windows.Forms.Label();
            this.scheduleTable = new System.Windows.Forms.DataGridView();
            this.ItemType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startDataTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.command = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reportTime = new System.Windows.Forms.Label();
            this.pannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleTable)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "OnAir reports transporter";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
            // 
            // pannel
            // 
            this.pannel.Controls.Add(this.StartBtn);
            this.pannel.Controls.Add(this.SettingsBtn);
            this.pannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pannel.Location = new System.Drawing.Point(0, 0);
            this.pannel.Name = "pannel";
            this.pannel.Size = new System.Drawing.Size(784, 51);
            this.pannel.TabIndex = 1;
            // 
            // StartBtn
            // 
            this.StartBtn.Enabled = false;
            this.StartBtn.Location = new System.Drawing.Point(12, 12);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.Size = new System.Drawing.Size(75, 23);
            this.StartBtn.TabIndex = 1;
            this.StartBtn.Text = "Start";
            this.StartBtn.UseVisualStyleBackColor = true;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // SettingsBtn
            // 
            this.SettingsBtn.Location = new System.Drawing.Point(697, 12);
            this.SettingsBtn.Name = "SettingsBtn";
            this.SettingsBtn.Size = new System.Drawing.Size(75, 23);
            this.SettingsBtn.TabIndex = 2;
            this.SettingsBtn.Text = "Settings";
            this.SettingsBtn.UseVisualStyleBackColor = true;
            this.SettingsBtn.Click += new System.EventHandler(this.SettingsBtn_Click);
            // 
            // currentTime
            // 
            this.currentTime.AutoSize = true;
            this.currentTime.Location = new System.Drawing.Point(13, 182);
            this.currentTime.Name = "currentTime";
            this.currentTime.Size = new System.Drawing.Size(74, 13);
            this.currentTime.TabIndex = 0;
            this.currentTime.Text = "Current time:";
            this.currentTime.Visible = false;
            // 
            // nextSnapshot
            // 
            this.nextSnapshot.AutoSize = true;
            this.nextSnapshot.Location = new System.Drawing.Point(13, 213);
            this.nextSnapshot.Name = "nextSnapshot";
            this.nextSnapshot.Size = new System.Drawing.Size(87, 13);
            this.nextSnapshot.TabIndex = 0;
            this.nextSnapshot.Text = "Next snapshot: ";
            this.nextSnapshot.Visible = false;
            // 
            // scheduleTable
            // 
            this.scheduleTable.AllowUserToAddRows = false;
            this.scheduleTable.AllowUserToDeleteRows = false;
            this.scheduleTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scheduleTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemType,
            this.taskID,
            this.startDataTime,
            this.command});
            this.scheduleTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.scheduleTable.Location = new System.Drawing.Point(0, 51);
            this.scheduleTable.MultiSelect = false;
            this.scheduleTable.Name = "scheduleTable";
            this.scheduleTable.ReadOnly = true;
            this.scheduleTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.scheduleTable.Size = new System.Drawing.Size(784, 112);
            this.scheduleTable.TabIndex = 0;
            // 
            // ItemType
            // 
            this.ItemType.HeaderText = "Type";
            this.ItemType.Name = "ItemType";
            this.ItemType.ReadOnly = true;
            // 
            // taskID
            // 
            this.taskID.HeaderText = "ID";
            this.taskID.Name = "taskID";
            this.taskID.ReadOnly = true;
            this.taskID.Width = 50;
            // 
            // startDataTime
            // 
            this.startDataTime.HeaderText = "Start";
            this.startDataTime.Name = "startDataTime";
            this.startDataTime.ReadOnly = true;
            // 
            // command
            // 
            this.command.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.command.HeaderText = "Command";
            this.command.Name = "command";
            this.command.ReadOnly = true;
            // 
            // reportTime
            // 
            this.reportTime.AutoSize = true;
            this.reportTime.Location = new System.Drawing.Point(13, 245);
            this.reportTime.Name = "reportTime";
            this.reportTime.Size = new System.Drawing.Size(93, 13);
            this.reportTime.TabIndex = 0;
            this.reportTime.Text = "Next report time:";
            this.reportTime.Visible = false;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 421);
            this.Controls.Add(this.reportTime);
            this.Controls.Add(this.nextSnapshot);
            this.Controls.Add(this.currentTime);
            this.Controls.Add(this.scheduleTable);
            this.Controls.Add(this.pannel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 460);
            this.MinimumSize = new System.Drawing.Size(800, 460);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OnAir report transporter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.pannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scheduleTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
