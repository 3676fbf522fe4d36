/*
 * Appointment contract in a nested Interface namespace. It has a read-only ID plus editable
 * subject, remarks, start and end, an OhneUhrzeit flag, a reminder flag and reminder time, and
 * participant, user and project IDs.
 */
using DatabaseLibrary;
using System;

namespace WindowsControlLibrary
{
    namespace Interface
    {
        public interface ITermin
        {
            /// <summary>
            /// Read-only; the contract offers no way to set it.
            /// </summary>
            int ID
            {
                get;
            }

            string Betreff 
            { 
                get; 
                set; 
            }
           
            string Bemerkungen
            { 
                get; 
                set; 
            }

            DateTime TerminBeginn
            { 
                get; 
                set; 
            }

            DateTime TerminEnde
            { 
                get; 
                set; 
            }

            /// <summary>
            /// A flag kept beside TerminBeginn and TerminEnde; both stay full DateTime values.
            /// </summary>
            bool OhneUhrzeit
            { 
                get; 
                set; 
            }

            bool Erinnerung
            { 
                get; 
                set; 
            }

            /// <summary>
            /// A FenvitoDate, unlike the DateTime start and end values.
            /// </summary>
            FenvitoDate TerminErinnerung
            { 
                get; 
                set; 
            }

            int TeilnehmerID
            { 
                get; 
                set; 
            }

            int User_ID
            { 
                get; 
                set; 
            }

            int ProjektID
            { 
                get; 
                set; 
            }
        }
    }
}
