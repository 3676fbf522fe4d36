namespace WindowsControlLibrary
{
    namespace Interface
    {
        /// <summary>
        /// IPPSPersonalLoader ermöglicht das Einfügen von PPS-Personal in die Querylist des Formulars
        /// </summary>
        public interface IPPSPersonalLoader
        {
            /// <summary>
            /// The art parameter selects the kind of worker. The result reports success.
            /// </summary>
            bool CreatePPSArbeitskraft(int persID, int art);
        }
    }
}
