/*
 * Shows a green 200×150 window at screen position 40,40, captures the desktop and checks the
 * image's size and the colour at the window's client centre.
 */
using System.Drawing;
using System.Windows.Forms;
using CaptureScreen;
using Xunit;

namespace Fenvito.Tests.mail
{
	public class ScreenCaptureTests
	{
		[Fact]
		public void DesktopImageShowsTheScreenWithAnOpenWindow()
		{
			using (Form f = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), Size = new Size(200, 150), BackColor = Color.FromArgb(10, 200, 30) })
			{
				f.Show();
				// Twenty rounds of message pumping with 20 ms sleeps, about 400 ms, let the window
				// paint before the capture.
				for (int i = 0; i < 20; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				// Client centre converted to screen coordinates, used directly as the bitmap's
				// pixel position.
				Point inside = f.PointToScreen(new Point(f.ClientSize.Width / 2, f.ClientSize.Height / 2));

				using (Bitmap bmp = ScreenCapturer.GetDesktopImage())
				{
					Assert.Equal(Screen.PrimaryScreen.Bounds.Size, bmp.Size);
					Assert.Equal(f.BackColor.ToArgb(), bmp.GetPixel(inside.X, inside.Y).ToArgb());
				}
			}
		}
	}
}
