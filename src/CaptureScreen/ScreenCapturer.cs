using System;

namespace CaptureScreen
{
	public class ScreenCapturer
	{
		/// <summary>
		/// Copies the primary screen (SM_CXSCREEN/SM_CYSCREEN size) into a new Bitmap; returns null
		/// if no compatible bitmap can be created.
		/// </summary>
		public static System.Drawing.Bitmap GetDesktopImage() 
		{
            SIZE size;
			IntPtr hBitmap;
            IntPtr hDC = PlatformInvokeUSER32.GetDC(PlatformInvokeUSER32.GetDesktopWindow());
            IntPtr hMemDC = PlatformInvokeGDI32.CreateCompatibleDC(hDC);
            size.cx = PlatformInvokeUSER32.GetSystemMetrics(PlatformInvokeUSER32.SM_CXSCREEN);
            size.cy = PlatformInvokeUSER32.GetSystemMetrics(PlatformInvokeUSER32.SM_CYSCREEN);
            hBitmap = PlatformInvokeGDI32.CreateCompatibleBitmap(hDC, size.cx, size.cy);
 
            if (hBitmap != IntPtr.Zero)
            {   
				IntPtr hOld = (IntPtr) PlatformInvokeGDI32.SelectObject(hMemDC, hBitmap);
                PlatformInvokeGDI32.BitBlt(hMemDC, 0, 0, size.cx, size.cy, hDC, 0, 0, PlatformInvokeGDI32.SRCCOPY);
                // The original object must be selected back before DeleteDC, and the bitmap must
                // be deselected before FromHbitmap and DeleteObject.
                PlatformInvokeGDI32.SelectObject(hMemDC, hOld);
                PlatformInvokeGDI32.DeleteDC(hMemDC);
                PlatformInvokeUSER32.ReleaseDC(PlatformInvokeUSER32.GetDesktopWindow(), hDC);
                // FromHbitmap makes its own GDI+ copy, so the GDI handle can be deleted right
                // after.
                System.Drawing.Bitmap bmp = System.Drawing.Image.FromHbitmap(hBitmap);
                PlatformInvokeGDI32.DeleteObject(hBitmap);
                GC.Collect();
                return bmp;
            }
            return null;
		}
	}
}
