/*
 * User control for choosing one category through a path text box and a search button, keeping the
 * selected ID, the loaded Kategorie and the shown path in step. Typing only marks the text box's
 * Tag as pending. The path is parsed back into an ID when the control validates or before the
 * search dialog opens. Accepted selections go through the KategorienID setter, which loads the
 * category, rewrites the text and raises AuswahlGeändert. A User, taken from User.Current where
 * one exists, supplies the database access.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.KategorienControls;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.KategorienControls
{
   public partial class KategorienPicker : UserControl, IProtectableControl
   {
      #region Private Member

      private DB_Connection dbConn;
      /// <summary>
      /// Selected category ID; 0 means nothing is selected, and the Kategorie getter then returns
      /// null.
      /// </summary>
      private int currentID;
      private bool isProtected;

      private User user;
      private bool protectable = true;
      private KategorienTyp kategorienTyp = KategorienTyp.None;
      private int lieferantID = -1;

      /// <summary>
      /// Cached category object for currentID, loaded again on demand by the Kategorie getter.
      /// </summary>
      private Kategorie kategorie;
      private string text = "";

      #endregion

      #region Ctor

      public KategorienPicker()
      {
         InitializeComponent();
         // Tag holds a bool that is true while the box has edits not yet parsed. It must be set
         // here because the later (bool) casts would fail on a null Tag.
         tbPath.Tag = false;

         // Falls back to the session user so that database calls work without the host setting
         // User.
         if (User.Current != null)
         {
             User = User.Current;
         }
      }

      #endregion

      #region Public Properties

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public int LieferantID
      {
         get { return lieferantID; }
         set
         {
            lieferantID = value;
         }
      }

      /// <summary>
      /// Der KatSuchTyp, für den suchen verwendet wird
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public KategorienTyp KategorienTyp
      {
         set
         {
            kategorienTyp = value;
            // Changing the group also moves the selection to the ID that GetNullSafeID returns for
            // it. That reloads the category and rewrites the text.
            this.KategorienID = DatensatzToolkit.GetNullSafeID(kategorienTyp);
         }
         get
         {
            return kategorienTyp;
         }
      }

      /// <summary>
      /// Der aktuelle Benutzer - muss gesetzt werden, damit Datenbankzugriff möglich ist.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public User User
      {
         get { return user; }
         set
         {
            // Null is ignored, so the previous user and connection stay in place.
            if (value == null) return;

            user = value;
            dbConn = value.Datenbankverbindung;
         }
      }

      /// <summary>
      /// es ist die KategorienID des zugehörigen Eintrages zu setzen
      /// </summary> 
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public int KategorienID
      {
         set
         {
            // Without a session user, assignments are dropped without any notice.
            if (User.Current == null) return;

            // The same ID is applied again while Tag is true, so a selection replaces typed text
            // even if it names the current category.
            if (currentID != value || (bool)tbPath.Tag)
            {
               // Zero clears the selection, the shown text and the pending flag.
               if (value == 0)
               {
                  currentID = 0;
                  kategorie = null;
                  text = "";
                  tbPath.Text = text;
                  tbPath.Tag = false;
                  OnAuswahlGeändert();
                  return;
               }

               currentID = value;
                kategorie = new Kategorie(user, currentID);
                // The group follows the loaded category's root, so a category under another root
                // switches the picker's group.
                kategorienTyp = KategorienTyp.GetByID(kategorie.Root);

                text = Kategorien.FullPath(user, currentID, (int)kategorienTyp);
                tbPath.Text = text;
                // Writing tbPath.Text raises TextChanged, which sets Tag to true. Tag is reset
                // afterwards so program-written text is not treated as user input.
                tbPath.Tag = false;

                OnAuswahlGeändert();
            }
         }
         get
         {
            return currentID;
         }
      }

      /// <summary>
      /// Das aktuelle Objekt
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public Kategorie Kategorie
      {
         get
         {
            if (currentID == 0)
            {
               kategorie = null;
               return null;
            }

            // Loads the object when the cache was cleared but an ID is still set.
            if (currentID != 0 && kategorie == null)
            {
               kategorie = new Kategorie(user, currentID);
            }

            return kategorie;
         }
      }

      [DefaultValue(false)]
      public bool Protected
      {
         get { return isProtected; }
         set
         {
            if (protectable)
            {
               isProtected = value;
               buSuchen.Enabled = !isProtected;
               tbPath.Protected = isProtected;
            }
            else
            {
               // When Protectable is false, the value is ignored and any earlier flag is cleared.
               // The button and text box keep their last state.
               if (isProtected)
                  isProtected = false;
            }
         }
      }

      [DefaultValue(true)]
      public bool Protectable
      {
         get { return protectable; }
         set { protectable = value; }
      }

      public bool KategorieIstAusgewählt
      {
         get
         {
            // buSuchen_Click treats the cast group value as the group's root ID, so a selection on
            // the root itself counts as nothing chosen.
            return Kategorie != null && KategorienID != (int)kategorienTyp;
         }
      }
      #endregion

      #region Methoden 

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         // When not protected, the configured search key acts like the button. Returning false
         // leaves the key unhandled for further processing.
         if (!isProtected && keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
         {
            buSuchen_Click(this, EventArgs.Empty);
            return false;
         }

         return base.ProcessCmdKey(ref msg, keyData);
      }

      #endregion

      #region Events

      public event EventHandler AuswahlGeändert;

      protected void OnAuswahlGeändert()
      {
         if (AuswahlGeändert != null)
            AuswahlGeändert(this, EventArgs.Empty);
      }

      private void buSuchen_Click(object sender, EventArgs e)
      {
         if (kategorienTyp == KategorienTyp.None)
            throw new FenvitoIllegalOperationException(Sprachtools.Translate("Bitte wählen Sie zuerst eine Kategoriengruppe."));

         // Pending text is parsed first so the dialog opens on the typed category. On invalid text
         // the selection falls back to the group root without raising AuswahlGeändert.
         try
         {
            // bearbeitungsfelder prüfen
            ValidateInput();
         }
         catch (ArgumentException) // ungültige Texteingabe
         {
            // auf die Wurzel der Kategoriengruppe zurücksetzen
            this.currentID = (int)kategorienTyp;

            if (currentID != 0)
            {
               kategorie = new Kategorie(user, currentID);
            }
         }

         using (KategorienSuchDialog groups = new KategorienSuchDialog(User, currentID, kategorienTyp, lieferantID))
         {
             // Only OK applies the choice. Cancel keeps whatever the validation step left, which
             // may be the root fallback.
             if (groups.ShowDialog(this) == DialogResult.OK)
                this.KategorienID = groups.KategorienID;
         }
      }

      private void ValidateInput()
      {
         if (kategorienTyp == KategorienTyp.None)
            throw new FenvitoIllegalOperationException(Sprachtools.Translate("Bitte wählen Sie zuerst eine Kategoriengruppe."));

         // ParsePath turns the unescaped text into an ID under the group root, also given the
         // supplier ID. Invalid text throws ArgumentException for the callers to catch. The setter
         // then rewrites the box with the full path.
         this.KategorienID = Kategorien.ParsePath(user, DbTools.Unescape(tbPath.Text),
            DatensatzToolkit.GetNullSafeID(kategorienTyp),
            lieferantID);

         // Stores the text after the setter's rewrite and clears Tag even when the setter skipped
         // because ID and flag were unchanged.
         text = tbPath.Text;
         tbPath.Tag = false;
      }

      private void KategorienPicker_Validating(object sender, CancelEventArgs e)
      {
         if (isProtected)
            return;

         try
         {
            // Text geändert?
            if ((bool)tbPath.Tag)
            {
               // Only edited text is parsed, so leaving an untouched box makes no database call.
               ValidateInput();
            }
         }
         catch (ArgumentException ex) // ungültige Texteingabe in den TextBoxen
         {
            // Fehlerdialog anzeigen
            FenvitoEvents.Notification(ex);
            // Steuerelement behält den Focus
            e.Cancel = true;
         }
      }

      private void tbPath_TextChanged(object sender, EventArgs e)
      {
         // Also fires for program writes, which the KategorienID setter undoes after each write.
         tbPath.Tag = true;
      }

      #endregion
   }
}
