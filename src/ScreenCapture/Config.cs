/*
 * Holds the magnifier switch that Form1's check box sets and overlays read.
 */
namespace ScreenCapture
{
    public class Config
    {
        public bool IsZoomVisible { get; set; }
    }
}
