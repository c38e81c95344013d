/*
 * Builds the main window from code: the button opens a new selection overlay bound to this form,
 * and the check box mirrors its state into the one Config that overlays read.
 */
namespace ScreenCapture
{
    using System.Drawing;
    using System.Windows.Forms;

    public class Form1 : Form
    {
        private Button captureButton;
        private CheckBox zoomCheckBox;

        public Form1()
        {
            this.Config = new Config();
            this.Text = "ScreenCapture";
            this.ClientSize = new Size(200, 70);

            this.captureButton = new Button { Text = "Capture", Bounds = new Rectangle(10, 10, 180, 25) };
            // Every click opens a further ScreenForm1; passing this gives it access to Config.
            this.captureButton.Click += (sender, e) => new ScreenForm1(this).Show();

            this.zoomCheckBox = new CheckBox { Text = "Magnifier", Bounds = new Rectangle(10, 40, 180, 20) };
            this.zoomCheckBox.CheckedChanged += (sender, e) => this.Config.IsZoomVisible = this.zoomCheckBox.Checked;

            this.Controls.Add(this.captureButton);
            this.Controls.Add(this.zoomCheckBox);
        }

        public Config Config { get; private set; }
    }
}
