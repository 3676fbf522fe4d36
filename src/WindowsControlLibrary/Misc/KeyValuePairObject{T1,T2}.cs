namespace WindowsControlLibrary.Misc
{

	/// <summary>
   /// Datasource-Class for KeyValuePair object.<p />
   /// 
   /// Datenbank-Klasse für KeyValuePair-Objekte:
   /// Properties einzelne Eigenschaften eines Objektes
   /// holen bzw. setzen, um ein KeyValuePair Objekt zu erstellen.
   /// </summary>
   public class KeyValuePairObject<T1, T2>
   {
      /// <summary>
      /// Attribut für den Schlüsselwert
      /// </summary>
      private T1 key;

      /// <summary>
      /// Attribut für den Wert
      /// </summary>
      private T2 value;


      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="Key"> Schlüsselwert</param>
      /// <param name="Value"> Wert</param>
      public KeyValuePairObject( T1 Key, T2 Value )
      {
         this.key = Key;
         this.value = Value;
      }


      /// <summary>
      /// Getter für die Eigenschaft {@link KeyValuePairObject <T1,T2>.key}
      /// </summary>
      /// <returns> {@link KeyValuePairObject <T1,T2>.key}</returns>
      public T1 Key
      {
         get => this.key;
      }


      /// <summary>
      /// Getter für die Eigenschaft {@link KeyValuePairObject <T1,T2>.value}
      /// </summary>
      /// <returns> {@link KeyValuePairObject <T1,T2>.value}</returns>
      public T2 Value => this.value;

      /// <summary>
      /// Wert als Text zurückgeben
      /// </summary>
      /// <returns> Wert als Text</returns>
      public override string ToString()
      {
         return
            this.value == null ?
               "" :
               this.value.ToString();
      }


      /// <summary>
      /// Orders by the display text with ordinal comparison; null values sort as empty strings.
      /// </summary>
      public static int Compare( KeyValuePairObject<T1,T2> KVp1, KeyValuePairObject<T1,T2> KVp2 )
      {
         return
            string.CompareOrdinal( KVp1.ToString(), KVp2.ToString() );
      }
   }
}
