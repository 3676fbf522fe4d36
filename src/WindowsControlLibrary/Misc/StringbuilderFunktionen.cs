namespace WindowsControlLibrary.Misc
{
   using System.Text;

   /// <summary>
   /// Methoden, um den Zustand von {@link StringBuilder-Objekte} flexibel darzustellen.
   /// </summary>
   public class StringbuilderFunktionen
   {
      /// <summary>
      /// Löscht den Inhalt eines StringBuilder-Objektes.
      /// </summary>
      /// <param name="SB"> {@link StringBuilder-Objekt}, dessen Zustand gelöscht werden soll.</param>
      /// <returns> das StringBuilder-objekt mit gelöschten Zustand.</returns>
      public static StringBuilder Clear( StringBuilder SB )
      {
         if( SB != null )
         {
            SB.Length = 0;
            // Setting capacity to 0 also frees the buffer; the builder grows again on the next
            // append.
            SB.Capacity = 0;
         }

         return SB;
      }
   }
}
