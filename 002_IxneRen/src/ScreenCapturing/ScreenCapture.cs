using System.Drawing;
using System.Windows.Forms;

namespace ScreenCapturing
{
    /// <summary>
    /// The picture of the screen that the reports keep beside their files.
    /// </summary>
    static class ScreenCapture
    {
        public static object CapturePrimaryScreen()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Bitmap picture = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            return picture;
        }
    }
}
