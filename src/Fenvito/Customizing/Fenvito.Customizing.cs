/*
 * Looks up a plugin registered in the Synapse table for a given module, form and method, loads the
 * configured class from its DLL path and returns it typed as T. The query is parameterized, so the
 * three arguments never become part of the SQL text. Null is returned in every case where no
 * usable plugin results: no row, an empty path, a disabled entry, a failed load, an object not
 * assignable to T, or any exception. A translated notification is raised only for the type
 * mismatch and the two caught exception cases. The silent null cases raise nothing.
 */
using System;
using WindowsControlLibrary;

namespace Fenvito.Customizing
{
    class PluginLoader
    {
        public static T LoadPlugin<T>(string aktModul, string aktForm, string aktMethode) where T : class
        {
            try
            {
                // Only the first matching row is used. The columns are read by position: path,
                // class name, enabled flag.
                var row = Benutzerverwaltung.User.Current.Datenbankverbindung.getSingleRow("select aPfad, aKlasse, bEnabled "
                    + "from Synapse where aModul = ? and aFormular = ? and aMethode = ?",
                        new DatabaseLibrary.Parameter("aModul", aktModul),
                        new DatabaseLibrary.Parameter("aFormular", aktForm),
                        new DatabaseLibrary.Parameter("aMethode", aktMethode));

                if (row != null)
                {
                    string pfad = row[0].ToString();
                    string klasse = row[1].ToString();
                    // An empty path or an enabled flag of "0" switches the plugin off without any
                    // notification.
                    if (pfad.Length == 0 || row[2].ToString() == "0")
                    {
                        return null;
                    }
                    object plugin = WindowsControlLibrary.Interface.ObjectSupport.LoadDLLFromPathWithoutAppDomain(pfad, klasse);
                    if (plugin == null)
                    {
                        return null;
                    }

                    // IsAssignableFrom accepts T itself, any subclass and any implemented
                    // interface. Anything else is reported and discarded rather than cast.
                    if (!typeof(T).IsAssignableFrom(plugin.GetType()))
                    {
                        FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Das ausgewählt Objekt muss folgende Schnittstelle unterstützen: {0}", typeof(T).FullName));
                        return null;
                    }
                    return (plugin as T);
                }
                return null;
            }
            catch (System.DllNotFoundException)
            {
                // A missing DLL gets its own message naming the path as the cause. This catch must
                // come before the general one below, or it would never be reached.
                FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nUrsache:\r\n- Die Pfadangabe stimmt nicht."));
                return null;
            }
            catch (System.Exception)
            {
                // Every other failure, such as a wrong namespace or class name, ends here with a
                // general message and a null result.
                FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nMögliche Ursachen:\r\n- Die Angabe des Namespaces oder der Klasse stimmt nicht\r\n- Die Klasse implementiert nicht die benötigten Methoden oder Schnittstellen."));
                return null;
            }
        }
    }
}
