/*
 * A combo box that adds new titles and opens editing through subscribed handlers, or, when none
 * are attached, by inserting into its database table or showing its own edit dialog, then refills
 * the list.
 */
namespace WindowsControlLibrary.SpecialControls {
	using DatabaseLibrary;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class EditableTitelComboBox : EditableComboBox {
		public EditableTitelComboBox() {
			InitializeComponent();
		}

		public EditableTitelComboBox(System.ComponentModel.IContainer Container) {
			Container.Add(this);
			InitializeComponent();
		}

		public event EventHandler Bearbeiten;
		public event NeuerEintragEventHandler NeuerEintrag;

		/// <summary>
		/// Returns true on success; a duplicate-entry exception from the handler or insert shows a
		/// notification and returns false, while other exceptions propagate.
		/// </summary>
		public override bool AddText(string NewText) {
			try {
				if ( (NeuerEintrag != null)) {
					var e = new NeuerEintragEventArgs(NewText);
					NeuerEintrag(this, e);

					FillComboBox();
				} else {
					// The new row takes the next free ID, with bAnzeigen set to false.
					var id = dbConn.NextAvailableID(Tabelle, AbfrageID);

					dbConn.InsertValues(Tabelle, new Parameter(AbfrageID, id), new Parameter(Abfragespalte, NewText), new Parameter("bAnzeigen", false));
					FillComboBox();
				}
				return true;
			} catch (DatabaseLibrary.Base.FenvitoDuplicateEntryException) {
				FenvitoEvents.Notification(Globalization.Sprachtools.Translate("Es existiert bereits ein Eintrag mit diesem Namen."));
				return false;
			}
		}

		public override void ShowEditDialog() {
			if (Bearbeiten != null) {
				Bearbeiten(this, new System.EventArgs());
				FillComboBox();
			} else {
				// The modal dialog is disposed before the list is refilled.
				using (var frm = new TitelComboContentEdit(this)) {
					frm.ShowDialog(FindForm());
				}

				FillComboBox();
			}
		}
	}
}
