/*
 * Holds the process-wide telephony plugin, loaded from the synapse row for module "Global", empty
 * form and method "Telephony", and shows a notification for each incoming call. Load must run
 * before call buttons are constructed, as they read TelephonyInstance; null means no telephony.
 */
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Customizing
{
    public class Telephony
    {
        public static ITelephony TelephonyInstance;

        public static void Load()
        {
            TelephonyInstance = PluginLoader.LoadPlugin<ITelephony>("Global", "", "Telephony");

            if (TelephonyInstance != null)
            {
                TelephonyInstance.IncomingCall += new IncomingCallEventHandler(TelephonyInstance_IncomingCall);
            }
        }

        private static void TelephonyInstance_IncomingCall(object sender, IncomingCallEventArgs e)
        {
            // An empty number gets the unknown-caller text.
            FenvitoEvents.Notification(e.Number == "" ? Sprachtools.Translate("Sie werden von einer unbekannten Nummer aus angerufen.") : Sprachtools.Translate("Sie werden von der Nummer {0} aus angerufen.", e.Number), Sprachtools.Translate("Eingehender Anruf"));
        }
    }
}
