/*
 * Describes a camera source that yields frames as System.Drawing images.
 */
using System.Drawing;

namespace OnAirReportTransporter
{
    interface ISLCamera
    {
        Image Frame { get; }

        void Init(string camera, int timeout);
        void Start();
        void Stop();
    }
}
