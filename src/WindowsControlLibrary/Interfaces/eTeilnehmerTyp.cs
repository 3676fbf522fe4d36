namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Enumeration der möglichen Empfängertypen für den automatischen Anschriftenimport
    /// </summary>
    public enum eTeilnehmerTyp
    {
        // Kein Empfängertyp festgelegt
        Kein,
        /// <summary>
        /// Values 0 to 4 are implicit, Manuell is pinned to 5 and ManuellPersonal to 6.
        /// </summary>
        KundeInteressent,
        LieferantHersteller,
        PersonalBewerber,
        Leiharbeiter,
        /// <summary>
        /// Dummy Personen für nicht eingetragene Kontakte
        /// </summary>
        Manuell = 5,
        /// <summary>
        /// Personen die nicht im Kundenstamm angelegt sind, Kontakte für Terminliste
        /// </summary>
        ManuellPersonal = 6
    }
}
