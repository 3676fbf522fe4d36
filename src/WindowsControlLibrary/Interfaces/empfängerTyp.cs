namespace WindowsControlLibrary.Interfaces
{
    public enum empfängerTyp
    {
        /// <summary>
        /// Ansprechpartner takes value 4, where eTeilnehmerTyp has Leiharbeiter at 3 and no 4, so
        /// the enums do not line up for values 0 to 4.
        /// </summary>
        KundeInteressent,
        LieferantHersteller,
        PersonalBewerber,
        Leiharbeiter,
        Ansprechpartner,
        /// <summary>
        /// Dummy Personen für nicht eingetragene Kontakte
        /// </summary>
        SonstigeManuell = 5,
        /// <summary>
        /// Personen die nicht im Kundenstamm angelegt sind, Kontakte für Terminliste
        /// </summary>
        ManuellPersonal = 6
    }
}
