/*
 * Groups image objects that each map one blob column of a database row, and writes them back
 * together. Each FenvitoImage subclass fixes the table, key column, image column and, for some, a
 * foreign-key column. ImageData loads the blob lazily through the current user's connection on
 * first read, and FenvitoImage.Save writes it only after the setter changed it. BilderListe.Save
 * instead treats every image in the list as one column of a single row. In one transaction it
 * inserts, updates or deletes that row, depending on whether the row id is valid and whether any
 * image holds data.
 */
using System;
using System.Collections.Generic;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Misc
{
    public class BilderListe
    {
        /// <summary>
        /// Save takes the table and key-column names from these entries, so the entries of one list
        /// describe columns of the same row.
        /// </summary>
        private List<FenvitoImage> bilder = new List<FenvitoImage>();
        private DB_Connection dbConn;
        /// <summary>
        /// Row id of the image row; Save replaces it with the id returned by an insert, or resets
        /// it to 0 after a delete.
        /// </summary>
        private int bildID;
        /// <summary>
        /// Value written into the foreign-key column, if the images define one.
        /// </summary>
        private int stammid;

        /// <summary>
        /// BildID may be an id that DatensatzToolkit.IsValidID rejects, meaning the row does not
        /// exist yet; the connection is taken from the given user once.
        /// </summary>
        public BilderListe(int FKID, int BildID, User User)
        {
            stammid = FKID;
            bildID = BildID;
            dbConn = User.Datenbankverbindung;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so entries callers add here are what Save
        /// writes.
        /// </summary>
        public List<FenvitoImage> Bildersammlung
        {
            get { return bilder; }
        }

        public int BildID
        {
            get { return bildID; }
        }

        /// <summary>
        /// Example: bildID 0 with one image holding data inserts a row with all image columns plus
        /// the foreign key, and bildID becomes the new id; a valid bildID with all images empty
        /// deletes the row and sets bildID to 0.
        /// </summary>
        public void Save()
        {
            bool containsValidPicture = false;
            string table = "";
            string pkColumnName = "";

            // The scan stops at the first image with data, so table and pkColumnName come from it;
            // if all are empty they come from the last entry, and with an empty list both stay
            // empty strings.
            foreach (FenvitoImage Bild in bilder)
            {
                table = Bild.Tabelle;
                pkColumnName = Bild.SpaltePK;

                if (!Bild.LeeresBild)
                {
                    containsValidPicture = true;
                    break;
                }
            }

            try
            {
                // Insert, update and delete all run inside this transaction and are committed
                // together at the end.
                dbConn.BeginTransaction();

                // No row yet: insert only when at least one image has data, so a list of only
                // empty images creates nothing.
                if (!DatensatzToolkit.IsValidID(bildID))
                {
                    // existiert noch nicht, nur eintragen, falls nicht nur leere Bilder
                    if (containsValidPicture)
                    {
                        ParameterArray PA = new ParameterArray();
                        string FKSpalte = "";
                        foreach (FenvitoImage Bild in bilder)
                        {
                            // Uses the cached bytes without triggering a database read, so an
                            // image whose blob was never loaded contributes null for its column.
                            Parameter P = new Parameter(Bild.Spalte, Bild.ImageDataOhneNeuladen);
                            PA.Add(P);
                            // The foreign-key column name ends up as that of the last image;
                            // subclasses built without one leave it null, and then no key is
                            // written.
                            FKSpalte = Bild.SpalteFK;
                        }
                        if (!string.IsNullOrEmpty(FKSpalte))
                        {
                            Parameter P = new Parameter(FKSpalte, stammid);
                            PA.Add(P);
                        }
                        if (!string.IsNullOrEmpty(table))
                        {
                            // The returned id is stored, so a later Save on this list takes the
                            // update branch.
                            bildID = dbConn.InsertValues_ID(table, PA);
                        }
                    }
                }
                // bereits vorhanden
                else if (containsValidPicture) {          
                    // Speichern in DB
                    ParameterArray PA = new ParameterArray();
                    string FKSpalte = "";
                        foreach (FenvitoImage Bild in bilder)
                        {
                            Parameter P = new Parameter(Bild.Spalte, Bild.ImageDataOhneNeuladen);
                            PA.Add(P);
                            FKSpalte = Bild.SpalteFK;
                        }
                        if (!string.IsNullOrEmpty(FKSpalte))
                        {
                            Parameter P = new Parameter(FKSpalte, stammid);
                            PA.Add(P);
                        }
                        if (!string.IsNullOrEmpty(table))
                        {
                            // The condition is built as text, for example "KennzahlenBildID=12"
                            // for bildID 12.
                            dbConn.UpdateValues(table, pkColumnName+"=" + bildID.ToString(), PA);
                        }
                }
                // löschen falls "leer"
                else {
                     // Existing row with only empty images: the row is removed, and bildID goes
                     // back to 0 so a later Save with data inserts again.
                     dbConn.DeleteRow(table, pkColumnName+"=" + bildID.ToString());
                     bildID = 0;
                }

                dbConn.Commit();
            }
            catch (Exception E)
            {
                // Rolls back through the current user's connection, then rethrows so the caller
                // sees the failure.
                User.Current.Datenbankverbindung.Rollback();
                throw E;
            }
        }
    }

    /// <summary>
    /// Cached blob of one column in one row, addressed by table, key column and id.
    /// </summary>
    public class FenvitoImage
    {
        private int id;
        /// <summary>
        /// Null means no image; LeeresBild and BilderListe.Save both rely on that.
        /// </summary>
        private byte[] imageData;
        /// <summary>
        /// Set only by the ImageData setter, so data given through Bildsetzen or loaded lazily is
        /// not written by Save.
        /// </summary>
        private bool modified;
        private string idCol, imgCol, table, spaltefk;

        protected FenvitoImage(string Table, string IDCol, string ImgCol, int ID)
        {
            table = Table;
            idCol = IDCol;
            imgCol = ImgCol;
            id = ID;
        }

        protected FenvitoImage(string Table, string IDCol, string ImgCol, int ID, string SpalteFK)
        {
            table = Table;
            idCol = IDCol;
            imgCol = ImgCol;
            id = ID;
            spaltefk = SpalteFK;
        }


        protected FenvitoImage(string Table, string IDCol, string ImgCol)
            : this(Table, IDCol, ImgCol, 0)
        {
        }

        /// <summary>
        /// Checks only the cache and never loads, so an image with a stored blob counts as empty
        /// until ImageData has been read or set.
        /// </summary>
        public bool LeeresBild
        {
            get { return imageData == null; }
        }

        /// <summary>
        /// implizites Lesen möglich
        /// </summary>
        public byte[] ImageDataReadNoDB
        {
            get { return imageData; }
        }

        /// <summary>
        /// liefert die Bilddaten, falls nicht im Cache, werden sie gelesen, falls nicht vorhanden wird es geleert
        /// </summary>
        public byte[] ImageData
        {
            get 
            {
                // A blob that reads back null stays null, so each later read queries the database
                // again.
                if (imageData == null && DatensatzToolkit.IsValidID(id))
                {
                    imageData = User.Current.Datenbankverbindung.ReadBlob(table, imgCol, idCol, id);
                }
                return imageData; 
            }
            set {
                // Compares references, so assigning a different array with equal contents still
                // marks the image as modified.
                if (imageData != value)
                {
                    modified = true;
                    imageData = value;
                }
            }
        }

        public byte[] ImageDataOhneNeuladen
        {
            get { return imageData; }
        }

        /// <summary>
        /// die ID, kann auch 0 sein, falls noch nicht in Datenbank eingetragen
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        public string Spalte
        {
            get { return imgCol; }
        }

        public string SpalteFK
        {
            get { return spaltefk; }
        }

        public string SpaltePK
        {
            get { return idCol; }
        }

        public string Tabelle
        {
            get { return table; }
        }

        /// <summary>
        /// Fills the cache without setting modified; constructors use this for data that already
        /// came from the database.
        /// </summary>
        public void Bildsetzen(byte[] Daten)
        {
            imageData = Daten;
        }

        /// <summary>
        /// zum erstmaligen Setzen der ID vom User
        /// </summary>
        public void SetID(int ID)
        {
            // The id may change only while the current one is invalid: 0 to 15 works, 15 to 15
            // works, and 15 to 16 throws.
            if (ID != id && DatensatzToolkit.IsValidID(id))
            {
                throw new InvalidOperationException(Sprachtools.Translate("die ID wurde verändert"));
            }
            id = ID;
        }

        public void Save()
        {
            if (!DatensatzToolkit.IsValidID(id))
            {
                throw new InvalidOperationException(Sprachtools.Translate("die ID ist ungültig"));
            }

            // An image that was never changed through the setter causes no database write.
            if (modified)
            {
                User.Current.Datenbankverbindung.WriteBlob(table, imgCol, idCol, id, imageData);
            }
        }
    }

    public class GeschäftspartnerImage : FenvitoImage
    {
        public GeschäftspartnerImage(int ID)
            : base("kunden_bilder", "kundenID", "blobBild", ID)
        {
        }
    }

    public class BasisartikelImage : FenvitoImage
    {
        public BasisartikelImage(int ID)
            : base("basisartikel_bilder", "basisartikelID", "blobBild", ID)
        {
        }


    }

    /// <summary>
    /// The four Kennzahlen image classes share table and key column, differ only in the image
    /// column, and pass "KZID" as the foreign-key column so BilderListe.Save writes the parent id
    /// there.
    /// </summary>
    public class KennzahlenDeutschImage : FenvitoImage
    {
        public KennzahlenDeutschImage(int ID, IDataReaderEx rd)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBild", ID, "KZID")
        {
            // Reads this class's image column from the reader, and caches it without marking it
            // modified.
            Bildsetzen(rd.GetBlob(Spalte));
        }

        public KennzahlenDeutschImage(int ID, byte[] Bild)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBild", ID, "KZID")
        {
            Bildsetzen(Bild);
        }
    }

    public class KennzahlenFranzImage : FenvitoImage
    {
        public KennzahlenFranzImage(int ID, IDataReaderEx rd)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildFRE", ID, "KZID")
        {
            Bildsetzen(rd.GetBlob(Spalte));
        }

        public KennzahlenFranzImage(int ID, byte[] Bild)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildFRE", ID, "KZID")
        {
            Bildsetzen(Bild);
        }
    }

    public class KennzahlenEngliImage : FenvitoImage
    {
        public KennzahlenEngliImage(int ID, IDataReaderEx rd)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildENG", ID, "KZID")
        {
            Bildsetzen(rd.GetBlob(Spalte));
        }

        public KennzahlenEngliImage(int ID, byte[] Bild)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildENG", ID, "KZID")
        {
            Bildsetzen(Bild);
        }
    }

    public class KennzahlenSpanImage : FenvitoImage
    {
        public KennzahlenSpanImage(int ID, IDataReaderEx rd)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildSPA", ID, "KZID")
        {
            Bildsetzen(rd.GetBlob(Spalte));
        }

        public KennzahlenSpanImage(int ID, byte[] Bild)
            : base("kennzahlen_bilder", "KennzahlenBildID", "blobBildSPA", ID, "KZID")
        {
            Bildsetzen(Bild);
        }
    }

    public class AnsprechpartnerImage : FenvitoImage
    {
        public AnsprechpartnerImage(int ID)
            : base("ansp_bilder", "anspID", "blobBild", ID)
        {
        }
    }

    public class LieferantenArtikelImage : FenvitoImage
    {
        /// <summary>
        /// Starts with id 0; SetID can assign the real id once it is known.
        /// </summary>
        public LieferantenArtikelImage()
            : this(0)
        {
        }

        public LieferantenArtikelImage(int ID)
            : base("lieferantenartikel_bilder", "lieferantenartikelID", "blobBild", ID)
        {
        }

    }

    public class VerkaufsgebieteImage : FenvitoImage
    {
        public VerkaufsgebieteImage(int ID)
            : base("verkaufsgebiete_bilder", "verkaufsgebietID", "blobBild", ID)
        {
        }
    }

    public class KontaktadressenImage : FenvitoImage
    {
        public KontaktadressenImage(int ID) :
            base("kontaktadressenbild", "KontakteID", "Passbild",  ID)
        {          
        }


    }

    public class GebindeImage : FenvitoImage
    {
        public GebindeImage(int ID)
            : base("gebinde_bilder", "GebindeID", "blobBild", ID)
        {
        }
    }

}
