using CallaTia;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The base form of the newer screens with search panel and tab pages: everything it offers is
	/// the one of FenvitoBaseForm4, but the OK, Abbrechen and Erweitern buttons stand on the form
	/// itself, where the derived screens place and order them.
	/// </summary>
	public class FenvitoBaseForm2 : FenvitoBaseForm4
	{
		public FenvitoBaseForm2()
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(LizenzTyp Lizenztyp, string Role) : base(Lizenztyp, Role)
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(LizenzTyp Lizenztyp, Rolle Rolle) : base(Lizenztyp, Rolle)
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(LizenzTyp[] Lizenztypen, string Role) : base(Lizenztypen, Role)
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(LizenzTyp[] Lizenztypen, Rolle Rolle) : base(Lizenztypen, Rolle)
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(User User, LizenzTyp Lizenztyp, string Role) : base(User, Lizenztyp, Role)
		{
			KnöpfeAufsFormular();
		}

		public FenvitoBaseForm2(User User, LizenzTyp Lizenztyp, Rolle Rolle) : base(User, Lizenztyp, Rolle)
		{
			KnöpfeAufsFormular();
		}
	
		private void KnöpfeAufsFormular()
		{
			Controls.AddRange(new System.Windows.Forms.Control[] { buErweitern, buOK, buAbbrechen });
		}

		/// <summary>
		/// Places the buttons at the bottom of the form, right-aligned to the search panel with
		/// 10 px gaps, as the other base forms with buttons on the form do. In the search dialog a
		/// search panel that reaches below them ends above them.
		/// </summary>
		public override void UpdateButtonLocation()
		{
			int yPos = ClientSize.Height - buOK.Height - 5;
			if (SuchDialogModus && MySuchPanel.Dock == System.Windows.Forms.DockStyle.None && MySuchPanel.Bottom > yPos - 5)
				MySuchPanel.Height = yPos - 5 - MySuchPanel.Top;
			buErweitern.Location = new System.Drawing.Point(MySuchPanel.Bounds.Right - buErweitern.Width, yPos);
			buAbbrechen.Location = new System.Drawing.Point(buErweitern.Left - buAbbrechen.Width - 10, yPos);
			buOK.Location = new System.Drawing.Point(buAbbrechen.Left - buOK.Width - 10, yPos);
		}
	}
}
