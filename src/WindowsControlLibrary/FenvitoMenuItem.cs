using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Menu item type; adds no behaviour beyond MenuItem.
	/// </summary>
	public class FenvitoMenuItem : System.Windows.Forms.MenuItem
	{
		private System.ComponentModel.IContainer components;

		public FenvitoMenuItem(System.ComponentModel.IContainer container)
		{
			// Registering with the container makes the item disposed together with it.
			container.Add(this);
			InitializeComponent();
		}
		
		public FenvitoMenuItem(string Text) : base(Text)
		{
			InitializeComponent();
		}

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
		}
		#endregion
	}
}
