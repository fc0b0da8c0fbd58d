/*
 * Runs the transporter window. It follows the broadcast schedule, takes a camera snapshot shortly
 * after each scheduled task starts, copies the play report into the temp folder, and periodically
 * uploads everything in the temp folder to the FTP server. The schedule state drives this through
 * events: each handled task schedules a delayed snapshot, a changed next task redraws the table, a
 * new broadcast day saves the previous day's report, and a restart reloads settings and
 * autostarts. Two WinForms timers run between Start and Stop, one refreshing the schedule every
 * second and one uploading every ReportsInterval minutes. Snapshot delays finish on pool threads
 * and share the queue and stop counter with Stop under a lock.
 */
using AForge.Video.DirectShow;
using Privador.OnAirComService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace OnAirReportTransporter
{
    public partial class Main : Form
    {
        private AppSettings _appSettings;

        /// <summary>
        /// Shared with the settings and the schedule state; ApplyCurrentSettings points it at the
        /// configured OnAir instance.
        /// </summary>
        private ComRequestsService _comRequests;
        private OnAirSchedulesState _scheduleState;

        /// <summary>
        /// Rebuilt on every ApplyCurrentSettings call, so a changed camera setting takes effect on
        /// the next Start.
        /// </summary>
        private CameraManager _camera;
        /// <summary>
        /// Keyed "onAir" and "upload"; the "onAir" timer's Enabled flag is what StartBtn_Click and
        /// Main_FormClosing treat as the running state.
        /// </summary>
        private Dictionary<string, Timer> _timers;
        /// <summary>
        /// Set by the constructor's Load handler; Autostart uses it to decide whether Start can run
        /// now or must wait for Load.
        /// </summary>
        private bool _isLoaded;

        /// <summary>
        /// Holds one entry per pending delayed snapshot. Each delay continuation dequeues one
        /// entry, so tasks are paired with delays only when delays expire in enqueue order. Those
        /// continuations run on pool threads, so the queue is used only under its own lock.
        /// </summary>
        readonly private Queue<ScheduleTask> _snapshotsTasks = new Queue<ScheduleTask>();
        /// <summary>
        /// Counts Stop calls, so a snapshot delay started before the last Stop knows it is stale.
        /// </summary>
        private int _stops;
        /// <summary>
        /// Last background upload; UploadFiles waits on it, so a new upload starts only after the
        /// previous one has finished.
        /// </summary>
        private Task _uploadedTask = null;
        /// <summary>
        /// Time of the most recently scheduled snapshot, shown by FillTable.
        /// </summary>
        private DateTime _nextSnapshot;

        public Main()
        {
            InitializeComponent();

            _comRequests = new ComRequestsService();

            // Settings must exist before the schedule state and Autostart use them, and this call
            // creates the camera that Stop stops.
            ApplyCurrentSettings();

            _scheduleState = new OnAirSchedulesState(_comRequests);
            _scheduleState.HandledNewTask += SetNextSnapshot;
            _scheduleState.EventNextTaskChanged += FillTable;
            _scheduleState.ChangedBroadcastDay += NewBroadcastDay;
            // A restart reloads the config file and goes through Autostart, which stops the
            // current run before anything else.
            _scheduleState.EventRestart += () =>
            {
                ApplyCurrentSettings();
                Autostart();
            };

            _timers = new Dictionary<string, Timer>
            {
                { "onAir", new Timer() },
                { "upload", new Timer() }
            };

            // A WinForms timer, so it ticks on the UI thread; once a second it updates the clock
            // and refreshes the schedule state.
            _timers["onAir"].Interval = 1000;
            _timers["onAir"].Tick += (t, e) =>
            {
                currentTime.Text = string.Format("Current time: {0:T}", DateTime.Now);
                _scheduleState.Refresh();
            };

            // Its interval is set by Start; each tick uploads and then shows when the next tick is
            // due.
            _timers["upload"].Tick += (t, e) =>
            {
                UploadFiles();

                reportTime.Text = "Next report time: " +
                    DateTime.Now.AddMilliseconds(_timers["upload"].Interval).ToString("T");
            };

            // Uploads anything left in the temp folder before the schedule starts; this message is
            // logged only when files are found.
            UploadFiles("At the start, files were found in temp. Started the transfer");

            Autostart();

            // Added after Autostart, so on the first Load any deferred Start handler runs before
            // this flag is set.
            Load += (s, e) =>
            {
                _isLoaded = true;
            };
        }


        /// <summary>
        /// Creates the settings on the first call and reloads the config file on later ones. It
        /// then rebuilds the camera and enables Start only for a complete config. It titles the
        /// window from the OnAir name with "FDOnAir" removed, e.g. "FDOnAir3" gives "#3:
        /// OnAirReportTransporter", the same text CheckOtherProcesses compares against.
        /// </summary>
        private void ApplyCurrentSettings()
        {
            Cursor = Cursors.WaitCursor;

            if (_appSettings == null)
                _appSettings = new AppSettings(_comRequests);
            else
                _appSettings.LoadConfigFile();

            _camera = new CameraManager(_appSettings.CameraType, _appSettings.IgnoreSSL);
            StartBtn.Enabled = _appSettings.IsSetConfig();
            _comRequests.ChangeOnAir(_appSettings.OnAir);
            Text = "#" + _appSettings.OnAir.Replace("FDOnAir", "") + ": OnAirReportTransporter";
            CheckOtherProcesses();

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Looks at processes with this executable's name; if any has a main window with this
        /// instance's title, a Load handler is added that closes this form once it loads.
        /// </summary>
        private void CheckOtherProcesses()
        {
            string txt = "#" + _appSettings.OnAir.Replace("FDOnAir", "") + ": OnAirReportTransporter";
            Process current = Process.GetCurrentProcess();
            foreach (Process p in Process.GetProcessesByName(current.ProcessName))
            {
                if (p.MainWindowTitle == "" && p.Id != current.Id)
                    p.Close();
                if (p.MainWindowTitle == txt)
                    Load += (s, e) =>
                    {
                        Close();
                    };
            }

        }


        /// <summary>
        /// Deletes the temporary files the FTP manager reports on the server; runs at the end of
        /// each upload pass.
        /// </summary>
        private void DeleteTmpFiles()
        {
            FtpManager ftp = new FtpManager(_appSettings.UploadServer,
                _appSettings.TimeoutFtp, _appSettings.IsPosixOS,
                    _appSettings.AfterConnTimeout);
            foreach (var file in ftp.GetTmpFiles())
                ftp.DeleteFile(file);
        }



        /// <summary>
        /// Raised when the broadcast day changes, so the report copied is the previous day's.
        /// </summary>
        private void NewBroadcastDay()
        {
            SaveLastReport(true);
            LogManager.Write("Started new broadcast day");
        }






    

        /// <summary>
        /// Always stops first; with AutoStart off it leaves the form stopped. Otherwise it keeps
        /// showing the 5-second waiter and reloading settings until the five listed settings pass
        /// and the config enables Start, and it returns stopped if the user cancels.
        /// </summary>
        private void Autostart()
        {
            Stop();

            if (!_appSettings.AutoStart)
                return;

            // The same waiter is shown for every retry; once cancelled, it keeps returning Cancel.
            using (OnAirWaiter waiter = new OnAirWaiter())
            {
                while (!StartBtn.Enabled)
                {
                    do
                    {
                        if (waiter.ShowCanceledDialog() != DialogResult.OK)
                            return;

                        ApplyCurrentSettings();
                    }
                    while (!_appSettings.PassedSettings["reportsUri"] ||
                        !_appSettings.PassedSettings["reportsFolder"] ||
                        !_appSettings.PassedSettings["camera"] ||
                        !_appSettings.PassedSettings["pictureSize"] ||
                        !_appSettings.PassedSettings["onAir"]);
                }

                // Before the form has loaded, Start is deferred to the Load event. Mono raises Load
                // again each time the handle is re-created (ShowInTaskbar), so this runs only on the
                // first, which comes before the constructor's handler sets _isLoaded.
                if (_isLoaded)
                    Start();
                else
                {
                    Load += (s, e) =>
                    {
                        if (!_isLoaded)
                            Start();
                    };
                }
            }
        }

        /// <summary>
        /// Starts the camera, builds the three rows FillTable writes into, and starts both timers.
        /// </summary>
        private void Start()
        {
            InitCamera();

            scheduleTable.Rows.Clear();
            scheduleTable.Rows.Add("Block");
            scheduleTable.Rows.Add("Current task");
            scheduleTable.Rows.Add("Next task");

            _timers["onAir"].Start();
            // ReportsInterval is in minutes: 5 gives 5 × 1000 × 60 = 300000 ms.
            _timers["upload"].Interval = _appSettings.ReportsInterval * 1000 * 60;
            _timers["upload"].Start();

            SettingsBtn.Enabled = false;
            StartBtn.Text = "Stop";
            reportTime.Text = "Next report time: " +
                    DateTime.Now.AddMilliseconds(_timers["upload"].Interval).ToString("T");
            nextSnapshot.Visible = true;
            currentTime.Visible = true;
            reportTime.Visible = true;

            LogManager.Write("Start");
        }

        /// <summary>
        /// Undoes Start: it cancels pending snapshots, stops the camera and both timers, and
        /// empties the schedule state and the table.
        /// </summary>
        private void Stop()
        {
            // Clearing the queue and counting the stop make any pending snapshot delay return
            // without shooting, even once Start has queued new tasks.
            lock (_snapshotsTasks)
            {
                _stops++;
                _snapshotsTasks.Clear();
            }
            _camera.Stop();
            _scheduleState.ClearAll();
            scheduleTable.Rows.Clear();

            _timers["onAir"].Stop();
            _timers["upload"].Stop();

            SettingsBtn.Enabled = true;
            StartBtn.Text = "Start";
            nextSnapshot.Visible = false;
            currentTime.Visible = false;
            reportTime.Visible = false;

            LogManager.Write("Stop");
        }



        #region Events

        /// <summary>
        /// Computes the snapshot time for the next task. With SnapshotOffset 15, a 60 s task is
        /// shot 15 s after its start, while a 10 s task is shot at 10 / 2 = 5 s. A snapshot time
        /// already in the past drops the task from the computed schedule instead of queuing it.
        /// </summary>
        private void SetNextSnapshot()
        {
            ScheduleTask currTask = _scheduleState.NextTask;
            // Duration is parsed as a TimeSpan string, and its seconds are rounded to a whole
            // number.
            int durationSeconds = Convert.ToInt32(TimeSpan.Parse(currTask.Duration).TotalSeconds);
            int offset;
            if (durationSeconds <= _appSettings.SnapshotOffset)
                offset = durationSeconds / 2;
            else
                offset = _appSettings.SnapshotOffset;

            _nextSnapshot = _scheduleState.NextTask.StartDateTime.AddSeconds(offset);
            TimeSpan wait = _nextSnapshot.Subtract(DateTime.Now);

            if (wait.TotalSeconds < 0)
            {
                _scheduleState.RemoveTaskFromComputedSchedule(currTask);
                return;
            }
            lock (_snapshotsTasks)
                _snapshotsTasks.Enqueue(currTask);
            // Captured so the continuation can tell whether a Stop happened while it waited.
            int stops = _stops;

            // The continuation runs on a thread-pool thread when the wait ends and pairs itself
            // with the oldest queued task.
            Task.Delay(wait).ContinueWith((t) =>
            {
                ScheduleTask actual, mustBe;
                lock (_snapshotsTasks)
                {
                    // A Stop since this delay began cleared its entry; the queue may hold a new
                    // run's.
                    if(stops != _stops || _snapshotsTasks.Count == 0)
                        return;
                    actual = _scheduleState.CurrentTask;
                    mustBe = _snapshotsTasks.Dequeue();
                }

                // With an offset of at most one second, a snapshot taken in the same second as the
                // task's start (compared through the "G" format) still counts, even if the current
                // task has not switched yet.
                bool isOnAirClear = _appSettings.SnapshotOffset <= 1 &&
                    DateTime.Now.ToString("G") == mustBe.StartDateTime.ToString("G");

                if (actual.Equals(mustBe) || isOnAirClear)
                {
                    string fileName = GetTaskFileName(mustBe);
                    if (SaveFrame(fileName))
                    {
                        LogManager.Write("Snapshot - " + fileName);
                        // After each saved snapshot, today's play report is copied too, so the
                        // temp folder holds the latest report for the next upload.
                        SaveLastReport(false);
                    }

                    else
                    {
                        LogManager.Write("Can't save snapshot. Snapshot - " + fileName);
                        BeginInvoke((Action)(() => _scheduleState.RemoveTaskFromComputedSchedule(mustBe)));
                    }

                }
                else
                {
                    LogManager.Write(string.Format(
                        "Can't make snapshot.\nCurrent task- {0}.\nMust be task - {1}",
                        actual, mustBe));
                    // Tasks that are mismatched or fail to save are removed from the computed
                    // schedule, on the UI thread that Refresh changes it on.
                    BeginInvoke((Action)(() => _scheduleState.RemoveTaskFromComputedSchedule(mustBe)));
                }

                t.Dispose();
            });

            LogManager.Write(string.Format("Find new movie. Movie - {0}, start - {1:G}, snapshot - {2:G}",
                currTask.GetMovieFileName(), currTask.StartDateTime, _nextSnapshot));
        }

        /// <summary>
        /// Each call adds another FormClosed handler, which stops whatever camera _camera holds
        /// when the form closes.
        /// </summary>
        private void InitCamera()
        {
            _camera.Init(_appSettings.Camera, _appSettings.TimeoutFtp);
            _camera.Start();

            FormClosed += (s, e) =>
            {
                _camera.Stop();
            };
        }

        /// <summary>
        /// Relies on the three rows Start added, whose column 0 holds their labels. Columns 1 to 3
        /// get Schedule_Position, the start time and the command arguments for the current block,
        /// the current task and the next task.
        /// </summary>
        private void FillTable()
        {
            ScheduleTask block = _scheduleState.CurrentBlock;
            ScheduleTask current = _scheduleState.CurrentTask;
            ScheduleTask next = _scheduleState.NextTask;

            scheduleTable.Rows[0].Cells[1].Value = $"{block.Schedule}_{block.Position}";
            scheduleTable.Rows[0].Cells[2].Value = block.StartDateTime.ToString("T");
            scheduleTable.Rows[0].Cells[3].Value = block.CommandArgs;

            scheduleTable.Rows[1].Cells[1].Value = $"{current.Schedule}_{current.Position}";
            scheduleTable.Rows[1].Cells[2].Value = current.StartDateTime.ToString("T");
            scheduleTable.Rows[1].Cells[3].Value = current.CommandArgs;

            scheduleTable.Rows[2].Cells[1].Value = $"{next.Schedule}_{next.Position}";
            scheduleTable.Rows[2].Cells[2].Value = next.StartDateTime.ToString("T");
            scheduleTable.Rows[2].Cells[3].Value = next.CommandArgs;

            nextSnapshot.Text = string.Format("Next snapshot: {0:T}", _nextSnapshot);
        }
        #endregion


        #region save

        /// <summary>
        /// Writes TempFolder\name.jpg. It falls back to the unresized frame when resizing returns
        /// null, and it can stamp the name and TextForImage on separate lines. Both images are
        /// disposed after saving, and the result is whether SaveJpg succeeded.
        /// </summary>
        private bool SaveFrame(string snapshotName)
        {
            string name = _appSettings.TempFolder + @"\" + snapshotName + ".jpg";

            Image img = _camera.Frame;
            Image resizedImg = ImageService.ResizeImage(img, _appSettings.ImageSize);

            if (resizedImg == null)
                resizedImg = img;

            if (_appSettings.AddTextIntoImg)
            {
                string textForImg = snapshotName;
                if (_appSettings.TextForImage != "")
                    textForImg += "\n" + _appSettings.TextForImage;

                resizedImg = ImageService.AddTextIntoImage(resizedImg, textForImg,
                    _appSettings.FontSize, _appSettings.TextPadding, _appSettings.TextDirection);
            }

            bool saved = ImageService.SaveJpg(resizedImg, name, _appSettings.ImageQuality);
            img?.Dispose();
            resizedImg?.Dispose();
            return saved;
        }


        /// <summary>
        /// Copies OnAirReportName_yyyyMMdd.PlayReport from ReportsFolder into TempFolder under the
        /// name GetReportFileName gives; with needYesterday the date is the previous day's. A
        /// missing report is only logged.
        /// </summary>
        private void SaveLastReport(bool needYesterday = false)
        {
            int onDays = needYesterday ? -1 : 0;
            string date = DateTime.Today.AddDays(onDays).ToString("yyyyMMdd");
            string reportName = _appSettings.OnAirReportName + "_" + date + ".PlayReport";
            string newReportName = GetReportFileName(reportName);
            string fileFrom = _appSettings.ReportsFolder + "\\" + reportName;
            string fileTo = _appSettings.TempFolder + "\\" + newReportName;

            if (File.Exists(fileFrom))
            {
                if (CopyReportWithConversion(fileFrom, fileTo))
                    LogManager.Write("Report file (" + reportName + ") saved as (" + newReportName + ")");
                else
                    LogManager.Write("Report file (" + reportName + ") can't save as (" + newReportName + "), see log-file");
            }
            else
                LogManager.Write("Report file (" + reportName + ") not exists");
        }




        #region Names

        /// <summary>
        /// Uses the block that is current at snapshot time, giving
        /// CommandArgs_MovieFileName_PlaceComment.
        /// </summary>
        private string GetTaskFileName(ScheduleTask task)
        {
            string block = _scheduleState.CurrentBlock.CommandArgs;
            return string.Format("{0}_{1}_{2}", block,
                task.GetMovieFileName(), _appSettings.PlaceComment);
        }

        /// <summary>
        /// Inserts "_" plus ReportComment before the extension: "Report_D.PlayReport" with comment
        /// "cam" becomes "Report_D_cam.PlayReport". Any directory part is dropped, and Replace
        /// removes every occurrence of the extension text from the name.
        /// </summary>
        private string GetReportFileName(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);

            fileName = fileInfo.Name.Replace(fileInfo.Extension, "") + "_" +
                _appSettings.ReportComment + fileInfo.Extension;
            return fileName;
        }
        #endregion

        /// <summary>
        /// Reads with the system default encoding, turns CRLF into LF and appends a closing
        /// &lt;/root&gt; line before writing. Any exception is logged and returned as false.
        /// </summary>
        private bool CopyReportWithConversion(string pathFrom, string pathTo)
        {
            try
            {
                string report = File.ReadAllText(pathFrom, Encoding.Default);
                report = report.Replace("\r\n", "\n");
                report += "</root>\n";

                File.WriteAllText(pathTo, report, Encoding.Default);

                return true;
            }
            catch (Exception exc)
            {
                LogManager.Write("CopyReportWithConversion: " + exc.Message);
                return false;
            }
        }


        /// <summary>
        /// Blocks the caller until a previous upload finishes, then uploads on a pool thread. Each
        /// file goes up under a unique temporary name, and any server copy with the real name is
        /// deleted before the rename. The local file is deleted only after the rename succeeds, so
        /// failed files stay in TempFolder for the next pass.
        /// </summary>
        private void UploadFiles(string logComment = "Started the transfer files from TEMP to FTP")
        {
            if (_uploadedTask != null && !_uploadedTask.IsCompleted)
            {
                _uploadedTask.Wait();
                _uploadedTask = null;
            }

            _uploadedTask = Task.Run(() =>
            {
                if (!_appSettings.PassedSettings["reportsUri"])
                    return;
                string[] files = Directory.GetFiles(_appSettings.TempFolder);
                if (files.Length == 0)
                    return;

                FtpManager ftp = new FtpManager(_appSettings.UploadServer,
                    _appSettings.TimeoutFtp, _appSettings.IsPosixOS,
                    _appSettings.AfterConnTimeout);

                LogManager.Write(logComment);

                foreach (string file in files)
                {
                    string fileName = new FileInfo(file).Name;
                    // The final server path is UploadServer, a backslash and the local file name.
                    Uri uriOnServer = new Uri(_appSettings.UploadServer + @"\" + fileName);
                    Uri uploadFile = ftp.UploadUniqueFile(file);

                    if (uploadFile != null)
                    {
                        bool fileDeleted = true;

                        if (ftp.FileExists(uriOnServer))
                            fileDeleted = ftp.DeleteFile(uriOnServer);

                        if (!fileDeleted)
                            LogManager.Write(fileName + " all ready exists on server and no deleted.");

                        if (fileDeleted && ftp.RenameFile(uploadFile, fileName))
                            File.Delete(file);
                    }
                    // Removes the temporary upload if it was not renamed away.
                    if (ftp.FileExists(uploadFile))
                        ftp.DeleteFile(uploadFile);
                }
                LogManager.Write("Finished transfers files to FTP");

                DeleteTmpFiles();
            });
        }

        #endregion

        #region form

        /// <summary>
        /// Minimizing hides the window from the taskbar and shows the tray icon;
        /// NotifyIcon_DoubleClick reverses both.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = false;
                notifyIcon.Visible = true;
            }
        }

        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            notifyIcon.Visible = false;
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Settings are reapplied whatever the dialog's result, so the camera, title and Start
        /// button follow the saved config.
        /// </summary>
        private void SettingsBtn_Click(object sender, EventArgs e)
        {
            SettingsForm settings = new SettingsForm(_appSettings);
            settings.ShowDialog();
            settings.Dispose();

            ApplyCurrentSettings();
        }

        private void StartBtn_Click(object sender, EventArgs e)
        {
            if (_timers["onAir"].Enabled)
                Stop();
            else
                Start();
        }

        /// <summary>
        /// Asks for confirmation only while running; answering No cancels the close.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_timers["onAir"].Enabled)
            {
                if (MessageBox.Show("Do you really want to close working program?", "Program is working",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    e.Cancel = true;
            }
        }
        #endregion
    }
}
