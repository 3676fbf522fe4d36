/*
 * Text box that passes each key press and command key to its assigned InputHelperPopup. If the box
 * is not protected, the search key either opens the popup or, when suchvariable is false, shows a
 * license message. While the popup is visible, it gets the first chance to handle other keys. The
 * popup field must be set before any key input; otherwise InvalidOperationException is thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.AnschriftControls
{
    public class InputHelperCombo : FenvitoTextBox
    {
        public InputHelperPopup popup;
        /// <summary>
        /// AnschriftsFeld clears this when its license check for the selected country fails; it is
        /// read only when the search key is pressed.
        /// </summary>
        public bool suchvariable = true;
        private const string NoPopup = "Popup-Objekt kann nicht benachrichtigt werden, da diese ComboBox keine Referenz auf ein Popup-Objekt besitzt. Weisen Sie dem entsprechenden Feld in dem Popup diese Objekt zu um das Problem zu beheben.";
        private IContainer components = null;

        public InputHelperCombo()
        {
            InitializeComponent();
            User user = User.Current;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (popup == null) throw new InvalidOperationException(NoPopup);
            // The popup is notified before base.OnKeyPress, so it runs ahead of any KeyPress
            // handlers.
            popup.NotifyChange(this);
            base.OnKeyPress(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (popup == null) throw new InvalidOperationException(NoPopup);
            if (!Protected && keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
            {
                if (suchvariable)
                    popup.ShowPopup(this);
                else
                    MessageBox.Show(this, Sprachtools.Translate("Für die Funktion Orte benötigen Sie die Lizenz CRM."));
                // The search key is consumed in both cases, so it never reaches base handling.
                return true;
            }

            // Keys that the visible popup handles stop here.
            if (popup.Visible && popup.NotifyKeys(ref msg, keyData))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #endregion
    }
}
