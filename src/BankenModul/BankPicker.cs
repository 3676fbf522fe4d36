using System.ComponentModel;
using WindowsControlLibrary;
using WindowsControlLibrary.BankenControls;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace BankenModul
{
	/// <summary>
	/// Picks a bank by its BLZ: the number box takes the BLZ, the name box shows the bank. A BLZ
	/// that no bank has yet gives a new bank (Bank.LadenOderErstellen).
	/// </summary>
	public class BankPicker : BasePicker
	{
		private Bank bank;

		public BankPicker()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bank Bank
		{
			get { return bank; }
			set
			{
				bank = value;
				Nummer = value == null ? "" : value.BLZ;
				tbBezeichnung.Text = value == null ? "" : value.Name;
				OnAuswahlGeändert();
			}
		}

		public override int DatensatzID
		{
			get { return DatensatzToolkit.GetNullSafeID((IDatabaseRow)bank); }
			set { Bank = DatensatzToolkit.IsValidID(value) ? new Bank(value) : null; }
		}

		protected override void PickerValidating()
		{
			// An empty BLZ clears the selection without a lookup.
			Bank = Nummer == "" ? null : Bank.LadenOderErstellen(Nummer, "", "", "", "", "", "", "", "");
		}

		protected override bool Suchen()
		{
			PickerValidating();
			return bank != null;
		}
	}
}
