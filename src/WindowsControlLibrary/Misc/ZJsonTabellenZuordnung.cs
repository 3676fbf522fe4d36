namespace WindowsControlLibrary.Misc
{

   /// <summary>
   /// Datenbank-Klasse für KeyValuePair-Objekte:
   /// Properties eines Objektes holen bzw. setzen,
   /// um ein KeyValuePair objekt zu erstellen.
   /// </summary>
   public class ZJsonTabellenZuordnung
   {
      /// <summary>
      /// Same as TabellenZuordnung, but names are resolved through the JSON-localized map.
      /// </summary>
      private int id;
      private string idcol;
      private string name;
      private string table;
      private string valcol;


      /// <summary>
      /// Constructor.
      /// </summary>
      public ZJsonTabellenZuordnung( string Table, string IDcol, string Valcol )
      {
         this.table = Table;
         this.idcol = IDcol;
         this.valcol = Valcol;
      }


      /// <summary>
      /// Get or set the ID
      /// </summary>
      public int ID
      {
         get
         {
            return this.id;
         }
         set
         {
            if( this.id != value )
            {
               this.id	 = value;
               // Clearing the cached name forces a fresh localized lookup for the new ID.
               this.name = null;
            }
         }
      }


      /// <summary>
      /// Get or set the name
      /// </summary>
      public string Name
      {
         get
         {
            return
               (this.name == null) ?
               this.name = new ZJsonDataTableMap(this.table, this.idcol, this.valcol).GetName( this.id ) : this.name;
         }
         set
         {
            if( value != this.name )
            {
               this.name = value;
               // An unknown name sets the ID to 0 while the given name stays cached.
               this.id = new ZJsonDataTableMap(this.table, this.idcol, this.valcol).GetID( this.name );
            }
         }
      }
   }
}
