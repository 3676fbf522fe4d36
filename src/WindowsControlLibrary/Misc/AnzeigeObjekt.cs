namespace WindowsControlLibrary.Misc
{
   using WindowsControlLibrary.Benutzerverwaltung;

   /// <summary>
   /// Objekt, das in einem Combobox-Lookup angezeigt wird,
   /// um z.B. die Artikelbezeichnung anzuzeigen.
   /// </summary>
   public class AnzeigeObjekt
   {
      /// <summary>
      /// Objekt, das an das jeweilige Lookup weitergegeben wird.
      /// </summary>
      private object o;


      /// <summary>
      /// Bezeichnung für das anzuzeigende Artikel/Variante
      /// </summary>
      private string ArtikelBezeichnung = "";

      /// <summary>
      /// Artikelnr/-bezeichnung für das anzuzeigende Artikel/Variante
      /// </summary>
      private string ArtikelNummer = "";


      /// <summary>
      /// Default-Konstruktor.
      /// </summary>
      public AnzeigeObjekt() {}


      /// <returns> die Artikelbezeichnung</returns>
      public string ArtikelBez
      {
         get => this.ArtikelBezeichnung;
         set => this.ArtikelBezeichnung = value;
      }

      /// <returns> die Artikelnr</returns>
      public string ArtikelNr
      {
         get => this.ArtikelNummer;
         set => this.ArtikelNummer = value;
      }

      /// <summary>
      /// Get/Set für den private member {@link o}.
      /// </summary>
      /// <returns> {@link Object-Objekt}</returns>
      public object RealObjekt
      {
         get => this.o;
         set => this.o = value;
      }

      /// <summary>
      /// Ruft die Artikeldaten für ein bestimmtes Artikel vom Artikelstamm via DB ab.
      /// </summary>
      /// <param name="VariantenID"> ID</param>
      public void GetArtikelData( int VariantenID )
      {
         // If several rows match, the last row read wins; with no rows the previous values stay.
         DatabaseLibrary.DataReaderEx drEx = User.Current.Datenbankverbindung.getResultReaderEx( "SELECT aArtikelnummer, aBez FROM Varianten WHERE VariantenID =" + VariantenID );
         try
         {
            while( drEx.Read() )
            {
               this.ArtikelNummer      = drEx.GetNullsafeString("aArtikelnummer");
               this.ArtikelBezeichnung = drEx.GetNullsafeString("aBez");
            }
         }
         finally
         {
            ( (object)drEx as System.IDisposable )?.Dispose();
         }
      }
   }
}
