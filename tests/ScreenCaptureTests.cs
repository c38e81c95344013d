/*
 * Drives the real forms in xUnit tests: each test shows Form1 and a gradient pattern form, opens
 * an overlay by clicking the Capture button, and calls the overlay's protected mouse and paint
 * handlers by reflection. Results are checked as new PNG files in Pictures and as pixels painted
 * into an offscreen bitmap; Dispose closes every open form between tests.
 */
namespace ScreenCapture.Tests
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    using Xunit;

    /// <summary>
    /// Runs the overlay as Form1 opens it, over a form at (300, 200) whose pixel (x, y) is
    /// (x, y, 128), so that a shifted or dimmed copy is told from the screen.
    /// </summary>
    public class ScreenCaptureTests : IDisposable
    {
        private static readonly string Pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        private Form1 main = new Form1();
        private Form pattern = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(300, 200, 200, 200) };

        public ScreenCaptureTests()
        {
            Bitmap image = new Bitmap(200, 200);
            for (int x = 0; x < 200; x++)
            {
                for (int y = 0; y < 200; y++)
                {
                    image.SetPixel(x, y, Color.FromArgb(x, y, 128));
                }
            }

            this.pattern.BackgroundImage = image;
            this.main.Show();
            this.pattern.Show();
            // Pumps messages for about 300 ms so both windows are on screen before anything is
            // captured.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        [Fact]
        public void ButtonOpensOverlayAndCheckBoxTurnsMagnifierOn()
        {
            // Setting Checked raises CheckedChanged, which copies the value into Config.
            this.main.Controls.OfType<CheckBox>().Single().Checked = true;
            Assert.True(this.main.Config.IsZoomVisible);

            ScreenForm1 overlay = this.OpenOverlay();
            Assert.Equal(SystemInformation.VirtualScreen.Size, overlay.ClientSize);
        }

        [Fact]
        public void DragSavesScreenPixelsAndClickSavesNothing()
        {
            ScreenForm1 overlay = this.OpenOverlay();
            string[] before = PngFiles();
            // Mouse positions are overlay client coordinates, which match screen coordinates only
            // when the virtual screen starts at (0, 0).
            Mouse(overlay, "OnMouseDown", 380, 260);
            Mouse(overlay, "OnMouseMove", 350, 240);
            Mouse(overlay, "OnMouseUp", 320, 230);
            Assert.True(overlay.IsDisposed);

            string file = PngFiles().Except(before).Single();
            using (Bitmap png = new Bitmap(file))
            {
                Assert.Equal(new Size(60, 30), png.Size);
                // The selection starts at screen (320, 230), pattern pixel (20, 30); its last
                // pixel (379, 259) is pattern (79, 59), as the right and bottom edges are
                // excluded.
                Assert.Equal(Color.FromArgb(20, 30, 128), png.GetPixel(0, 0));
                Assert.Equal(Color.FromArgb(79, 59, 128), png.GetPixel(59, 29));
            }

            File.Delete(file);
            overlay = this.OpenOverlay();
            // A click without movement gives an empty selection: the overlay still closes but no
            // file appears.
            Mouse(overlay, "OnMouseDown", 380, 260);
            Mouse(overlay, "OnMouseUp", 380, 260);
            Assert.True(overlay.IsDisposed);
            Assert.Equal(before, PngFiles());
        }

        [Fact]
        public void PaintDimsOutsideSelectionAndMagnifiesPointerWhenOn()
        {
            ScreenForm1 overlay = this.OpenOverlay();
            Mouse(overlay, "OnMouseDown", 350, 250);
            Mouse(overlay, "OnMouseMove", 400, 300);
            Bitmap shot = Paint(overlay);
            Assert.Equal(Color.FromArgb(80, 80, 128), shot.GetPixel(380, 280));
            // Outside the selection the blue 128 is expected dimmed into 80–100; inside, (380,
            // 280) keeps pattern pixel (80, 80).
            Assert.InRange(shot.GetPixel(330, 230).B, 80, 100);
            Assert.InRange(shot.GetPixel(476, 376).B, 80, 100);

            this.main.Config.IsZoomVisible = true;
            shot = Paint(overlay);
            // The magnifier sits at pointer (400, 300) plus 16, scaled 8 from a 15-pixel square
            // starting at (393, 293); (420, 320) is offset 4, cell 0, pattern (93, 93), and (532,
            // 432) is offset 116, cell 14, pattern (107, 107).
            Assert.Equal(Color.FromArgb(93, 93, 128), shot.GetPixel(420, 320));
            Assert.Equal(Color.FromArgb(107, 107, 128), shot.GetPixel(532, 432));
        }

        private static string[] PngFiles()
        {
            return Directory.Exists(Pictures) ? Directory.GetFiles(Pictures, "*.png") : new string[0];
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            Call(control, method, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        private static void Call(Control control, string method, EventArgs e)
        {
            // The OnXxx handlers are protected on Control; the virtual call reaches the overlay's
            // overrides.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        private static Bitmap Paint(Control control)
        {
            Bitmap shot = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(shot))
            {
                Call(control, "OnPaint", new PaintEventArgs(g, control.ClientRectangle));
            }

            return shot;
        }

        private ScreenForm1 OpenOverlay()
        {
            this.main.Controls.OfType<Button>().Single().PerformClick();
            return Application.OpenForms.OfType<ScreenForm1>().Last();
        }
    }
}
