/*
 * Names the two camera kinds; the CameraType setting defaults to IP.
 */
namespace OnAirReportTransporter
{
    public enum CameraTypes
    {
        IP,
        Web
    }
}
