/*
 * Lets the user enter either rectangle sides or a circle radius plus a percentage surcharge, and
 * computes the area from them. Berechnen recalculates the field fläche from the text boxes. The
 * radio-button and text-change handlers call it and copy the result into the read-only result box.
 * Closing with OK recalculates once more, so Fläche holds the final value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
	/// <summary>
	/// Dialog zur Eingabe von Dimensionen der Fläche
	/// </summary>
    public partial class FlaechenDimensionenEingabeDialog : FenvitoDialog
	{
        /// <summary>
        /// Written only by Berechnen; Fläche returns the last computed value.
        /// </summary>
        private decimal fläche;
        /// <summary>
        /// Ruft die eingegebene Fläche ab
        /// </summary>
        public decimal Fläche
        {
            get { return fläche; }
        }

        public FlaechenDimensionenEingabeDialog()
        {
            InitializeComponent();
            HandBuchTyp = HandBuchTyp.PPS;

			rbRechteck.Checked = true;
		}

        private void rbRechteck_CheckedChanged(object sender, EventArgs e)
        {
            this.dtbRechteckA.Protected = !rbRechteck.Checked;
            dtbRechteckB.Protected = !rbRechteck.Checked;
            dtbKreisR.Protected = !rbKreis.Checked;

            if (rbRechteck.Checked)
            {
                this.dtbRechteckA.Focus();
                this.dtbRechteckA.Select();
            }
            else if (rbKreis.Checked)
            {
                this.dtbKreisR.Focus();
                this.dtbKreisR.Select();
            }

            Berechnen();
            dtbErgebnis.Value = fläche;
        }
        private void FlaechenDimensionenEingabeDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK close recalculates; otherwise Fläche keeps the value from the last edit.
            if (DialogResult != DialogResult.OK)
                return;

            Berechnen();
        }
        /// <summary>
        /// The designer wires the a, b, r and surcharge boxes to this handler, so any edit
        /// refreshes the result box immediately.
        /// </summary>
        private void dtbKreisR_TextChanged(object sender, EventArgs e)
        {
            Berechnen();
            dtbErgebnis.Value = fläche;
        }

        private void Berechnen()
        {
            if (rbRechteck.Checked)
            {
                decimal a = 0;
                decimal b = 0;
                try
                {
                    // A parse failure is swallowed and the value stays 0; if only b fails, a keeps
                    // its parsed value.
                    a = Convert.ToDecimal(dtbRechteckA.Text);
                    b = Convert.ToDecimal(dtbRechteckB.Text);
                }
                catch (Exception) { }
                finally
                {
                    // An empty or zero b is treated as a square, e.g. a=3, b=0 gives 9.
                    if (b == 0)
                        fläche = a * a;
                    else
                        fläche = a * b;
                }
            }
            else if (rbKreis.Checked)
            {
                decimal r = 0;
                try
                {
                    r = Convert.ToDecimal(dtbKreisR.Text);
                }
                catch (Exception) { }
                finally
                {
                    // With r=2 the area is about 12.566.
                    fläche = (decimal)Math.PI * r * r;
                }
            }

            decimal verschnitt = 0;
            try
            {
                verschnitt = Convert.ToDecimal(dtbVerschnitt.Text);
            }
            catch (Exception) { }
            finally
            {
                // Adds the percentage: 10 turns 9 into 9 × 1.1 = 9.9, and unparsable text adds
                // nothing.
                fläche *= (decimal)1.0 + verschnitt / (decimal)100;
            }
        }
    }

}
