/*
 * Draws a top-aligned tab strip itself while custom painting is on: tabs are rendered into an
 * off-screen 32-bit premultiplied bitmap, and the bitmap is copied over the parent's background.
 * The bitmap is rebuilt on size, selection and font changes and on message 276. Each rebuild sets
 * the redraw flag, so the next OnPaint renders the tabs into it again; other paints reuse the
 * cached image. Unselected tabs are drawn from last to first and the selected tab last, so it
 * overlaps its neighbours. With custom painting off, painting falls back to the base TabControl.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls;

public class FenvitoCustomDrawTabControl : TabControl
{
	/// <summary>
	/// Starts true, so the constructor always takes the custom-paint branch; only the CustomPaint
	/// setter also changes the control styles.
	/// </summary>
	public bool customPaint = true;

	private Bitmap _buffer;

	private bool _redraw;

	[DefaultValue(typeof(bool), "true")]
	[RefreshProperties(RefreshProperties.All)]
	[Category("Appearance")]
	public bool CustomPaint
	{
		get
		{
			return customPaint;
		}
		set
		{
			if (customPaint != value)
			{
				customPaint = value;
				// These styles switch between painting by this class and painting by the native
				// control; Invalidate repaints in the new mode.
				SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, value);
				Invalidate();
			}
		}
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public new TabAlignment Alignment
	{
		// Always reports Top, and the setter ignores the value passed, so tabs stay on top
		// whatever a caller or the designer sets.
		get
		{
			return TabAlignment.Top;
		}
		set
		{
			base.Alignment = TabAlignment.Top;
		}
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public new TabAppearance Appearance
	{
		get
		{
			return base.Appearance;
		}
		// Ignores the value and forces Normal, so the getter always yields Normal.
		set
		{
			base.Appearance = TabAppearance.Normal;
		}
	}

	public bool Redraw
	{
		get
		{
			return _redraw;
		}
		// Only true has an effect; the flag is cleared solely in OnPaint, once the buffer has been
		// repainted.
		set
		{
			if (value)
			{
				_redraw = true;
				Invalidate();
			}
		}
	}

	[DllImport("user32.dll", EntryPoint = "SendMessage")]
	public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	public FenvitoCustomDrawTabControl()
	{
		if (customPaint)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			// Reading Handle inside the font handler creates the native window during construction
			// and passes it the initial font.
			OnFontChanged(new EventArgs());
		}
		Alignment = TabAlignment.Top;
		Appearance = TabAppearance.Normal;
	}

	/// <summary>
	/// Disposes any old buffer and allocates one of ClientSize only when DisplayRectangle has
	/// positive size; otherwise _buffer stays null and OnPaint draws straight to the screen.
	/// </summary>
	private void InitGraphicsBuffer()
	{
		if (!customPaint)
		{
			return;
		}
		if (_buffer != null)
		{
			_buffer.Dispose();
			_buffer = null;
		}
		if (DisplayRectangle.Width > 0 && DisplayRectangle.Height > 0)
		{
			_buffer = new Bitmap(base.ClientSize.Width, base.ClientSize.Height, PixelFormat.Format32bppPArgb);
			Redraw = true;
		}
	}

	/// <summary>
	/// Left empty so no separate erase happens; OnPaint supplies the background itself.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs pevent)
	{
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if (customPaint)
		{
			if (_buffer == null)
			{
				PaintAll(e.Graphics);
				return;
			}
			// Tabs are re-rendered only after a rebuild or Redraw = true; otherwise the cached
			// image is just copied.
			if (Redraw)
			{
				_redraw = false;
				using Graphics g = Graphics.FromImage(_buffer);
				PaintAll(g);
			}
			// The parent is painted first, so the areas PaintAll cleared to transparent show the
			// parent through.
			PaintTransparentBackground(e);
			e.Graphics.DrawImageUnscaled(_buffer, Point.Empty);
		}
		else
		{
			base.OnPaintBackground(e);
			base.OnPaint(e);
		}
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		InitGraphicsBuffer();
		base.OnSizeChanged(e);
	}

	protected override void OnSelectedIndexChanged(EventArgs e)
	{
		InitGraphicsBuffer();
		base.OnSelectedIndexChanged(e);
	}

	protected override void OnFontChanged(EventArgs e)
	{
		base.OnFontChanged(e);
		// Hands the font's native handle to the control, sends a second message and refreshes
		// styles; the buffer is rebuilt only while visible.
		IntPtr wParam = Font.ToHfont();
		SendMessage(base.Handle, 48u, wParam, new IntPtr(-1));
		SendMessage(base.Handle, 29u, IntPtr.Zero, IntPtr.Zero);
		base.UpdateStyles();
		if (base.Visible)
		{
			InitGraphicsBuffer();
		}
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	[DebuggerStepThrough]
	protected override void WndProc(ref Message mesg)
	{
		if (mesg.Msg == 276)
		{
			base.WndProc(ref mesg);
			// Rebuilding also sets Redraw, so the next paint re-renders the tabs.
			InitGraphicsBuffer();
		}
		else
		{
			base.WndProc(ref mesg);
		}
	}

	private void PaintAll(Graphics g)
	{
		if (base.ClientRectangle.Width > 0 && base.ClientRectangle.Height > 0)
		{
			g.Clear(Color.Transparent);
			g.SmoothingMode = SmoothingMode.HighSpeed;
			// Example: with three tabs and index 1 selected, tabs 2 and 0 are drawn, then tab 1 on
			// top.
			for (int i = base.TabCount - 1; i >= 0; i--)
			{
				if (i != base.SelectedIndex)
				{
					DrawTab(g, i);
				}
			}
			if (base.SelectedIndex > -1)
			{
				DrawTab(g, base.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// Shifts each tab one pixel right. An unselected rect at Y=2,H=20 becomes Y=3,H=19; a selected
	/// one becomes Y=1,H=23 when Y &gt; 0. A negative index gives an empty rectangle.
	/// </summary>
	private Rectangle GetTabRectangle(int i)
	{
		if (i < 0)
		{
			return default(Rectangle);
		}
		Rectangle tabRect = GetTabRect(i);
		tabRect.X++;
		if (i != base.SelectedIndex)
		{
			tabRect.Y++;
			tabRect.Height--;
		}
		else if (tabRect.Y > 0)
		{
			tabRect.Y--;
			tabRect.Height += 3;
		}
		return tabRect;
	}

	private void DrawTab(Graphics g, int i)
	{
		Rectangle tabRectangle = GetTabRectangle(i);
		g.FillRectangle(GetTabBackgroundBrush(i), tabRectangle);
		g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		if (base.SelectedIndex == i)
		{
			using (Brush brush = new SolidBrush(Color.Black))
			{
				g.DrawString(TabPages[i].Text, Font, brush, tabRectangle);
			}
		}
		else if (TabPages[i].Enabled)
		{
			using (Brush brush = new SolidBrush(Color.Blue))
			{
				g.DrawString(TabPages[i].Text, Font, brush, tabRectangle);
			}
		}
		else
		{
			using (Brush brush = new SolidBrush(Color.Gray))
			{
				g.DrawString(TabPages[i].Text, Font, brush, tabRectangle);
			}
		}
		// Fills a dark gray area two pixels larger on every side than the page, so a band remains
		// around the page.
		Rectangle bounds = TabPages[i].Bounds;
		g.FillRectangle(new SolidBrush(Color.FromArgb(255, 101, 101, 101)), bounds.X - 2, bounds.Y - 2, bounds.Width + 4, bounds.Height + 4);
	}

	/// <summary>
	/// Selected tabs use Control/ControlLightLight, disabled tabs flat ControlDark. Blend factors
	/// 0, 0.5, 1, 1 at positions 0, 0.5, 0.51, 1 give half blend at the middle and full dark just
	/// after. A new brush is created on each call.
	/// </summary>
	protected virtual Brush GetTabBackgroundBrush(int index)
	{
		Color color = SystemColors.ControlDark;
		Color color2 = SystemColors.ControlLight;
		if (base.SelectedIndex == index)
		{
			color = SystemColors.Control;
			color2 = SystemColors.ControlLightLight;
		}
		else if (!TabPages[index].Enabled)
		{
			color2 = color;
		}
		Rectangle tabRect = GetTabRect(index);
		tabRect.Inflate(3, 3);
		tabRect.X--;
		tabRect.Y--;
		LinearGradientBrush brush = new LinearGradientBrush(tabRect, color2, color, LinearGradientMode.Vertical)
		{
			Blend = new Blend
			{
				Factors = new float[4] { 0f, 0.5f, 1f, 1f },
				Positions = new float[4] { 0f, 0.5f, 0.51f, 1f }
			}
		};
		return brush;
	}

	protected void PaintTransparentBackground(PaintEventArgs e)
	{
		if (Parent == null)
		{
			return;
		}
		// The clip rectangle is moved into parent coordinates and the transform shifted by
		// -Location, so the parent paints the area behind this control; the state is restored even
		// if the parent throws.
		Rectangle rectangle = new Rectangle(e.ClipRectangle.Location, e.ClipRectangle.Size);
		rectangle.Offset(Location);
		GraphicsState gstate = e.Graphics.Save();
		e.Graphics.TranslateTransform(-base.Location.X, -base.Location.Y);
		e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
		PaintEventArgs paintEventArgs = new PaintEventArgs(e.Graphics, rectangle);
		try
		{
			InvokePaintBackground(Parent, paintEventArgs);
			InvokePaint(Parent, paintEventArgs);
		}
		finally
		{
			e.Graphics.Restore(gstate);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && _buffer != null)
		{
			_buffer.Dispose();
			_buffer = null;
		}
		base.Dispose(disposing);
	}
}
