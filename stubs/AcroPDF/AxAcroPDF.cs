// Stand-in for Adobe Reader's ActiveX viewer (AxAcroPDFLib.AxAcroPDF, an aximp wrapper of AcroPDF.dll).
// No Acrobat runs here: the control takes the file that it is to show and paints its name, without
// rendering the PDF; LoadFile fails, as the viewer does, when the file is missing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
	public class AxAcroPDF : Control, ISupportInitialize
	{
		private string file;
		private string view = "";
		private string namedDest = "";

		public AxHost.State OcxState { get; set; }

		/// <summary>The file loaded last, or null.</summary>
		public string FileName => file;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public bool LoadFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
				return false;
			file = fileName;
			Invalidate();
			return true;
		}

		public void setView(string viewMode) => view = viewMode ?? "";

		public void setNamedDest(string namedDest) => this.namedDest = namedDest ?? "";

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (file != null)
				TextRenderer.DrawText(e.Graphics, Path.GetFileName(file) + (namedDest.Length > 0 ? " #" + namedDest : ""), Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
