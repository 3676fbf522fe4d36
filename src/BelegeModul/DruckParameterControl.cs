/*
 * Shows print options for documents in a checked list and packs the checked items into one integer
 * bit mask. A Fill method replaces the list contents first, and then Flags reads or sets the check
 * marks. Items that are EnumWrapper contribute their own ID, while any other item uses the bit at
 * its list position. When the user checks Belegnummer2 or Belegnummer2Alternativ, the other one is
 * unchecked. The autoCheckModus flag keeps that programmatic uncheck from running the handler
 * again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Fenvito.Globalization;

using WindowsControlLibrary;
using DatabaseLibrary.Base;
using FenvitoNT;
using PublicCoreLibrary;
using PublicCoreLibrary.Classes;
using PublicCoreLibrary.DefaultBaseClasses;
using Interfaces;
using PublicCoreLibrary.Interfaces;
using PublicCoreLibrary.DatabaseApplications;
using PublicCoreLibrary.DatabaseApplications.ApplicationLogic;
using BelegeModul;

namespace BelegeModul
{
	/// <summary>
	/// Checkliste für die Druckeinstellungen von Belegen.
	/// </summary>
	public class DruckParameterControl : FenvitoCheckedListBox
	{ 
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True only while AusschließendeItemsEntwählen calls SetItemChecked. That call raises
		/// ItemCheck again, and OnItemCheck returns early on this flag.
		/// </summary>
		private bool autoCheckModus = false;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DruckParameterControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.IntegralHeight = false;
			this.MultiColumn = true;
			this.Size = new System.Drawing.Size(376, 272);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Konstruktor
		/// </summary>
		public DruckParameterControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemCheck);
		}

		#region Öffentliche Methoden

		/// <summary>
		/// Adds the integers 1 to 9, which gives nine items. None is an EnumWrapper, so in Flags
		/// the item at index i maps to bit i, and item "1" is bit 0.
		/// </summary>
		public void FillTeilsummen()
		{
			Items.Clear();
			for (int i = 0; i <= 8; i++)
				Items.Add(i+1);
		}
		/// <summary>
		/// Adds only the settings that have a label for this document type. A null label means the
		/// setting does not apply and it is skipped.
		/// </summary>
		public void FillBelegKopfDruckAnsicht(BelegTyp typ)
		{
			Items.Clear();
			foreach(BelegDruckeinstellungen einstellung in BelegDruckeinstellungen.GetValues())
			{
				if(BelegDruckeinstellungen.BelegDruckeinstellungenMitBelegSpezifischeBezeichnung(einstellung, typ) != null)
					Items.Add(BelegDruckeinstellungen.BelegDruckeinstellungenMitBelegSpezifischeBezeichnung(einstellung, typ));
			}
		}
		public void FillArtikelDruckAnsicht(BelegTyp typ)
		{
			Items.Clear();
			foreach(ArtikelDruckAnsicht einstellung in ArtikelDruckAnsicht.GetValues())
			{
				if(ArtikelDruckAnsicht.ArtikelDruckAnsichtMitBelegSpezifischeBezeichnung(einstellung, typ) != null)
					Items.Add(ArtikelDruckAnsicht.ArtikelDruckAnsichtMitBelegSpezifischeBezeichnung(einstellung, typ));
			}
		}
		/// <summary>
		/// Adds four fixed ArtikelDruckAnsicht entries in this order. Their positions or IDs decide
		/// how Flags maps them.
		/// </summary>
		public void FillTextDruckAnsicht()
		{
			Items.Clear();
			this.Items.Add(ArtikelDruckAnsicht.DruckUnterdrücken);
			this.Items.Add(ArtikelDruckAnsicht.Zusammenhalten);
			this.Items.Add(ArtikelDruckAnsicht.Quellzeile);
			this.Items.Add(ArtikelDruckAnsicht.Kundenposition);
		}

		private void SetGegenseitigAuschließendeCheckedItems(BelegDruckeinstellungen ansicht, ItemCheckEventArgs e)
		{
			// Only a new check enforces the exclusion. Unchecking either entry leaves the other
			// alone.
			if(e.NewValue != CheckState.Checked) return;
			if(ansicht.Equals(BelegDruckeinstellungen.Belegnummer2))
			{
				AusschließendeItemsEntwählen(BelegDruckeinstellungen.Belegnummer2Alternativ);
			}
			else if(ansicht.Equals(BelegDruckeinstellungen.Belegnummer2Alternativ))
			{
				AusschließendeItemsEntwählen(BelegDruckeinstellungen.Belegnummer2);
			}
		}

		/// <summary>
		/// Finds the first item equal to ansicht and unchecks it, then stops. i counts only items
		/// of type BelegDruckeinstellungen.
		/// </summary>
		private void AusschließendeItemsEntwählen(BelegDruckeinstellungen ansicht)
		{
			int i = 0;
			foreach(object o in this.Items)
			{
				if(o is BelegDruckeinstellungen)
				{
					BelegDruckeinstellungen koa = (BelegDruckeinstellungen)o;
					if(koa.Equals(ansicht))
					{
						this.autoCheckModus = true;
					
						this.SetItemChecked(i, false);
						this.autoCheckModus = false;
						break;
					}
					i++;
				}
			}
		}

		#endregion


		#region Öffentliche Eigenschaften

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Flags
		{
			// Example with the FillTeilsummen items: if indexes 0 and 2 are checked, the getter
			// returns 1 | 4 = 5.
			get
			{
				int val = 0;
				for(int i=0;i<Items.Count;i++)
				{
					if (Items[i] is EnumWrapper)
					{
						EnumWrapper wr = (EnumWrapper)Items[i];
						if(GetItemChecked(i)) val |= wr.ID;
					}
					else
					{
						val |= Convert.ToInt32(GetItemChecked(i)) <<i;
					}
				}

				return val;
			}
			// Every item is set, not only the checked ones, so any bit missing from value clears
			// its item. An EnumWrapper with ID 6 is checked if either bit 2 or bit 4 is set.
			set
			{
				for(int i=0;i<Items.Count;i++)
				{
					if (Items[i] is EnumWrapper)
					{
						EnumWrapper wr = (EnumWrapper)Items[i];
						bool SetCheck = (value & wr.ID) != 0;
						SetItemChecked(i, SetCheck);
					}
					else
					{
						bool SetCheck = ((value & (1 << i)) != 0);
						this.SetItemChecked(i, SetCheck);
					}

				}
				
			}
		}
		#endregion


		#region EventHandling

		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Returns while autoCheckModus is set, so the programmatic uncheck does not start a
			// second round.
			if(autoCheckModus || !(sender is FenvitoCheckedListBox)) return;
			FenvitoCheckedListBox clb = (FenvitoCheckedListBox)sender;
			// Uses the selected item as the one being changed. Other item types need no exclusion
			// and return here.
			if(clb == null || clb.SelectedItem == null || !(clb.SelectedItem is BelegDruckeinstellungen)) return;
			BelegDruckeinstellungen ansicht = (BelegDruckeinstellungen) clb.SelectedItem;
			if(ansicht == null) return;
			SetGegenseitigAuschließendeCheckedItems(ansicht, e);
		}

		#endregion
	}
}
