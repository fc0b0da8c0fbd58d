namespace OnAirReportTransporter
{
  partial class SettingsForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
      this.reportsFolderLabel = new System.Windows.Forms.Label();
      this.reportsFolder = new System.Windows.Forms.TextBox();
      this.onAirs = new System.Windows.Forms.ComboBox();
      this.browseReportsFolder = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.onAirLabel = new System.Windows.Forms.Label();
      this.checkServer = new System.Windows.Forms.Button();
      this.reportsUri = new System.Windows.Forms.TextBox();
      this.reportsUriLabel = new System.Windows.Forms.Label();
      this.cameraLabel = new System.Windows.Forms.Label();
      this.Captures = new System.Windows.Forms.ComboBox();
      this.SaveBtn = new System.Windows.Forms.Button();
      this.snapshotOffset = new System.Windows.Forms.NumericUpDown();
      this.label8 = new System.Windows.Forms.Label();
      this.Cancel_btn = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.textPropertiesPanel = new System.Windows.Forms.Panel();
      this.label14 = new System.Windows.Forms.Label();
      this.textForImage = new System.Windows.Forms.TextBox();
      this.textDirection = new System.Windows.Forms.ComboBox();
      this.label13 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.textPadding = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.fontSize = new System.Windows.Forms.NumericUpDown();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label6 = new System.Windows.Forms.Label();
      this.addText = new System.Windows.Forms.CheckBox();
      this.ignoreSslPanel = new System.Windows.Forms.Panel();
      this.ignoreSsl = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.cameraType = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.checkImage = new System.Windows.Forms.Button();
      this.imageQuality = new System.Windows.Forms.ComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this.imageHeight = new System.Windows.Forms.NumericUpDown();
      this.pictureSizeLabel2 = new System.Windows.Forms.Label();
      this.imageWidth = new System.Windows.Forms.NumericUpDown();
      this.pictureSizeLabel1 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.placeComment = new System.Windows.Forms.TextBox();
      this.timeStampReports = new System.Windows.Forms.NumericUpDown();
      this.label11 = new System.Windows.Forms.Label();
      this.autoStart = new System.Windows.Forms.CheckBox();
      this.reportComment = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.timeout = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.IsPosix = new System.Windows.Forms.CheckBox();
      this.buttonsPanel = new System.Windows.Forms.Panel();
      this.afterConnTimeout = new System.Windows.Forms.NumericUpDown();
      this.label15 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.snapshotOffset)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.textPropertiesPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textPadding)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fontSize)).BeginInit();
      this.panel1.SuspendLayout();
      this.ignoreSslPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageHeight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStampReports)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeout)).BeginInit();
      this.buttonsPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.afterConnTimeout)).BeginInit();
      this.SuspendLayout();
      // 
      // reportsFolderLabel
      // 
      this.reportsFolderLabel.AutoSize = true;
      this.reportsFolderLabel.Location = new System.Drawing.Point(58, 80);
      this.reportsFolderLabel.Name = "reportsFolderLabel";
      this.reportsFolderLabel.Size = new System.Drawing.Size(106, 13);
      this.reportsFolderLabel.TabIndex = 0;
      this.reportsFolderLabel.Text = "OnAir report folder";
      // 
      // reportsFolder
      // 
      this.reportsFolder.Location = new System.Drawing.Point(170, 76);
      this.reportsFolder.Name = "reportsFolder";
      this.reportsFolder.ReadOnly = true;
      this.reportsFolder.Size = new System.Drawing.Size(340, 22);
      this.reportsFolder.TabIndex = 2;
      this.reportsFolder.Text = "C:\\BelnoTia\\Data";
      // 
      // onAirs
      // 
      this.onAirs.BackColor = System.Drawing.SystemColors.Window;
      this.onAirs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.onAirs.FormattingEnabled = true;
      this.onAirs.Location = new System.Drawing.Point(170, 132);
      this.onAirs.Name = "onAirs";
      this.onAirs.Size = new System.Drawing.Size(340, 21);
      this.onAirs.TabIndex = 4;
      // 
      // browseReportsFolder
      // 
      this.browseReportsFolder.Location = new System.Drawing.Point(515, 75);
      this.browseReportsFolder.Name = "browseReportsFolder";
      this.browseReportsFolder.Size = new System.Drawing.Size(75, 23);
      this.browseReportsFolder.TabIndex = 13;
      this.browseReportsFolder.Text = "Browse";
      this.browseReportsFolder.UseVisualStyleBackColor = true;
      this.browseReportsFolder.Click += new System.EventHandler(this.BrowseReportsFolder_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(61, 106);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(103, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "Snapshot offset (s)";
      // 
      // onAirLabel
      // 
      this.onAirLabel.AutoSize = true;
      this.onAirLabel.Location = new System.Drawing.Point(81, 135);
      this.onAirLabel.Name = "onAirLabel";
      this.onAirLabel.Size = new System.Drawing.Size(83, 13);
      this.onAirLabel.TabIndex = 0;
      this.onAirLabel.Text = "OnAir instance";
      // 
      // checkServer
      // 
      this.checkServer.Location = new System.Drawing.Point(516, 20);
      this.checkServer.Name = "checkServer";
      this.checkServer.Size = new System.Drawing.Size(75, 23);
      this.checkServer.TabIndex = 12;
      this.checkServer.Text = "Check";
      this.checkServer.UseVisualStyleBackColor = true;
      this.checkServer.Click += new System.EventHandler(this.CheckServer_Click);
      // 
      // reportsUri
      // 
      this.reportsUri.BackColor = System.Drawing.SystemColors.Window;
      this.reportsUri.Location = new System.Drawing.Point(170, 20);
      this.reportsUri.Name = "reportsUri";
      this.reportsUri.Size = new System.Drawing.Size(340, 22);
      this.reportsUri.TabIndex = 1;
      this.reportsUri.Text = "ftp://localhost/reports";
      // 
      // reportsUriLabel
      // 
      this.reportsUriLabel.AutoSize = true;
      this.reportsUriLabel.ForeColor = System.Drawing.Color.Black;
      this.reportsUriLabel.Location = new System.Drawing.Point(89, 25);
      this.reportsUriLabel.Name = "reportsUriLabel";
      this.reportsUriLabel.Size = new System.Drawing.Size(75, 13);
      this.reportsUriLabel.TabIndex = 0;
      this.reportsUriLabel.Text = "Report server";
      // 
      // cameraLabel
      // 
      this.cameraLabel.AutoSize = true;
      this.cameraLabel.Location = new System.Drawing.Point(61, 51);
      this.cameraLabel.Name = "cameraLabel";
      this.cameraLabel.Size = new System.Drawing.Size(51, 13);
      this.cameraLabel.TabIndex = 0;
      this.cameraLabel.Text = "Webcam";
      // 
      // Captures
      // 
      this.Captures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Captures.FormattingEnabled = true;
      this.Captures.Location = new System.Drawing.Point(118, 48);
      this.Captures.Name = "Captures";
      this.Captures.Size = new System.Drawing.Size(340, 21);
      this.Captures.TabIndex = 7;
      // 
      // SaveBtn
      // 
      this.SaveBtn.Location = new System.Drawing.Point(3, 3);
      this.SaveBtn.Name = "SaveBtn";
      this.SaveBtn.Size = new System.Drawing.Size(75, 23);
      this.SaveBtn.TabIndex = 14;
      this.SaveBtn.Text = "Save";
      this.SaveBtn.UseVisualStyleBackColor = true;
      this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
      // 
      // snapshotOffset
      // 
      this.snapshotOffset.Location = new System.Drawing.Point(170, 104);
      this.snapshotOffset.Maximum = new decimal(new int[] {
      60,
      0,
      0,
      0});
      this.snapshotOffset.Name = "snapshotOffset";
      this.snapshotOffset.Size = new System.Drawing.Size(340, 22);
      this.snapshotOffset.TabIndex = 3;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(12, 161);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(152, 13);
      this.label8.TabIndex = 0;
      this.label8.Text = "Send reports every (minutes)";
      // 
      // Cancel_btn
      // 
      this.Cancel_btn.Location = new System.Drawing.Point(84, 3);
      this.Cancel_btn.Name = "Cancel_btn";
      this.Cancel_btn.Size = new System.Drawing.Size(75, 23);
      this.Cancel_btn.TabIndex = 15;
      this.Cancel_btn.Text = "Cancel";
      this.Cancel_btn.UseVisualStyleBackColor = true;
      this.Cancel_btn.Click += new System.EventHandler(this.Cancel_btn_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.textPropertiesPanel);
      this.groupBox1.Controls.Add(this.panel1);
      this.groupBox1.Controls.Add(this.ignoreSslPanel);
      this.groupBox1.Controls.Add(this.cameraType);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.checkImage);
      this.groupBox1.Controls.Add(this.imageQuality);
      this.groupBox1.Controls.Add(this.label9);
      this.groupBox1.Controls.Add(this.imageHeight);
      this.groupBox1.Controls.Add(this.pictureSizeLabel2);
      this.groupBox1.Controls.Add(this.imageWidth);
      this.groupBox1.Controls.Add(this.cameraLabel);
      this.groupBox1.Controls.Add(this.pictureSizeLabel1);
      this.groupBox1.Controls.Add(this.Captures);
      this.groupBox1.Location = new System.Drawing.Point(52, 266);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(538, 192);
      this.groupBox1.TabIndex = 26;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Snapshot options";
      // 
      // textPropertiesPanel
      // 
      this.textPropertiesPanel.Controls.Add(this.label14);
      this.textPropertiesPanel.Controls.Add(this.textForImage);
      this.textPropertiesPanel.Controls.Add(this.textDirection);
      this.textPropertiesPanel.Controls.Add(this.label13);
      this.textPropertiesPanel.Controls.Add(this.label12);
      this.textPropertiesPanel.Controls.Add(this.textPadding);
      this.textPropertiesPanel.Controls.Add(this.label7);
      this.textPropertiesPanel.Controls.Add(this.fontSize);
      this.textPropertiesPanel.Location = new System.Drawing.Point(9, 183);
      this.textPropertiesPanel.Name = "textPropertiesPanel";
      this.textPropertiesPanel.Size = new System.Drawing.Size(512, 47);
      this.textPropertiesPanel.TabIndex = 36;
      this.textPropertiesPanel.Visible = false;
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(379, 29);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(96, 13);
      this.label14.TabIndex = 41;
      this.label14.Text = "Text for snapshot";
      // 
      // textForImage
      // 
      this.textForImage.Location = new System.Drawing.Point(353, 4);
      this.textForImage.Name = "textForImage";
      this.textForImage.Size = new System.Drawing.Size(156, 22);
      this.textForImage.TabIndex = 40;
      // 
      // textDirection
      // 
      this.textDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.textDirection.FormattingEnabled = true;
      this.textDirection.Items.AddRange(new object[] {
      "Left-top",
      "Left-bottom",
      "Right-top",
      "Right-bottom"});
      this.textDirection.Location = new System.Drawing.Point(203, 4);
      this.textDirection.Name = "textDirection";
      this.textDirection.Size = new System.Drawing.Size(144, 21);
      this.textDirection.TabIndex = 10;
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(239, 28);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(54, 13);
      this.label13.TabIndex = 39;
      this.label13.Text = "Direction";
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(123, 27);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(50, 13);
      this.label12.TabIndex = 37;
      this.label12.Text = "Padding";
      // 
      // textPadding
      // 
      this.textPadding.Location = new System.Drawing.Point(103, 3);
      this.textPadding.Maximum = new decimal(new int[] {
      1000,
      0,
      0,
      0});
      this.textPadding.Name = "textPadding";
      this.textPadding.Size = new System.Drawing.Size(94, 22);
      this.textPadding.TabIndex = 10;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(20, 29);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(53, 13);
      this.label7.TabIndex = 35;
      this.label7.Text = "Font size";
      // 
      // fontSize
      // 
      this.fontSize.Location = new System.Drawing.Point(3, 3);
      this.fontSize.Maximum = new decimal(new int[] {
      200,
      0,
      0,
      0});
      this.fontSize.Minimum = new decimal(new int[] {
      1,
      0,
      0,
      0});
      this.fontSize.Name = "fontSize";
      this.fontSize.Size = new System.Drawing.Size(94, 22);
      this.fontSize.TabIndex = 10;
      this.fontSize.Value = new decimal(new int[] {
      1,
      0,
      0,
      0});
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label6);
      this.panel1.Controls.Add(this.addText);
      this.panel1.Location = new System.Drawing.Point(184, 157);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(149, 24);
      this.panel1.TabIndex = 35;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(3, 5);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(78, 13);
      this.label6.TabIndex = 32;
      this.label6.Text = "Add comment";
      // 
      // addText
      // 
      this.addText.AutoSize = true;
      this.addText.Location = new System.Drawing.Point(85, 4);
      this.addText.Name = "addText";
      this.addText.Size = new System.Drawing.Size(61, 17);
      this.addText.TabIndex = 10;
      this.addText.Text = "enable";
      this.addText.UseVisualStyleBackColor = true;
      this.addText.CheckedChanged += new System.EventHandler(this.addText_CheckedChanged);
      // 
      // ignoreSslPanel
      // 
      this.ignoreSslPanel.Controls.Add(this.ignoreSsl);
      this.ignoreSslPanel.Controls.Add(this.label5);
      this.ignoreSslPanel.Location = new System.Drawing.Point(48, 157);
      this.ignoreSslPanel.Name = "ignoreSslPanel";
      this.ignoreSslPanel.Size = new System.Drawing.Size(126, 24);
      this.ignoreSslPanel.TabIndex = 34;
      // 
      // ignoreSsl
      // 
      this.ignoreSsl.AutoSize = true;
      this.ignoreSsl.Location = new System.Drawing.Point(69, 3);
      this.ignoreSsl.Name = "ignoreSsl";
      this.ignoreSsl.Size = new System.Drawing.Size(61, 17);
      this.ignoreSsl.TabIndex = 10;
      this.ignoreSsl.Text = "enable";
      this.ignoreSsl.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(5, 4);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(61, 13);
      this.label5.TabIndex = 32;
      this.label5.Text = "Ignore SSL";
      // 
      // cameraType
      // 
      this.cameraType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cameraType.FormattingEnabled = true;
      this.cameraType.Items.AddRange(new object[] {
      "IP camera",
      "Webcam"});
      this.cameraType.Location = new System.Drawing.Point(118, 21);
      this.cameraType.Name = "cameraType";
      this.cameraType.Size = new System.Drawing.Size(340, 21);
      this.cameraType.TabIndex = 13;
      this.cameraType.SelectedIndexChanged += new System.EventHandler(this.CameraType_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(42, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(70, 13);
      this.label1.TabIndex = 12;
      this.label1.Text = "Camera type";
      // 
      // checkImage
      // 
      this.checkImage.Location = new System.Drawing.Point(357, 158);
      this.checkImage.Name = "checkImage";
      this.checkImage.Size = new System.Drawing.Size(99, 23);
      this.checkImage.TabIndex = 11;
      this.checkImage.Text = "Check image";
      this.checkImage.UseVisualStyleBackColor = true;
      this.checkImage.Click += new System.EventHandler(this.CheckImage_Click);
      // 
      // imageQuality
      // 
      this.imageQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.imageQuality.FormattingEnabled = true;
      this.imageQuality.Items.AddRange(new object[] {
      "100",
      "95",
      "90",
      "85",
      "80",
      "75",
      "70",
      "65",
      "60",
      "55",
      "50",
      "45",
      "40",
      "35",
      "30",
      "25",
      "20",
      "15",
      "10",
      "5",
      "0"});
      this.imageQuality.Location = new System.Drawing.Point(118, 131);
      this.imageQuality.Name = "imageQuality";
      this.imageQuality.Size = new System.Drawing.Size(340, 21);
      this.imageQuality.TabIndex = 10;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(36, 134);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(76, 13);
      this.label9.TabIndex = 0;
      this.label9.Text = "Image quality";
      // 
      // imageHeight
      // 
      this.imageHeight.Location = new System.Drawing.Point(118, 103);
      this.imageHeight.Maximum = new decimal(new int[] {
      4096,
      0,
      0,
      0});
      this.imageHeight.Name = "imageHeight";
      this.imageHeight.Size = new System.Drawing.Size(340, 22);
      this.imageHeight.TabIndex = 9;
      // 
      // pictureSizeLabel2
      // 
      this.pictureSizeLabel2.AutoSize = true;
      this.pictureSizeLabel2.Location = new System.Drawing.Point(37, 105);
      this.pictureSizeLabel2.Name = "pictureSizeLabel2";
      this.pictureSizeLabel2.Size = new System.Drawing.Size(75, 13);
      this.pictureSizeLabel2.TabIndex = 0;
      this.pictureSizeLabel2.Text = "Image height";
      // 
      // imageWidth
      // 
      this.imageWidth.Location = new System.Drawing.Point(118, 75);
      this.imageWidth.Maximum = new decimal(new int[] {
      4096,
      0,
      0,
      0});
      this.imageWidth.Name = "imageWidth";
      this.imageWidth.Size = new System.Drawing.Size(340, 22);
      this.imageWidth.TabIndex = 8;
      // 
      // pictureSizeLabel1
      // 
      this.pictureSizeLabel1.AutoSize = true;
      this.pictureSizeLabel1.Location = new System.Drawing.Point(37, 77);
      this.pictureSizeLabel1.Name = "pictureSizeLabel1";
      this.pictureSizeLabel1.Size = new System.Drawing.Size(71, 13);
      this.pictureSizeLabel1.TabIndex = 0;
      this.pictureSizeLabel1.Text = "Image width";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(10, 190);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(154, 13);
      this.label10.TabIndex = 0;
      this.label10.Text = "Place (using in picture name)";
      // 
      // placeComment
      // 
      this.placeComment.Location = new System.Drawing.Point(170, 187);
      this.placeComment.Name = "placeComment";
      this.placeComment.Size = new System.Drawing.Size(340, 22);
      this.placeComment.TabIndex = 6;
      this.placeComment.Text = "Novosibirsk";
      // 
      // timeStampReports
      // 
      this.timeStampReports.Location = new System.Drawing.Point(170, 159);
      this.timeStampReports.Maximum = new decimal(new int[] {
      1440,
      0,
      0,
      0});
      this.timeStampReports.Minimum = new decimal(new int[] {
      1,
      0,
      0,
      0});
      this.timeStampReports.Name = "timeStampReports";
      this.timeStampReports.Size = new System.Drawing.Size(340, 22);
      this.timeStampReports.TabIndex = 12;
      this.timeStampReports.Value = new decimal(new int[] {
      30,
      0,
      0,
      0});
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(106, 244);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(58, 13);
      this.label11.TabIndex = 27;
      this.label11.Text = "Auto start";
      // 
      // autoStart
      // 
      this.autoStart.AutoSize = true;
      this.autoStart.Location = new System.Drawing.Point(170, 243);
      this.autoStart.Name = "autoStart";
      this.autoStart.Size = new System.Drawing.Size(61, 17);
      this.autoStart.TabIndex = 28;
      this.autoStart.Text = "enable";
      this.autoStart.UseVisualStyleBackColor = true;
      // 
      // reportComment
      // 
      this.reportComment.Location = new System.Drawing.Point(170, 215);
      this.reportComment.Name = "reportComment";
      this.reportComment.Size = new System.Drawing.Size(340, 22);
      this.reportComment.TabIndex = 30;
      this.reportComment.Text = "report_comment";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(5, 218);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(159, 13);
      this.label2.TabIndex = 29;
      this.label2.Text = "Place 2 (using in report name)";
      // 
      // timeout
      // 
      this.timeout.Location = new System.Drawing.Point(170, 48);
      this.timeout.Maximum = new decimal(new int[] {
      60000,
      0,
      0,
      0});
      this.timeout.Minimum = new decimal(new int[] {
      1000,
      0,
      0,
      0});
      this.timeout.Name = "timeout";
      this.timeout.Size = new System.Drawing.Size(56, 22);
      this.timeout.TabIndex = 2;
      this.timeout.Value = new decimal(new int[] {
      60000,
      0,
      0,
      0});
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(92, 50);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(72, 13);
      this.label4.TabIndex = 31;
      this.label4.Text = "Timeout (ms)";
      // 
      // IsPosix
      // 
      this.IsPosix.AutoSize = true;
      this.IsPosix.Location = new System.Drawing.Point(232, 49);
      this.IsPosix.Name = "IsPosix";
      this.IsPosix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.IsPosix.Size = new System.Drawing.Size(106, 17);
      this.IsPosix.TabIndex = 2;
      this.IsPosix.Text = "SFTP server *nix";
      this.IsPosix.UseVisualStyleBackColor = true;
      // 
      // buttonsPanel
      // 
      this.buttonsPanel.Controls.Add(this.SaveBtn);
      this.buttonsPanel.Controls.Add(this.Cancel_btn);
      this.buttonsPanel.Location = new System.Drawing.Point(429, 465);
      this.buttonsPanel.Name = "buttonsPanel";
      this.buttonsPanel.Size = new System.Drawing.Size(162, 31);
      this.buttonsPanel.TabIndex = 32;
      // 
      // afterConnTimeout
      // 
      this.afterConnTimeout.Location = new System.Drawing.Point(477, 48);
      this.afterConnTimeout.Maximum = new decimal(new int[] {
      10,
      0,
      0,
      0});
      this.afterConnTimeout.Name = "afterConnTimeout";
      this.afterConnTimeout.Size = new System.Drawing.Size(56, 22);
      this.afterConnTimeout.TabIndex = 33;
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(344, 50);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(127, 13);
      this.label15.TabIndex = 34;
      this.label15.Text = "| After conn. timeout (s)";
      // 
      // SettingsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(614, 499);
      this.Controls.Add(this.afterConnTimeout);
      this.Controls.Add(this.label15);
      this.Controls.Add(this.buttonsPanel);
      this.Controls.Add(this.IsPosix);
      this.Controls.Add(this.timeout);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.reportComment);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.autoStart);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.timeStampReports);
      this.Controls.Add(this.placeComment);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.snapshotOffset);
      this.Controls.Add(this.checkServer);
      this.Controls.Add(this.reportsUri);
      this.Controls.Add(this.reportsUriLabel);
      this.Controls.Add(this.onAirLabel);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.browseReportsFolder);
      this.Controls.Add(this.onAirs);
      this.Controls.Add(this.reportsFolder);
      this.Controls.Add(this.reportsFolderLabel);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(630, 538);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(630, 538);
      this.Name = "SettingsForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "OnAirReportTransporter :: Settings";
      this.Load += new System.EventHandler(this.SettingsForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.snapshotOffset)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.textPropertiesPanel.ResumeLayout(false);
      this.textPropertiesPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textPadding)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fontSize)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ignoreSslPanel.ResumeLayout(false);
      this.ignoreSslPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageHeight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeStampReports)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.timeout)).EndInit();
      this.buttonsPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.afterConnTimeout)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label reportsFolderLabel;
    private System.Windows.Forms.TextBox reportsFolder;
    private System.Windows.Forms.ComboBox onAirs;
    private System.Windows.Forms.Button browseReportsFolder;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label onAirLabel;
    private System.Windows.Forms.Button checkServer;
    private System.Windows.Forms.TextBox reportsUri;
    private System.Windows.Forms.Label reportsUriLabel;
    private System.Windows.Forms.Label cameraLabel;
    private System.Windows.Forms.ComboBox Captures;
    private System.Windows.Forms.Button SaveBtn;
    private System.Windows.Forms.NumericUpDown snapshotOffset;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Button Cancel_btn;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ComboBox imageQuality;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.NumericUpDown imageHeight;
    private System.Windows.Forms.Label pictureSizeLabel2;
    private System.Windows.Forms.NumericUpDown imageWidth;
    private System.Windows.Forms.Label pictureSizeLabel1;
    private System.Windows.Forms.Button checkImage;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox placeComment;
    private System.Windows.Forms.NumericUpDown timeStampReports;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.CheckBox autoStart;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cameraType;
    private System.Windows.Forms.TextBox reportComment;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown timeout;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel ignoreSslPanel;
    private System.Windows.Forms.CheckBox ignoreSsl;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.CheckBox IsPosix;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.CheckBox addText;
    private System.Windows.Forms.Panel buttonsPanel;
    private System.Windows.Forms.Panel textPropertiesPanel;
    private System.Windows.Forms.ComboBox textDirection;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.NumericUpDown textPadding;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.NumericUpDown fontSize;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox textForImage;
    private System.Windows.Forms.NumericUpDown afterConnTimeout;
    private System.Windows.Forms.Label label15;
  }
}
