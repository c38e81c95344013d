/*
 * Copies a screen rectangle into the top-left of a bitmap by BitBlt between the desktop's and the
 * bitmap's device contexts.
 */
namespace ScreenCapture
{
    using System;
    using System.Drawing;

    using Win32;

    public static class GDICapture
    {
        public static void CaptureScreenAllEffect(Bitmap bitmap, Rectangle rect)
        {
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                IntPtr srcHdc = screen.GetHdc();
                IntPtr hdc = g.GetHdc();
                // CAPTUREBLT also copies layered windows; rect is in screen coordinates.
                Gdi32.BitBlt(hdc, 0, 0, rect.Width, rect.Height, srcHdc, rect.X, rect.Y, BLT.SRCCOPY | BLT.CAPTUREBLT);
                g.ReleaseHdc(hdc);
                screen.ReleaseHdc(srcHdc);
            }
        }
    }
}
