namespace WindowsControlLibrary
{
    namespace Interface
    {
        /// <summary>
        /// Designschnittstelle zum Auslösen des Inventurfomulars
        /// </summary>
        public interface IInventurStarter
        {
            /// <summary>
            /// Methode ruft das Inventurformular auf
            /// </summary>
            void InventurFormularStarten();
        }
    }
}
