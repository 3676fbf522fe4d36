using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls {

	/// <summary>
	/// Flat toolbar that paints its own bottom border.
	/// </summary>
	public class FenvitoToolBar : ToolBar {

		///<summary> 
		/// Erforderliche Designervariable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		public FenvitoToolBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// Draws a 3-pixel inset strip along the bottom edge after the base paint, so the
			// toolbar shows a sunken bottom border over the flat appearance.
			ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, Height - 3, Width, 3), SystemColors.Control, ButtonBorderStyle.Inset);
		}

		///<summary> 
		/// Die verwendeten Ressourcen bereinigen.
		///</summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		///<summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
		///</summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// FenvitoToolbar
			// 
			this.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.Name = "FenvitoToolbar";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
