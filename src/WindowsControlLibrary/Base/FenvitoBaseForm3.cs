using System.Drawing;
using System.Windows.Forms;
using CallaTia;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The base form whose search panel fills the left side and whose details (panelDetails) stand
	/// on the right, behind a splitter (splitterDetails). GetZWFS gives the window state of this
	/// layout.
	/// </summary>
	public class FenvitoBaseForm3 : FenvitoBaseForm4
	{
		protected Panel panelDetails;
		protected Splitter splitterDetails;
		protected Button buttonD;

		public FenvitoBaseForm3()
		{
			InitializeDetails();
		}

		public FenvitoBaseForm3(LizenzTyp Lizenztyp, string Role) : base(Lizenztyp, Role)
		{
			InitializeDetails();
		}

		public FenvitoBaseForm3(LizenzTyp Lizenztyp, Rolle Rolle) : base(Lizenztyp, Rolle)
		{
			InitializeDetails();
		}

		public FenvitoBaseForm3(User User, LizenzTyp Lizenztyp, string Role) : base(User, Lizenztyp, Role)
		{
			InitializeDetails();
		}

		private void InitializeDetails()
		{
			this.panelDetails = new Panel();
			this.splitterDetails = new Splitter();
			this.buttonD = new Button();
			this.SuspendLayout();
			// 
			// panelDetails
			// 
			this.panelDetails.Dock = DockStyle.Right;
			this.panelDetails.Name = "panelDetails";
			this.panelDetails.Size = new Size(400, 300);
			// 
			// splitterDetails
			// 
			this.splitterDetails.Dock = DockStyle.Right;
			this.splitterDetails.Name = "splitterDetails";
			this.splitterDetails.Size = new Size(5, 300);
			// 
			// buttonD
			// 
			this.buttonD.Name = "buttonD";
			this.buttonD.Size = new Size(75, 23);
			this.buttonD.Visible = false;
			this.Controls.Add(this.splitterDetails);
			this.Controls.Add(this.panelDetails);
			this.Controls.Add(this.buttonD);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The window state of the layout: as search dialog or as normal screen.
		/// </summary>
		public FenvitoFormWindowState GetZWFS()
		{
			return SuchDialogModus ? FenvitoFormWindowState.SucheNormal : FenvitoFormWindowState.Normal;
		}
	}
}
