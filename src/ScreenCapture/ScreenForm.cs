/*
 * Serves as the base for a full-screen overlay: it covers the whole virtual screen, tracks a
 * left-button drag as StartPos and NowPos, repaints on every pointer move and hands the finished
 * drag to the subclass's ScreenCapture on left release. Positions are client coordinates;
 * subLocation keeps the virtual screen's top-left, the offset to screen coordinates.
 */
namespace ScreenCapture
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless topmost form over the whole virtual screen that tracks a left-button drag in
    /// client coordinates.
    /// </summary>
    public abstract class ScreenForm : Form
    {
        protected Form1 form;
        protected Point subLocation;

        protected ScreenForm(Form1 form)
        {
            this.form = form;
            // This can be negative with monitors left of or above the primary one.
            this.subLocation = SystemInformation.VirtualScreen.Location;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = SystemInformation.VirtualScreen;
            this.TopMost = true;
        }

        protected Config Config
        {
            get { return this.form.Config; }
        }

        protected bool Drag { get; private set; }

        protected Point StartPos { get; private set; }

        protected Point NowPos { get; private set; }

        protected Rectangle GetRectangle(Point a, Point b)
        {
            // Corners may come in any order: (380, 260) and (320, 230) give a 60 × 30 rectangle at
            // (320, 230).
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        protected abstract void ScreenCapture();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.StartPos = this.NowPos = e.Location;
                this.Drag = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.NowPos = e.Location;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.NowPos = e.Location;
                this.Drag = false;
                // Drag is already false when ScreenCapture runs.
                this.ScreenCapture();
            }
        }
    }
}
