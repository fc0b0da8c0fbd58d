/*
 * Holds an output image's width, height and quality as unsigned 16-bit values from 0 to 65535; the
 * properties only store and return them, with no range checks.
 */
namespace OnAirReportTransporter
{
    public struct OutputImage
    {
        private ushort _width;
        private ushort _heigth;
        private ushort _quality;

        public ushort Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public ushort Height
        {
            get
            {
                return _heigth;
            }
            set
            {
                _heigth = value;
            }
        }


        public ushort Quality
        {
            get
            {
                return _quality;
            }
            set
            {
                _quality = value;
            }
        }
    }
}
