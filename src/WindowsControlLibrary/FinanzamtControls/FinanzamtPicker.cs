using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;

using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.FinanzamtControls
{
    /// <summary>
    /// Übersicht der Finanzämter.
    /// </summary>
    public class FinanzamtPicker : BasePicker, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl
    {
        #region Eigenschaften
        /// <summary>
        /// Die DatensatzID des ausgewählten Finanzamt
        /// </summary>
        public override int DatensatzID
        {
            get { return DatensatzToolkit.GetNullSafeID((IDatabaseRow)finanzamt); }
            // Assigns through the Finanzamt property, so the text boxes are updated and
            // OnAuswahlGeändert is raised.
            set { Finanzamt = DatensatzToolkit.IsValidID(value) ? new Finanzamt(value) : null; }
        }

        /// <summary>
        /// Steuert den Zugriff auf den Filter
        /// </summary>
        public override bool Protected
        {
            get { return base.Protected; }
            set
            {
                base.Protected = value;
                // The number box stays protected whatever value is set; only the base state
                // follows the argument.
                tbNummer.Protected = true;
            }
        }

        /// <summary>
        /// Das ausgewählte Finanzamt
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Finanzamt Finanzamt
        {
            get { return finanzamt; }
            set
            {
                finanzamt = value;

                if (value != null)
                {
                    // Name and suffix are joined with one space, so an empty suffix leaves a
                    // trailing blank.
                    tbBezeichnung.Text = value.Bezeichnung + " " + value.Ergänzung;
                    tbNummer.Text = value.Bufa_nr;
                }
                else
                {
                    tbNummer.Text = "";
                    tbBezeichnung.Text = "";
                }

                // Raised on every assignment, including null and the same value again.
                OnAuswahlGeändert();
            }
        }

        /// <summary>
        /// Die DatenbankID des ausgewählten Finanzamt
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FinanzamtID
        {
            get { return DatensatzToolkit.GetNullSafeID((IDatabaseRow)finanzamt); }
            set
            {
                if (DatensatzToolkit.IsValidID(value))
                {
                    Finanzamt = new Finanzamt(value);
                }
                else Finanzamt = null;

                // The setter of Finanzamt already raises the event, so each assignment here raises
                // it twice.
                OnAuswahlGeändert();
            }
        }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor des Controls
        /// </summary>
        public FinanzamtPicker()
        {
            InitializeComponent();
            tbBezeichnung.TextChanged += tbBezeichnung_TextChanged;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Das Suchformular
        /// </summary>
        protected override bool Suchen()
        {
            // The current number text is passed as the start filter of the dialog.
            using (FinanzamtFormular form = new FinanzamtFormular(true, tbNummer.Text, ""))
            {
                DialogResult result = form.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    Finanzamt = form.AusgewaehltesFinanzamt;
                    return true;
                }
                // Abort clears the selection; Cancel and any other result keep the previous office
                // and report no change.
                if (result == DialogResult.Abort)
                {
                    Finanzamt = null;
                    return false;
                }
            }

            return false;
        }

        #region Ereignisse
        /// <summary>
        /// Tritt auf wenn sich der Inhalt der Bezeichnung ändert
        /// </summary>
        public event EventHandler ContentChanged;

        /// <summary>
        /// Fires for every text change of the name box, including those made by the Finanzamt
        /// setter.
        /// </summary>
        private void tbBezeichnung_TextChanged(object sender, EventArgs e)
        {
            if (ContentChanged != null) ContentChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Gibt alle verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        private Finanzamt finanzamt;
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
