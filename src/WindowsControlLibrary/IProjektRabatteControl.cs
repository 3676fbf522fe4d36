namespace WindowsControlLibrary
{
    namespace Interface
    {
        /// <summary>
        /// Designschnittstelle zur Übergabe der ProjektID
        /// </summary>
        public interface IProjektRabatteControl
        {
            /// <summary>
            /// Übergabe der ProjektID an das Rabatteformular
            /// </summary>
            int ProjektID { get; set; }
        }
    }
}
