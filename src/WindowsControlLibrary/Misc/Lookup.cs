/*
 * Checks through the license's user list whether anyone besides the current user is logged in. It
 * collects each listed user's number and display name from the User table into a static list, and
 * warns in a message box when more than one entry was found.
 */
namespace WindowsControlLibrary.Misc
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using WindowsControlLibrary.Benutzerverwaltung;
   using WindowsControlLibrary.Globalization;
   using CallaTia;

   /// <summary>
   /// Support-Klasse, um herauszufinden, wer noch eingeloggt ist.
   /// </summary>
   public class Lookup
   {
      private static List<	AnzeigeUser > ListOfUsers = new List<AnzeigeUser>();

      /// <summary>
      /// Warnung, wenn außer dem aktuellen Benutzer
      /// noch andere Benutzer eingeloggt sind.
      /// </summary>
      /// <param name="IWin">Properties des besitzenden Windows des MessageBox-Aufrufs.</param>
      /// <param name="Message">Meldung für den Anwender, warum er eine Warnung erhält.</param>
      public static bool CheckThatNoOtherUserIsOn( IWin32Window IWin, string Message )
      {
         string name		= "";
         // The list is static, so it is emptied first; otherwise names from an earlier call would
         // appear again.
         ListOfUsers.Clear();

         foreach (System.Collections.ArrayList array in Lizenzen.GetUserList(User.Current.Mandant.Datenbank))
         {
            DatabaseLibrary.DataReaderEx	drEx = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM User WHERE aUserName=?",
               new DatabaseLibrary.Parameter( "Text", Convert.ToString( array[0] ) ));
            while( drEx.Read() )
            {
               int		id	= drEx.GetNullsafeInt("UserID");
               name		= drEx.GetNullsafeString("aVName") + " " + drEx.GetNullsafeString("aName");
               if( name == "" )
                  name	= drEx.GetNullsafeString("aUserName");
               string	nr	= drEx.GetNullsafeString("aUsernummer");

               AnzeigeUser	u = new AnzeigeUser( id, name, nr );
               ListOfUsers.Add( u );
            }
         }

         // Two entries get the singular wording and more get the plural, and the current user's
         // own entry is skipped in the listing. Example: three users logged in, the current one
         // among them, gives the plural text and two listed lines.
         if( ListOfUsers.Count > 1 )
         {
            if( ListOfUsers.Count == 2 )
               Message += Sprachtools.Translate( ", da folgender Nutzer noch eingeloggt ist:\n\n" );
            else
               Message += Sprachtools.Translate( ", da folgende Nutzer noch eingeloggt sind:\n\n" );

            foreach( AnzeigeUser u in ListOfUsers )
            {
               if( u.UserID != User.Current.ID )
                  Message += u.UserNummer + " " + u.UserName + "\n";
            }

            MessageBox.Show( IWin, Message, Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information );
            // Returns false after the warning, and true when at most one entry was found.
            return false;
         }

         return true;
      }
   }
}
