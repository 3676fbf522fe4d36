using System;

namespace CaptureScreen
{
	public class ScreenCapturer
	{
		/// <summary>
		/// Copies the primary screen (SM_CXSCREEN/SM_CYSCREEN size) into a new Bitmap; returns null
		/// if the screen has no size. System.Drawing copies the screen on Windows and on X11, where
		/// the GDI/USER32 calls (GetDC, CreateCompatibleBitmap, BitBlt) don't exist.
		/// </summary>
		public static System.Drawing.Bitmap GetDesktopImage() 
		{
            SIZE size;
            System.Drawing.Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            size.cx = screen.Width;
            size.cy = screen.Height;
 
            if (size.cx > 0 && size.cy > 0)
            {   
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(size.cx, size.cy);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(screen.Location, System.Drawing.Point.Empty, bmp.Size, System.Drawing.CopyPixelOperation.SourceCopy);
                }
                GC.Collect();
                return bmp;
            }
            return null;
		}
	}
}
