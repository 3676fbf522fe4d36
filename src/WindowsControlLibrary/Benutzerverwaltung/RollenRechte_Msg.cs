/*
 * Turns a permission-denied case into a translated message telling the user they lack the right to
 * activate or deactivate a function.
 */
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Benutzerverwaltung;

public class RollenRechte_Msg
{
    public enum Msg
    {
        Akt,
        Deakt,
    }

    public static string Message(Msg M)
    {
        switch (M)
        {
            case Msg.Akt:
                return Sprachtools.Translate("Sie besitzen nicht die nötige Berechtigung, um diese Funktion zu aktivieren.");
            case Msg.Deakt:
                return Sprachtools.Translate("Sie besitzen nicht die nötige Berechtigung, um diese Funktion zu deaktivieren.");
            // Integers cast to Msg outside both members get an empty, untranslated string.
            default:
                return "";
        }
    }
}
