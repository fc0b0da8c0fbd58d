/*
 * Shows the settings held in one AppSettings object, lets the user test the upload server and the
 * camera, and writes the edited values back. On Load, FillFields copies every stored value into
 * the controls. FillCamera switches the camera input between a typed IP camera URI and a list of
 * webcams, and keeps _webcamKeys in step with that list. SaveBtn_Click copies the controls back
 * and calls Save. Cancel only closes the form, but the folder browser has already written its
 * choice into the settings object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OnAirReportTransporter
{
  public partial class SettingsForm : Form
  {
    #region Private fields

    /// <summary>
    /// The settings object is read by FillFields, written by SaveBtn_Click and
    /// BrowseReportsFolder_Click, and supplies the fallback URI in FtpErrorHandler.
    /// </summary>
    readonly AppSettings _appSettings;
    /// <summary>
    /// Runs parallel to Captures.Items, so entry i is the key for webcam list item i. When no
    /// webcam is found it holds a single "" for the "No captures" placeholder.
    /// </summary>
    readonly List<string> _webcamKeys = new List<string>();

    #endregion

    public SettingsForm(AppSettings appSettings)
    {
      InitializeComponent();

      _appSettings = appSettings;
    }

    #region Events handlers

    private void SettingsForm_Load(object sender, EventArgs e)
    {
      FillFields();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Each stored number must lie within its control's Minimum and Maximum, for example TimeoutFtp
    /// between 1000 and 60000, or NumericUpDown.Value throws ArgumentOutOfRangeException.
    /// </summary>
    private void FillFields()
    {
      reportsFolder.Text      = _appSettings.ReportsFolder;
      timeout.Value           = _appSettings.TimeoutFtp;
      afterConnTimeout.Value  = _appSettings.AfterConnTimeout;
      reportsUri.Text         = _appSettings.UploadServer;
      snapshotOffset.Value    = _appSettings.SnapshotOffset;
      placeComment.Text       = _appSettings.PlaceComment;
      reportComment.Text      = _appSettings.ReportComment;

      onAirs.Items.Clear();

      if (_appSettings.AvailableOnAirs.Length > 0)
      {
        onAirs.Items.AddRange(_appSettings.AvailableOnAirs);
        // If the stored OnAir is not in the list, IndexOf gives -1 and nothing is selected.
        onAirs.SelectedIndex = onAirs.Items.IndexOf(_appSettings.OnAir);
      }
      else
      {
        // The placeholder is never saved: SaveBtn_Click stores "" when AvailableOnAirs is empty.
        onAirs.Items.Add("No OnAirs");
        onAirs.SelectedIndex = 0;
      }

      FillCamera(_appSettings.CameraType);

      timeStampReports.Value = _appSettings.ReportsInterval;
      imageWidth.Value       = _appSettings.ImageSize.Width;
      imageHeight.Value      = _appSettings.ImageSize.Height;
      // The match is on text against the items "100" down to "0" in steps of 5. A stored 85
      // selects index 3, and a value not on that grid selects nothing.
      imageQuality.SelectedIndex = imageQuality.Items.IndexOf(_appSettings.ImageQuality.ToString());

      autoStart.Checked      = _appSettings.AutoStart;
      ignoreSsl.Checked      = _appSettings.IgnoreSSL;
      IsPosix.Checked        = _appSettings.IsPosixOS;

      addText.Checked        = _appSettings.AddTextIntoImg;
      fontSize.Value         = _appSettings.FontSize;
      textPadding.Value      = _appSettings.TextPadding;
      textForImage.Text      = _appSettings.TextForImage;
      textDirection.SelectedIndex = textDirection.Items.IndexOf(_appSettings.TextDirection.ToString());

      // Falls back to "Left-top" when the stored direction matches no item.
      if (textDirection.SelectedIndex == -1)
        textDirection.SelectedIndex = 0;

      PaintBorders();
    }

    /// <summary>
    /// The two branches exclude each other. Setting cameraType.SelectedIndex here can raise
    /// CameraType_SelectedIndexChanged, which calls FillCamera again with the same type. That
    /// second call sets the same index, so the re-entry stops there.
    /// </summary>
    private void FillCamera(CameraTypes type)
    {
      if (type != CameraTypes.Web)
      {
        cameraLabel.Text = "IP camera URI";
        cameraLabel.Location = new Point(36, 51);
       
        cameraType.SelectedIndex = 0;
        // Simple style makes Captures a free-text box, so the IP camera URI is typed rather than
        // picked.
        Captures.DropDownStyle = ComboBoxStyle.Simple;
        Captures.Text = _appSettings.Camera;
        checkImage.Enabled = true;
      }
      
      if (type == CameraTypes.Web)
      {
        cameraLabel.Text = "Webcam";
        cameraLabel.Location = new Point(61, 51);

        cameraType.SelectedIndex = 1;
        Captures.DropDownStyle = ComboBoxStyle.DropDownList;
        var available = CameraManager.AvailableWebCams();
        Captures.Items.Clear();
        _webcamKeys.Clear();
        if (available.Count > 0)
        {
          Captures.Items.AddRange(available.Values.ToArray());
          _webcamKeys.AddRange(available.Keys.ToArray());
          checkImage.Enabled = true;
        }
        else
        {
          Captures.Items.Add("No captures");
          _webcamKeys.Add("");
          checkImage.Enabled = false;
        }
        // IndexOf gives -1 when the stored webcam key is not among the connected devices, which
        // leaves no selection. With no devices and a stored "", the placeholder at index 0 is
        // selected.
        Captures.SelectedIndex = _webcamKeys.IndexOf(_appSettings.Camera);
      }
    }

    /// <summary>
    /// Labels turn red for settings that PassedSettings marks false. Both image-size labels follow
    /// the one "pictureSize" flag.
    /// </summary>
    private void PaintBorders()
    {
      Color red = Color.Red;
      Color black = Color.Black;
      reportsUriLabel.ForeColor = _appSettings.PassedSettings["reportsUri"] ? black : red;
      reportsFolderLabel.ForeColor = _appSettings.PassedSettings["reportsFolder"] ? black : red;
      onAirLabel.ForeColor = _appSettings.PassedSettings["onAir"] ? black : red;
      cameraLabel.ForeColor = _appSettings.PassedSettings["camera"] ? black : red;
      pictureSizeLabel1.ForeColor = _appSettings.PassedSettings["pictureSize"] ? black : red;
      pictureSizeLabel2.ForeColor = _appSettings.PassedSettings["pictureSize"] ? black : red;
    }

    #endregion

    #region Handlers for buttons

    private void SaveBtn_Click(object sender, EventArgs e)
    {
      _appSettings.ReportsFolder   = reportsFolder.Text;
      _appSettings.TimeoutFtp      = System.Convert.ToInt32(timeout.Value);
      _appSettings.AfterConnTimeout = System.Convert.ToInt16(afterConnTimeout.Value);
      _appSettings.UploadServer    = reportsUri.Text;
      _appSettings.SnapshotOffset  = (int)snapshotOffset.Value;

      // Items were added in AvailableOnAirs order, so the selected index maps straight back to the
      // stored name.
      var onAir = _appSettings.AvailableOnAirs.Length > 0 && onAirs.SelectedIndex >= 0
                    ? _appSettings.AvailableOnAirs[onAirs.SelectedIndex]
                    :"";

      _appSettings.OnAir           = onAir;

      if (cameraType.SelectedIndex == 0)
      {
        _appSettings.CameraType = CameraTypes.IP;
        _appSettings.Camera     = Captures.Text;
      }
      else
      {
        _appSettings.CameraType = CameraTypes.Web;
        // Maps the list position back to the device key. The placeholder maps to "", and no
        // selection also gives "".
        var cam = _webcamKeys.Count > 0 && Captures.SelectedIndex >= 0
                    ? _webcamKeys[Captures.SelectedIndex]
                    : "" ;
        _appSettings.Camera    = cam;
      }

      _appSettings.ReportsInterval = System.Convert.ToInt16(timeStampReports.Value);
      _appSettings.ImageSize       = new Size(System.Convert.ToInt16(imageWidth.Value), System.Convert.ToInt16(imageHeight.Value));
      _appSettings.ImageQuality    = System.Convert.ToInt16(imageQuality.Text);
      _appSettings.PlaceComment    = placeComment.Text;
      _appSettings.ReportComment   = reportComment.Text;

      _appSettings.AutoStart       = autoStart.Checked;
      _appSettings.IgnoreSSL       = ignoreSsl.Checked;
      _appSettings.IsPosixOS       = IsPosix.Checked;

      _appSettings.AddTextIntoImg  = addText.Checked;
      _appSettings.FontSize        = System.Convert.ToInt16(fontSize.Value);
      _appSettings.TextPadding     = System.Convert.ToInt16(textPadding.Value);
      // Saves the visible item text, such as "Right-top". FillFields restores it by matching
      // TextDirection.ToString() against the same items.
      _appSettings.TextDirection   = textDirection.Text;
      _appSettings.TextForImage    = textForImage.Text;

      _appSettings.Save();

      Close();
    }

    /// <summary>
    /// Writes the chosen folder into the settings object at once, before Save is pressed.
    /// </summary>
    private void BrowseReportsFolder_Click(object sender, EventArgs e)
    {
      var fBrowser = new FolderBrowserDialog {SelectedPath = _appSettings.ReportsFolder};

      if (fBrowser.ShowDialog() == DialogResult.OK)
      {
        _appSettings.ReportsFolder = fBrowser.SelectedPath;
        reportsFolder.Text = _appSettings.ReportsFolder;
      }
      fBrowser.Dispose();
    }

    private void CheckServer_Click(object sender, EventArgs e)
    {
      // Tests the values now on the form, including unsaved edits, not the stored settings.
      var ftp = new FtpManager(reportsUri.Text, System.Convert.ToInt32(timeout.Value), IsPosix.Checked, (int)afterConnTimeout.Value);
      if (ftp.IsALive(FtpErrorHandler))
      {
        MessageBox.Show("Correct URI", "Correct",
          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
  
    private void FtpErrorHandler(object sender, string message)
    {
      var senderStr = sender.ToString() ?? "Warning";
      MessageBox.Show(message, senderStr,
        MessageBoxButtons.OK, MessageBoxIcon.Warning);

      // Discards the URI that failed and restores the last saved server.
      reportsUri.Text = _appSettings.UploadServer;
    }

    private void Cancel_btn_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Opens a preview with the current, unsaved camera and text settings. The webcam check uses
    /// SelectedIndex and the IP camera check uses the typed text, because only those exist for each
    /// mode.
    /// </summary>
    private void CheckImage_Click(object sender, EventArgs e)
    {
      CameraTypes cameraType = this.cameraType.SelectedIndex == 0
        ? CameraTypes.IP
        : CameraTypes.Web;

      if (Captures.SelectedIndex == -1 && cameraType == CameraTypes.Web)
      {
        MessageBox.Show("Capture doesn't selected", "Warning",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      if (Captures.Text == "" && cameraType == CameraTypes.IP)
      {
        MessageBox.Show("URI doesn't fills", "Warning",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      string cam = cameraType == CameraTypes.IP
        ? Captures.Text
        : _webcamKeys[Captures.SelectedIndex];

      // The preview text always starts with "Some text". User text goes on a second line, so
      // "Hall" gives "Some text\nHall".
      string textForImg = "Some text";
      if(textForImage.Text != "")
      {
        textForImg += "\n" + textForImage.Text;
      }

      var check = new CheckCameraSettings(
        (int) imageWidth.Value, 
        (int) imageHeight.Value,
        System.Convert.ToInt16(imageQuality.Text),  
        cam, 
        cameraType, 
        ignoreSsl.Checked, 
        textForImg,
        (int)timeout.Value,
        addText.Checked,
        (int)fontSize.Value,
        (int)textPadding.Value,
        textDirection.Text);
      
      check.ShowDialog();
      check.Dispose();
    }

    private void CameraType_SelectedIndexChanged(object sender, EventArgs e)
    {
      var type = cameraType.SelectedIndex == 0 ? CameraTypes.IP : CameraTypes.Web;
      // The Ignore SSL option is shown only for IP cameras (index 0).
      ignoreSslPanel.Visible = cameraType.SelectedIndex == 0;
      FillCamera(type);
    }

    /// <summary>
    /// Equal MinimumSize and MaximumSize keep the window a fixed size. Turning on text grows the
    /// window height by 47 px (538 to 585) and the group box by 43 px (192 to 235). The buttons
    /// move down 42 px, so the text panel at y=183 inside the group box becomes visible.
    /// </summary>
    private void addText_CheckedChanged(object sender, EventArgs e)
    {
      if (addText.Checked)
      {
        Size sizeEnabled = new Size(630, 585);
        MinimumSize = MaximumSize = sizeEnabled;
        Size = sizeEnabled;

        textPropertiesPanel.Visible = true;

        groupBox1.Size = new Size(538, 235);
        buttonsPanel.Location = new Point(429, 507);
      }
      else
      {
        Size sizeDisabled = new Size(630, 538);
        MinimumSize = MaximumSize = sizeDisabled;
        Size = sizeDisabled;

        textPropertiesPanel.Visible = false;

        groupBox1.Size = new Size(538, 192);
        buttonsPanel.Location = new Point(429, 465);
      }
    }
    #endregion
  }
}
