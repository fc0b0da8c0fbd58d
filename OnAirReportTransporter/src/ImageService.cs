using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace OnAirReportTransporter
{
    public static class ImageService
    {
        /// <summary>
        /// The image drawn at the given size, or null when it can't be made.
        /// </summary>
        public static Image ResizeImage(Image image, Size size)
        {
            try
            {
                var resized = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(resized))
                {
                    graphics.DrawImage(image, 0, 0, size.Width, size.Height);
                }
                return resized;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return null;
            }
        }

        /// <summary>
        /// Draws the text, lines split at \n, at padding from the corner that direction names:
        /// "Left-top", "Left-bottom", "Right-top" or "Right-bottom". Null when the image is null.
        /// </summary>
        public static Image AddTextIntoImage(Image image, string text, int fontSize, int padding, string direction)
        {
            if (image == null) return null;
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
            {
                string[] lines = text.Split('\n');
                float width = lines.Max(l => graphics.MeasureString(l, font).Width);
                float height = font.GetHeight(graphics) * lines.Length;
                float x = direction.StartsWith("Right") ? image.Width - padding - width : padding;
                float y = direction.EndsWith("bottom") ? image.Height - padding - height : padding;
                graphics.DrawString(string.Join("\n", lines), font, Brushes.White, x, y);
            }
            return image;
        }

        /// <summary>
        /// Writes the image as a JPEG of that quality (0 to 100), through a FileStream.
        /// </summary>
        public static bool SaveJpg(Image image, string path, int quality)
        {
            if (image == null) return false;
            try
            {
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                using (var stream = new FileStream(path, FileMode.Create))
                {
                    image.Save(stream, codec, parameters);
                }
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return false;
            }
        }
    }
}
