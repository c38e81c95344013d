/*
 * Shows a frozen, dimmed image of a screen area and lets the user drag out a selection, which is
 * cropped and saved. The constructor fills bitmap once through GDICapture.CaptureScreenAllEffect
 * for the area at subLocation. It then makes bitmapBlack as a darkened copy, and later paints and
 * the crop read only these bitmaps. OnPaint layers the darkened copy, the undimmed selection and
 * an optional zoom lens. ScreenCapture crops, saves, closes and shows a FlushForm over that area.
 */
namespace ScreenCapture
{
    using System.Drawing;
    using System.Windows.Forms;

    public class ScreenForm1 : ScreenForm
    {
        private Bitmap bitmap;
        private Bitmap bitmapBlack;
        private Bitmap bitmapZoom;

        public ScreenForm1(Form1 form)
            : base(form)
        {
            this.bitmap = new Bitmap(this.ClientSize.Width, this.ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);           
            GDICapture.CaptureScreenAllEffect(this.bitmap, new Rectangle(this.subLocation, this.ClientSize));

            this.bitmapBlack = (Bitmap)this.bitmap.Clone();
            using (Graphics g = Graphics.FromImage(this.bitmapBlack))
            {
                // Alpha 76 of 255 lays about 30% black over the copy, so unselected parts look
                // dimmed.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(76, 0, 0, 0)))
                {
                    g.FillRectangle(brush, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
                }
            }

            // Reused by every paint as the zoom lens canvas.
            this.bitmapZoom = new Bitmap(ZoomForm.formSize.Width, ZoomForm.formSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);            
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            g.DrawImageUnscaled(this.bitmapBlack, 0, 0);
            if (this.Drag)
            {
                Rectangle rect = this.GetRectangle(this.NowPos, this.StartPos);
                // Same rectangle as source and destination, so the selection shows undimmed pixels
                // exactly in place.
                g.DrawImage(this.bitmap, rect, rect, GraphicsUnit.Pixel);
            }

            if (this.Config.IsZoomVisible)
            {
                using (Graphics zg = Graphics.FromImage(this.bitmapZoom))
                {
                    zg.Clear(Color.Black);
                    // Half offset with nearest neighbour keeps each magnified pixel a sharp,
                    // aligned block.
                    zg.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    zg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    zg.DrawImage(this.bitmap, new Rectangle(new Point(0, 0), this.bitmapZoom.Size), ZoomForm.GetZoomRectangle(this.NowPos), GraphicsUnit.Pixel);
                    ZoomForm.DrawFrame(this.bitmapZoom);
                }
                
                g.DrawImage(this.bitmapZoom, ZoomForm.GetDrawRectangle(this.NowPos));
            }
        }

        /// <summary>
        /// Left empty so the background is not erased before OnPaint covers the client area, which
        /// avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void ScreenCapture()
        {
            Rectangle rect = this.GetRectangle(this.NowPos, this.StartPos);
            // A zero width or height would make the Bitmap constructor throw, so nothing is saved
            // but the form still closes.
            if (rect.Width != 0 && rect.Height != 0)
            {
                Bitmap bmp = new Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(this.bitmap, new Rectangle(new Point(0,0), rect.Size), rect, GraphicsUnit.Pixel);
                }
                SaveImage.Save(bmp);
            }

            this.Close();

            // Client coordinates map back to the captured area, e.g. (10,10) with subLocation
            // (1920,0) becomes (1930,10).
            rect.X += this.subLocation.X;
            rect.Y += this.subLocation.Y;
            FlushForm form = new FlushForm(rect);
            form.Show(this.form);
        }
    }
}
