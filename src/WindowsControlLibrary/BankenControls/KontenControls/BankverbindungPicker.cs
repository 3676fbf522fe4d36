using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.BankenControls.KontenControls
{
	/// <summary>
	/// Shows the default account of a list of bank accounts (account number and bank); the search
	/// button opens the list (BankverbSuchDialog) to add, edit and delete accounts.
	/// </summary>
	public class BankverbindungPicker : BasePicker
	{
		public User user;
		private Bankverbindungen bankverbindungen;
		private bool mandantenverbindung;
		private Änderungsverfolgung.History geschäftspartnerHistory;

		public BankverbindungPicker()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bankverbindungen Bankverbindungen
		{
			get { return bankverbindungen; }
			set
			{
				bankverbindungen = value;
				Bankverbindung standard = null;
				if (value != null)
				{
					foreach (Bankverbindung bv in value)
					{
						if (bv.Standard) standard = bv;
					}
				}
				Nummer = standard == null ? "" : standard.Kontonummer;
				tbBezeichnung.Text = standard == null || standard.Bank == null ? "" : standard.Bank.Name;
				OnAuswahlGeändert();
			}
		}

		/// <summary>
		/// Accounts of the mandant itself (passed on to the entry form).
		/// </summary>
		public bool Mandantenverbindung
		{
			get { return mandantenverbindung; }
			set { mandantenverbindung = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Änderungsverfolgung.History GeschäftspartnerHistory
		{
			get { return geschäftspartnerHistory; }
			set { geschäftspartnerHistory = value; }
		}

		public override int DatensatzID
		{
			get { return bankverbindungen == null ? -1 : bankverbindungen.BankverbindungenID; }
			set { Bankverbindungen = new Bankverbindungen(user ?? User.Current, value); }
		}

		protected override void PickerValidating()
		{
			// The number box only shows the default account; typed text is put back.
			Bankverbindungen = bankverbindungen;
		}

		protected override bool Suchen()
		{
			if (bankverbindungen == null) return false;
			using (BankverbSuchDialog dlg = new BankverbSuchDialog(bankverbindungen, geschäftspartnerHistory, false, mandantenverbindung))
			{
				dlg.ShowDialog(this);
			}
			Bankverbindungen = bankverbindungen;
			return true;
		}
	}
}
