/*
 * Commands a control can be asked to run, numbered 0 to 4.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum ControlCommand
    {
        Neu = 0,
        Bearbeiten = 1,
        Löschen = 2,
        Duplizieren = 3,
        ItemFürAlleÜbernehmen = 4
    }
}
