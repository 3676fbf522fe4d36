using System.Collections.Generic;

namespace WindowsControlLibrary
{
    namespace Interface
    {
        /// <summary>
        /// Designschnittstelle zur Anzeige von detaillierten Daten zur Strukturkonsistenzprüfung der Lagerdaten
        /// </summary>
        public interface IDetailLagerkonsistenz
        {
            /// <summary>
            /// Parameterübergabe an das Detailsfenster
            /// </summary>
            /// <param name="al">verschachteltes Variantenmodell.</param>
            void LagerDetails(List<object> al);
        }
    }
}
