using System.Linq;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    /// <summary>
    /// Checks of a firm's tax number by its kind (UmsatzsteuerIDArt), made before it is saved. A
    /// number that fails is reported to the user and the check gives false; other kinds pass.
    /// </summary>
    public static class Steuerfunktionen
    {
        /// <summary>Weights of the NIT digits, from the last digit before the check digit on.</summary>
        private static readonly int[] NitGewichte = { 3, 7, 13, 17, 19, 23, 29, 37, 41, 43, 47, 53, 59, 67, 71 };

        /// <summary>
        /// A NIT is its digits and a check digit ("123.456.789-0"): the digits times the weights,
        /// modulo 11; a rest r above 1 gives the check digit 11 - r, else r.
        /// </summary>
        public static bool NitPrüfen(UmsatzsteuerIDArt Art, int LandID, string Nummer)
        {
            if (Art != UmsatzsteuerIDArt.NIT)
                return true;

            string ziffern = new string((Nummer ?? "").Where(char.IsDigit).ToArray());
            if (ziffern.Length >= 2 && ziffern.Length - 1 <= NitGewichte.Length)
            {
                int summe = 0;
                for (int i = 0; i < ziffern.Length - 1; i++)
                    summe += (ziffern[ziffern.Length - 2 - i] - '0') * NitGewichte[i];
                int rest = summe % 11;
                if ((rest > 1 ? 11 - rest : rest) == ziffern[ziffern.Length - 1] - '0')
                    return true;
            }

            MessageBox.Show(Sprachtools.Translate("Die NIT '{0}' ist ungültig.", Nummer), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>The number of a foreigner's card is given in digits.</summary>
        public static bool AusländerkartePrüfen(UmsatzsteuerIDArt Art, int LandID, string Nummer)
        {
            if (Art != UmsatzsteuerIDArt.AusländerKarte)
                return true;

            if (!string.IsNullOrEmpty(Nummer) && Nummer.All(char.IsDigit))
                return true;

            MessageBox.Show(Sprachtools.Translate("Die Nummer der Ausländerkarte '{0}' ist ungültig.", Nummer), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
