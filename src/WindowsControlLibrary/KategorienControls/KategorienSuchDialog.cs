/*
 * Modal dialog with a category tree for one group, opened by KategorienPicker's search button. The
 * constructor titles the window after the group and passes the group and supplier ID to the tree.
 * The caller reads KategorienID after ShowDialog returns, which is why the selection is copied on
 * closing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;


namespace WindowsControlLibrary.KategorienControls
{
   public class KategorienSuchDialog : FenvitoDialog
   {
      private IContainer components;
      private KategorienControl groupTree;

      /// <summary>
      /// Copy of the tree's selection taken in OnFormClosing.
      /// </summary>
      private int kategorienID;

      public int KategorienID
      {
         // While the handle exists, the live tree value is returned; after closing, the saved copy
         // is returned.
         get { return IsHandleCreated ? groupTree.KategorienID : kategorienID; }
      }

       
      public KategorienSuchDialog(User user, int defaultSelectedID, KategorienTyp gruppenTyp, int lieferantID)
      {
         InitializeComponent();

         // The title is the translated group name put into a "{0}" pattern.
         Text = Sprachtools.Translate("{0}", Kategorien.GetKategorienBezeichnung(gruppenTyp));

          groupTree.Init(gruppenTyp, lieferantID);
      }

      /// <summary>
      /// Mono forgets the tree's selection with the window handle, once the dialog is closed; the
      /// chosen category is kept for the caller.
      /// </summary>
      protected override void OnFormClosing(FormClosingEventArgs e)
      {
         // Copied before the base closing runs, while the tree still holds its selection.
         kategorienID = groupTree.KategorienID;
         base.OnFormClosing(e);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.groupTree = new KategorienControl();
         this.buttonPanel.SuspendLayout();
         this.SuspendLayout();

         this.buAbbrechen.Location = new System.Drawing.Point(178, 8);
         this.buOK.Location = new System.Drawing.Point(90, 8);

         this.buttonPanel.Location = new System.Drawing.Point(0, 200);
         this.buttonPanel.Size = new System.Drawing.Size(264, 40);
         this.groupTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.groupTree.Location = new System.Drawing.Point(0, 9);
         this.groupTree.Name = "groupTree";
         this.groupTree.SelectedNode = null;
         this.groupTree.Size = new System.Drawing.Size(264, 188);
         this.groupTree.TabIndex = 0;

         this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
         this.ClientSize = new System.Drawing.Size(264, 240);
         this.Controls.Add(this.groupTree);
         FormBorderStyle = FormBorderStyle.SizableToolWindow;

         this.Name = "KategorienSuchDialog";

         this.Controls.SetChildIndex(this.buttonPanel, 0);
         this.Controls.SetChildIndex(this.groupTree, 0);

         this.buttonPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
