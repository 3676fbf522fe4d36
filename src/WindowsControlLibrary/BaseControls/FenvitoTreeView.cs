/*
 * A TreeView that can be switched into a read-only protected mode: setting Protected recolours it
 * from FenvitoColors and takes it out of the tab order, while the BeforeCheck handler wired in
 * InitializeComponent cancels checkbox changes whenever the flag is set. It also walks Parent
 * links to find the top ancestor of the selection and the depth of a node.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.BaseControls {

	public class FenvitoTreeView : TreeView, IProtectableControl {

		private bool bProtected;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FenvitoTreeView() {
			// Dieser Aufruf ist für den Komponenten-Designer erforderlich.
			InitializeComponent();
		}
		/// <summary>
		/// Climbs from SelectedNode until a node has no parent; with nothing selected it returns
		/// null.
		/// </summary>
		public TreeNode Root {
			get {
				TreeNode Tn = SelectedNode;
				while (Tn != null && Tn.Parent != null)
					Tn = Tn.Parent;
				return Tn;
			}
		} // property Root

		public bool Protected {
			get { return bProtected; }
			set {
				bProtected = value;
				if (bProtected) {
					this.TabStop = false;
					this.BackColor = FenvitoColors.ProtectedBackColor;
					this.ForeColor = FenvitoColors.ProtectedFontColor;
				} else {
					this.TabStop = true;
					this.BackColor = FenvitoColors.DefaultBackColor;
					this.ForeColor = FenvitoColors.DefaultFontColor;
				}
			}
		}

		/// <summary>
		/// Cancelling BeforeCheck blocks only checkbox toggles; selecting and expanding nodes still
		/// work.
		/// </summary>
		private void Before_Check(object sender, TreeViewCancelEventArgs e) {
			e.Cancel = bProtected;
		}

		/// <summary>
		/// Counts Parent hops to the top, so a top-level node gives 0 and its grandchild gives 2.
		/// </summary>
		protected int ErmittleKnotentiefe(TreeNode node) {
			if (node == null)
				throw (new ArgumentNullException("TreeNode war NULL"));
			int level = 0;
			while (node.Parent != null) {
				node = node.Parent;
				++level;
			}
			return level;
		} // ErmittleKnotentiefe

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			this.BeforeCheck += new TreeViewCancelEventHandler(Before_Check);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
