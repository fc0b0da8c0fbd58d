/*
 * Shows a modal waiting dialog that closes itself after 5 seconds. Its progress bar counts down
 * from 100 by 2 every 100 ms and reaches 0 as the close fires. ShowCanceledDialog returns OK
 * unless Cancel was clicked, and the cancel flag is never reset, so after one cancel every later
 * call returns Cancel. Closing stops both timers and refills the bar, so the same instance can be
 * shown again.
 */
using System;
using System.Windows.Forms;


namespace OnAirReportTransporter
{
    public partial class OnAirWaiter : Form
    {
        private bool _isCanceled = false;
        private Timer _timer;
        private Timer _status;

        public OnAirWaiter()
        {
            InitializeComponent();

            _timer = new Timer
            {
                Interval = 5000
            };

            _status = new Timer
            {
                Interval = 100
            };

            _timer.Tick += (s, e) =>
            {
                Close();
            };
            _status.Tick += (s, e) =>
            {
                // 50 ticks of 2 take the bar from 100 to 0 in the 5000 ms before _timer closes the
                // dialog.
                progressBar.Value -= 2;
            };

            Load += (s, e) =>
            {
                _timer.Start();
                _status.Start();
            };
        }

        public DialogResult ShowCanceledDialog()
        {
            ShowDialog();
            if (!_isCanceled)
                return DialogResult.OK;
            else
                return DialogResult.Cancel;
        }

        public bool isCanceled
        {
            get
            {
                return _isCanceled;
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            _isCanceled = true;
            Close();
        }

        private void OnAirWaiter_FormClosing(object sender, FormClosingEventArgs e)
        {
            _timer.Stop();
            _status.Stop();
            progressBar.Value = 100;
        }
    }
}
