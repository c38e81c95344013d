namespace ScreenCapture
{
    using System.Drawing;

    /// <summary>
    /// Geometry and frame of the magnifier that ScreenForm1 draws beside the pointer.
    /// </summary>
    public static class ZoomForm
    {
        /// <summary>
        /// Odd, so that one pixel of the zoom rectangle sits at its centre, under the pointer.
        /// </summary>
        private const int ZoomPixels = 15;
        private const int Scale = 8;

        public static readonly Size formSize = new Size(ZoomPixels * Scale, ZoomPixels * Scale);

        public static Rectangle GetZoomRectangle(Point pos)
        {
            return new Rectangle(pos.X - (ZoomPixels / 2), pos.Y - (ZoomPixels / 2), ZoomPixels, ZoomPixels);
        }

        public static Rectangle GetDrawRectangle(Point pos)
        {
            return new Rectangle(new Point(pos.X + 16, pos.Y + 16), formSize);
        }

        public static void DrawFrame(Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawRectangle(Pens.Gray, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                int center = (ZoomPixels / 2) * Scale;
                g.DrawRectangle(Pens.Red, center - 1, center - 1, Scale + 1, Scale + 1);
            }
        }
    }
}
