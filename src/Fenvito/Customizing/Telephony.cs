/*
 * Gets a telephony plugin from the plugin loader and, if one is found, subscribes to its
 * incoming-call event. Each call then raises a translated notification. An empty caller number
 * picks the unknown-number text instead of the formatted one.
 */
using Fenvito.Interfaces;
using Fenvito.Plugin;
using Fenvito.Globalization;

namespace Fenvito.Customizing
{
    public class Telephony
    {
        public static ITelephony TelephonyInstance;

        public static void Load()
        {
            TelephonyInstance = PluginLoader.LoadPlugin<ITelephony>("Global", "", "Telephony");
            // When no plugin is found the static field stays null and incoming calls are not
            // reported.
            if (TelephonyInstance != null)
            {
                TelephonyInstance.IncomingCall += TelephonyInstance_IncomingCall;
            }
        }

        static void TelephonyInstance_IncomingCall(object sender, IncomingCallEventArgs e)
        {
            string message;
            if (e.Number == "")
                message = Sprachtools.Translate("Sie werden von einer unbekannten Nummer aus angerufen.");
            else
                message = Sprachtools.Translate("Sie werden von der Nummer {0} aus angerufen.", e.Number);

            WindowsControlLibrary.FenvitoEvents.Notification(message, Sprachtools.Translate("Eingehender Anruf"));
        }
    }
}
