using DatabaseLibrary;
using Fenvito;

namespace PPS
{
    namespace Planung.Kapazitätsplanung.LeitstandEinzelfertigung
    {
        /// <summary>
        /// The filter for which orders the planning board shows.
        /// </summary>
        public enum LEFsuchmodus
        {
            /// <summary>
            /// Alle Ansichten
            /// </summary>
            ALLE,
            /// <summary>
            /// Eingeplante Aufträge
            /// </summary>
            EINGEPLANTE, 
            /// <summary>
            /// Nicht eingeplante Aufträge
            /// </summary>
            NICHT_EINGEPLANTE
        }
    }
}
