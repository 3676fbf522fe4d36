/*
 * Holds a number paired with a string value in two public fields.
 */
namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    public class Wertpaar
    {
        public int zahl;
        public string wert;

        public Wertpaar(int Zahl, string Wert)
        {
            zahl = Zahl;
            wert = Wert;
        }
    }
}
