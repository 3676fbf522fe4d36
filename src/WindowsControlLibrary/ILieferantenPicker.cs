/*
 * Picker contract with settable LieferantID and VersichererID, read-only Anschrift, phone, fax,
 * e-mail and image. It also returns the Ansprechpartner as IPerson and reports whether the
 * selection changed.
 */
namespace WindowsControlLibrary
{
    public interface ILieferantenPicker
    {
        int LieferantID { set; get; }
        int VersichererID { set; get; }

        Anschrift Anschrift { get; }
        string Vorw { get; }
        string Tel { get; }
        string FaxVorw { get; }
        string Fax { get; }
        string Email { get; }
        byte[] Image { get; }
        Fenvito.Personen.IPerson GetAnsprechpartner();
        bool auswahlGeändert();
    }
}
