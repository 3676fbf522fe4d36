/*
 * Base user control with a ProtectedSperre flag for IProtectableSperre. When its window handle is
 * destroyed outside the designer while a current user exists, it calls the overridable
 * BenutzereinstellungenSpeichern hook, which does nothing here. Font is hidden from the property
 * grid and from designer serialization, but reads and writes still go to the base control.
 */
namespace WindowsControlLibrary
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;

	using Fenvito.Dal.Schema;
	using WindowsControlLibrary.Benutzerverwaltung;
	using Fenvito.Globalization;
	using DatabaseLibrary;
	using Fenvito.Rechte;

	public partial class FenvitoUserControl : System.Windows.Forms.UserControl, IProtectableSperre
	{
		private bool protectableSperre;

		public FenvitoUserControl()
		{
			InitializeComponent();
		}

		[DefaultValue(false)]
		public bool ProtectedSperre 
		{
			get 
			{
				return protectableSperre;
			}
			set 
			{
				protectableSperre = value;
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed (e);

			if(!DesignMode && User.Current != null ) 
				BenutzereinstellungenSpeichern();
		}

		protected virtual void BenutzereinstellungenSpeichern() 
		{}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				base.Font = value;
			}
		}
	}
}
