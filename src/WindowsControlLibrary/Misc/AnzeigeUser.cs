namespace WindowsControlLibrary.Misc
{

   /// <summary>
   /// Read-only display entry for a logged-in user.
   /// </summary>
   public class AnzeigeUser
   {
      /// <summary>
      /// Member für den Wert von {@see UserID}.
      /// </summary>
      private readonly int	 id;

      /// <summary>
      /// UserName
      /// </summary>
      private readonly string name = "";


      /// <summary>
      /// UserNummer
      /// </summary>
      private readonly string nr =	"";


      /// <summary>
      /// Create new AnzeigeUser.
      /// </summary>
      /// <param name="ID">UserID</param>
      /// <param name="Name">Username</param>
      /// <param name="Nr">Usernummer</param>
      public AnzeigeUser( int ID, string Name, string Nr )
      {
         this.id   = ID;
         this.name = Name;
         this.nr	 = Nr;
      }

      /// <summary>
      /// UserID
      /// </summary>
      public int UserID => this.id;

      /// <summary>
      /// Username
      /// </summary>
      /// <returns> Benutzername
      /// </returns>
      public string UserName => this.name;

      /// <summary>
      /// Usernummer
      /// </summary>
      /// <returns> Benutzernummer
      /// </returns>
      public string UserNummer => this.nr;

	}
}
