using System;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls;
using DatabaseLibrary;


namespace WindowsControlLibrary.AnschriftControls
{
	/// <summary>
	/// Base for pop-up helpers that list candidates under a text field; subclasses fill the list
	/// and decide what a confirmed row writes back.
	/// </summary>
	public class InputHelperPopup : Form
	{
		protected DB_Connection dbConn;

		// Eine komponente, die das Popup öffnet ( RefPos )
		protected Control refPos;
		protected int dx, dy;

		// speichert die letzte Kontrolle, die eine Nachricht ans Popup geschickt hat
		protected System.Object lastMessageFrom;

		protected WindowsControlLibrary.SpecialControls.FenvitoVirtualListView lvList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public InputHelperPopup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With no current user the form is left with only its designer setup.
			if(User.Current == null) return;

		}

		public InputHelperPopup(DB_Connection DBConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Without a current user, no translation, connection or key handlers are set up, so
			// the list stays inert.
			if(WindowsControlLibrary.Benutzerverwaltung.User.Current == null) return;

			Sprachtools.ControlÜbersetzen(this);

			dbConn = DBConn;

			// Key and activation handlers are only wired in this constructor; the parameterless
			// one leaves the list without them.
			lvList.KeyDown += KeyWasPressed;
			lvList.ItemActivate += ItemWasActivated;
		}





		/// <summary>
		/// IDX is a row index into the list; the base does nothing, so a subclass must override to
		/// apply the choice.
		/// </summary>
		protected virtual void ConfirmSelection(int IDX)
		{

		}


		/// <summary>
		/// Die mit uns verbundene Komponente schickt Nachrichten mittels eines
		/// TextBox.TextChanged-Events. Zur Vermeidung unvollständiger Eingaben bzw von 
		/// Update-loops sollte wir erst informiert werden, wenn die andere Komponente 
		/// entweder was vollständig eingegeben hat, oder nicht mehr den focus hat.
		/// In beiden Fällen sollte diese Prozedur aufgerufen werden.
		/// Das muß dann aber jeweils von der Klasse erledigt werden, die die
		/// InputHelperPopup-Klasse nutzt.
		/// </summary>
		public virtual void NotifyChange(System.Object Komponente)
		{

		}


		/// <summary>
		/// DX and DY are offsets added to the reference control's location when the popup is first
		/// placed.
		/// </summary>
		public void SetPos(Control RefPos, int DX, int DY)
		{
			refPos = RefPos;
			dx = DX;
			dy = DY;
		}


		/// <summary>
		/// Niemals SHOW aufrufen ! bendet das ganze in einer Exception, die
		/// niemand abfängt
		/// </summary>
		public virtual void ShowPopup(Control Komponente)
		{

		}


		private void ItemWasActivated(System.Object sender, System.EventArgs e)
		{
			// Reads FocusedItem without a null check, so activation needs a focused row.
			if(lvList.FocusedItem.Index != -1) {
				int IDX = lvList.FocusedItem.Index;
				this.ConfirmSelection(IDX);
			}
		}


		protected void KeyWasPressed (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape) Hide();
		}


		/// <summary>
		/// Lets the owning field forward navigation keys; returns true when the key was consumed,
		/// false so the caller handles it normally.
		/// </summary>
		public bool NotifyKeys(ref Message msg, Keys keyData)
		{
			switch(keyData) {
				case Keys.Up:
					lvList.SelectPrevItem();
					break; 

				case Keys.Down:
					lvList.SelectNextItem();
					break;

				case Keys.PageUp:
					lvList.PageUp();
					break; 

				case Keys.PageDown:
					lvList.PageDown();
					break;

				case Keys.Return:
					// Only the first selected row is confirmed; with nothing selected, Return is
					// consumed but does nothing.
					if(lvList.SelectedIndices.Count!=0) ConfirmSelection(lvList.SelectedIndices[0]);
					break;

				case Keys.Escape:
					Hide();
					break; 

				default:
					return false;
			}
			return true;
		}


		/// <summary>
		/// Closing is always cancelled and the form hidden, so the same instance can be shown again
		/// and Close() only hides it.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Popup niemals zerstören
			e.Cancel = true;
			Hide();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvList = new WindowsControlLibrary.SpecialControls.FenvitoVirtualListView();
			this.SuspendLayout();
			// 
			// lvList
			// 
			this.lvList.AllowColumnReorder = true;
			this.lvList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvList.FullRowSelect = true;
			this.lvList.GridLines = true;
			this.lvList.HideSelection = false;
			this.lvList.Location = new System.Drawing.Point(0, 0);
			this.lvList.Name = "lvList";
			this.lvList.Protected = false;
			this.lvList.SekundärSortierung = null;
			this.lvList.Size = new System.Drawing.Size(370, 130);
			this.lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvList.TabIndex = 0;
			this.lvList.UseCompatibleStateImageBehavior = false;
			this.lvList.View = System.Windows.Forms.View.Details;
			// 
			// InputHelperPopup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 130);
			this.Controls.Add(this.lvList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputHelperPopup";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
