/*
 * Print actions DruckVorschau, SchnellDruck and XmlExport, numbered 0 to 2.
 */
namespace WindowsControlLibrary.DruckEinstellungen
{
    public enum DruckAction
    {
        DruckVorschau,
        SchnellDruck,
        XmlExport      
    }
}
