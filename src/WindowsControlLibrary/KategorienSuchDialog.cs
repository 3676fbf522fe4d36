/*
 * Dialog showing a category tree of the given type, with the category name as its title. A
 * double-click on the tree closes it with DialogResult.OK, and KategorienID then gives the tree's
 * selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenvito;
using Fenvito.Globalization;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary
{
	public class KategorienSuchDialog : WindowsControlLibrary.FenvitoDialog	{
		private KategorienControl groupTree;
		private System.ComponentModel.IContainer components;
		
		public int KategorienID {
			get {
				return groupTree.KategorienID;
			}
		}
		
		public KategorienSuchDialog(User user, int defaultSelectedID, KategorienTyp gruppenTyp, int lieferantID)	{
			// Must come first, because it creates groupTree, which is initialised and wired below.
			InitializeComponent();
			this.Text = Sprachtools.Translate("{0}", Kategorien.GetKategorienBezeichnung(gruppenTyp));
			groupTree.Init(gruppenTyp, lieferantID);
			groupTree.DoubleClick += new EventHandler(DoubleClicked);
		}
		
		private void DoubleClicked(object sender, EventArgs e) {
			this.DialogResult = DialogResult.OK;
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent(){
			this.groupTree = new KategorienControl();
			this.SuspendLayout();
			// 
			// groupTree
			// 
			this.groupTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupTree.Location = new System.Drawing.Point(0, 9);
			this.groupTree.Name = "groupTree";
			this.groupTree.SelectedNode = null;
			this.groupTree.Size = new System.Drawing.Size(264, 188);
			this.groupTree.TabIndex = 0;
			// 
			// KategorienSuchDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(264, 240);
			this.Controls.Add(this.groupTree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "KategorienSuchDialog";
			this.Controls.SetChildIndex(this.groupTree, 0);
			this.ResumeLayout(false);

		}
	}
}
