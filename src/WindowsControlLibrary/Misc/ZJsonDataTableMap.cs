namespace WindowsControlLibrary.Misc
{
   using System;
   using System.Resources;
   using System.Windows.Forms;
   using Microsoft.Win32;

   using WindowsControlLibrary.Base;
   using WindowsControlLibrary.BaseControls;

   /// <summary>
   /// Maps the IDs of a table to their (JSON-localized) names and back.
   /// </summary>
   public class ZJsonDataTableMap
   {
      /// <summary>
      /// Holds the user current at construction, so later lookups keep using that user's connection
      /// and language even if the current user changes.
      /// </summary>
      private WindowsControlLibrary.Benutzerverwaltung.User user;
      private string idCol, table, valCol;

      /// <summary>
      /// Constructor.
      /// </summary>
      public ZJsonDataTableMap( string Table, string IDcol, string Valcol )
      {
         user = WindowsControlLibrary.Benutzerverwaltung.User.Current;
         table = Table;
         idCol = IDcol;
         valCol = Valcol;
      }

      /// <summary>
      /// Gets the ID of the passed record.
      /// </summary>
      public int GetID( string Name )
      {
         // A direct LIKE match on the stored value comes first; only when nothing is found does
         // the JSON pattern search run.
         object val = user.Datenbankverbindung.getScalar( "SELECT " + idCol + " FROM " + table + 
            " WHERE " + valCol + " LIKE ? LIMIT 1", new DatabaseLibrary.Parameter( "Text", Name ) );

         // If the name isn't found directly, search for it inside a JSON value.
         if (val == null)
         {
					val = user.Datenbankverbindung.gettext("SELECT " + idCol + " FROM " + table +
						" WHERE " + valCol + " LIKE ? LIMIT 1",
                  new DatabaseLibrary.Parameter("Text", string.Format("{{%:\"{1}\"%}}", user.ISO639_2B, Name)));
         }

         // A record that is not found maps to ID 0, so callers cannot tell a missing name from a
         // real ID 0.
         return
            (val == null) ?
				0 : Convert.ToInt32( val );
      }


      /// <summary>
      /// Gets the name of the passed record.
      /// </summary>
      public string GetName( int ID )
      {
							string strZJson = user.Datenbankverbindung.gettext("SELECT " + valCol + " FROM " + table +
									 " WHERE " + idCol + "=" + ID.ToString());
							// The stored JSON text is resolved to the entry for the user's
							// language code.
							return new DatabaseLibrary.JSON.ZJson(user.ISO639_2B, strZJson).ToString();
			}
		}
	}
