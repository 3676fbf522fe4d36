namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// Which text of a unit is shown. The values are the column indexes of EinheitenGridControl
    /// (0 category, 1 symbol, 2 name, 3 plural name).
    /// </summary>
    public enum WaWiEinheitModus
    {
        Einheitenzeichen = 1,
        Bezeichnung = 2,
        BezeichnungMZ = 3,
        Bezeichnung_MZ = 3
    }
}
