// Plain stand-in for AForge.Video.DirectShow, the webcam capture library: a webcam is a device
// that can't be had here, and the registry doesn't serve the library. It holds only the members
// the project calls. It lists one video input device; a started device raises NewFrame with a
// generated picture (a gradient with the time on it) every 40 ms until it is stopped.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; }
        public string MonikerString { get; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice)
                Add(new FilterInfo("Stand-in webcam", @"@device:pnp:\\?\stand-in#webcam#0"));
        }
    }

    public class VideoCaptureDevice
    {
        Thread _thread;
        volatile bool _running;

        public VideoCaptureDevice(string deviceMoniker)
        {
            Source = deviceMoniker;
        }

        public string Source { get; }

        public event AForge.Video.NewFrameEventHandler NewFrame;

        public void Start()
        {
            if (_running) return;
            _running = true;
            _thread = new Thread(() =>
            {
                while (_running)
                {
                    using (var frame = new Bitmap(640, 480))
                    {
                        using (var graphics = Graphics.FromImage(frame))
                        using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                            new Rectangle(0, 0, 640, 480), Color.DarkBlue, Color.Orange, DateTime.Now.Second * 6f))
                        {
                            graphics.FillRectangle(brush, 0, 0, 640, 480);
                            graphics.DrawString(DateTime.Now.ToString("T"), SystemFonts.DefaultFont, Brushes.White, 10, 10);
                        }
                        NewFrame?.Invoke(this, new AForge.Video.NewFrameEventArgs(frame));
                    }
                    Thread.Sleep(40);
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            _thread?.Join();
        }
    }
}
