namespace WindowsControlLibrary.Misc
{
   using System.Windows.Forms;


   /// <summary>
   /// Datasource-Class for KeyValuePair object
   /// </summary>
   public class KeyValuePairObject
   {
      /// <summary>
      /// KeyValuePairObject::DisplayMember: Der darzustellende Wert.
      /// </summary>
      public static readonly string DisplayMember = "Value";

      /// <summary>
      /// KeyValuePairObject::ValueMember: Der versteckte Schlüsselwert.
      /// </summary>
      public static readonly string ValueMember = "Key";


      public static void SetDataBinding( ListControl C, System.Collections.IList L )
      {
         // The data source is cleared before the members are set so the control does not rebind
         // against the old list.
         C.DataSource  = null;
         C.ValueMember   = KeyValuePairObject.ValueMember;
         C.DisplayMember = KeyValuePairObject.DisplayMember;
         C.DataSource  = L;
      }
   }
}
