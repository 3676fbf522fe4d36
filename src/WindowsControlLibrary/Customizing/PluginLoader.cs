/*
 * Loads the plug-in configured for a module/form/method triple in the synapse table and returns it
 * as T, or null. Null comes back when no row exists, the row is disabled or has no path, the
 * loader yields nothing, the object does not implement T, or loading throws; the last two cases
 * also raise a notification. Unlike Base.InitializeSynapse it never inserts a missing row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;


namespace WindowsControlLibrary.Customizing
{
    class PluginLoader
    {
        public static T LoadPlugin<T>(String aktModul, String aktForm, String aktMethode) where T : class
        {
            try
            {
                // No check for a logged-in user: with none, the NullReferenceException lands in
                // the general catch and produces its notice.
                IList row = User.Current.Datenbankverbindung.getSingleRow("SELECT aPfad,aKlasse,bEnabled FROM synapse WHERE aModul=? AND aFormular=? AND aMethode=?",
                    new Parameter("aModul", aktModul),
                    new Parameter("aFormular", aktForm),
                    new Parameter("aMethode", aktMethode)
                );

                if (row != null)
                {
                    String path = row[0].ToString();
                    String file = row[1].ToString();

                    if (path.Length == 0 || row[2].ToString() == "0")
                        return null;

                    Object plugin = ObjectSupport.LoadDLLFromPathWithoutAppDomain(path, file);

                    if (plugin == null)
                        return null;

                    // Checked explicitly instead of relying on the as cast alone, so a mismatched
                    // type gets a notice naming the required interface.
                    if (!typeof(T).IsAssignableFrom(plugin.GetType()))
                    {
                        FenvitoEvents.Notification(Sprachtools.Translate("Das ausgewählt Objekt muss folgende Schnittstelle unterstützen: {0}", typeof(T).FullName));
                        return null;
                    }

                    return plugin as T;
                }
                else
                    return null;
            }
            catch (DllNotFoundException)
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nUrsache:\r\n- Die Pfadangabe stimmt nicht."));

                return null;
            }
            catch (Exception)
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nMögliche Ursachen:\r\n- Die Angabe des Namespaces oder der Klasse stimmt nicht\r\n- Die Klasse implementiert nicht die benötigten Methoden oder Schnittstellen."));

                return null;
            }
        }
    }
}
