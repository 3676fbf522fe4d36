namespace WindowsControlLibrary.Misc
{
   using System.Collections.Generic;


   /// <summary>
   /// Datenbank-Klasse für KeyValuePair-Objekte:
   /// Properties eines Objektes holen bzw. setzen,
   /// um ein KeyValuePair objekt zu erstellen.
   /// </summary>
   public class TabellenZuordnung
   {
      /// <summary>
      /// ID and name are kept in step: setting one clears or recomputes the other through the table
      /// map.
      /// </summary>
      private int id;
      private string idcol;
      private string name;
      private string table;
      private string valcol;


      /// <summary>
      /// Constructor.
      /// </summary>
      public TabellenZuordnung( string Table, string IDcol, string Valcol )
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
               // Clearing the cached name makes the next Name read query the table again for the
               // new ID.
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
               this.name = new DataTableMap( this.table, this.idcol, this.valcol ).GetName( this.id ) : this.name;
         }
         set
         {
            if( value != this.name )
            {
               this.name = value;
               // Setting a name looks up its ID at once; an unknown name sets the ID to 0.
               this.id = new DataTableMap( this.table, this.idcol, this.valcol ).GetID( this.name );
            }
         }
      }
   }
}
