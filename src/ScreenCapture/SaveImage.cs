/*
 * Saves a bitmap as PNG in the user's Pictures folder, creating the folder if needed; the file is
 * named from local time down to milliseconds.
 */
namespace ScreenCapture
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    public static class SaveImage
    {
        public static void Save(Bitmap bitmap)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            Directory.CreateDirectory(folder);
            bitmap.Save(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png"), ImageFormat.Png);
        }
    }
}
