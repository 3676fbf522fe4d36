namespace WindowsControlLibrary
{
    namespace Interface
    {
        /// <summary>
        /// Designschnittstelle zur Benutzerübergabe in Module
        /// </summary>
        public interface ILocalUser
        {
            /// <summary>
            /// The user handed to the module.
            /// </summary>
            Benutzerverwaltung.User User { get; set; }
        }
    }
}
