/*
 * Abstract base for participant contact data. The five name and number properties are virtual and
 * return String.Empty unless a subclass overrides them. Address, e-mail, fax, mobile, telephone
 * and full name are abstract and must be supplied by every subclass.
 */
namespace WindowsControlLibrary.Interfaces.Personen
{
    using System;

    using AnschriftControls;

    /// <summary>
    /// Basisinterface für alle Teilnehmer.
    /// </summary>
    public abstract class Kontaktdaten
    {
        public virtual String Funktion
        {
            get
            {
                return String.Empty;
            }
        }

        public virtual string Nachname
        {
            get
            {
                return String.Empty;
            }
        }

        public virtual String Nummer
        {
            get
            {
                return String.Empty;
            }
        }
        public virtual string Titel 
        {
            get
            {
                return String.Empty;
            }
        }
        public virtual string Vorname
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The address and VollName are read-only, while the contact channels below also need
        /// setters.
        /// </summary>
        public abstract Anschrift Anschrift { get; }
        public abstract string Email { get; set; }
        public abstract string Fax { get; set; }
        public abstract string FaxVorw { get; set; }
        public abstract string Mobil { get; set; }
        public abstract string MobilVorw { get; set; }
        public abstract string Telefon { get; set; }
        public abstract string TelefonVorw { get; set; }
        public abstract string VollName { get; }
    }
}
