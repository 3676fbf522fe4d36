using System;
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.BankenControls.KreditkartenControls
{
	/// <summary>
	/// Shows one credit card of a card list (number and card company), at first the default card;
	/// the search button opens the list (KreditkartenSuchDialog) to pick, add, edit and delete
	/// cards.
	/// </summary>
	public class KreditkartenPicker : BasePicker
	{
		public User user;
		private Kreditkarten kreditkarten;
		private int kreditkartenID = -1;

		public KreditkartenPicker()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Kreditkarten Kreditkarten
		{
			get { return kreditkarten; }
			set
			{
				kreditkarten = value;
				Kreditkarte standard = value == null ? null : value.DefaultKreditkarte;
				KreditkartenID = standard == null ? -1 : standard.KreditkarteID;
			}
		}

		/// <summary>
		/// The ID (KredID) of the card shown.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int KreditkartenID
		{
			get { return kreditkartenID; }
			set
			{
				kreditkartenID = value;
				Kreditkarte karte = null;
				if (kreditkarten != null && DatensatzToolkit.IsValidID(value))
				{
					try { karte = new Kreditkarte(kreditkarten, value); }
					catch (ApplicationException) { }
				}
				Nummer = karte == null ? "" : karte.Kartennummer;
				tbBezeichnung.Text = karte == null ? "" : karte.Kartenname;
				OnAuswahlGeändert();
			}
		}

		public override int DatensatzID
		{
			get { return KreditkartenID; }
			set { KreditkartenID = value; }
		}

		protected override void PickerValidating()
		{
			// The number box only shows the chosen card; typed text is put back.
			KreditkartenID = kreditkartenID;
		}

		protected override bool Suchen()
		{
			if (kreditkarten == null) return false;
			using (KreditkartenSuchDialog dlg = new KreditkartenSuchDialog(kreditkarten))
			{
				dlg.ShowDialog(this);
				kreditkarten = dlg.Kreditkarten;
				KreditkartenID = dlg.KreditkartenID;
			}
			return true;
		}
	}
}
