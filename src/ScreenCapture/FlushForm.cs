/*
 * Flashes a borderless topmost white form over a given rectangle, lowering its opacity by 0.1
 * every 30 ms until it is fully transparent, then disposes the timer and closes itself.
 */
namespace ScreenCapture
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// White flash over a captured screen rectangle that fades out and closes itself.
    /// </summary>
    public class FlushForm : Form
    {
        private Timer timer = new Timer { Interval = 30 };

        public FlushForm(Rectangle rect)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            // Manual placement makes the form keep the given Bounds instead of a system-chosen
            // position.
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = rect;
            this.BackColor = Color.White;
            this.TopMost = true;
            this.timer.Tick += this.Fade;
            this.timer.Start();
        }

        private void Fade(object sender, EventArgs e)
        {
            this.Opacity -= 0.1;
            if (this.Opacity <= 0)
            {
                this.timer.Dispose();
                this.Close();
            }
        }
    }
}
