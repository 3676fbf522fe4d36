/*
 * Builds a sorted table at type load that maps display names to role bytes, using the hex string
 * values of Role's public fields, and turns permission bytes into text. Format and FormatEx share
 * one static StringBuilder, so each resets it before use. GetRoleName looks up a hex role code in
 * the table, and SecurityExceptionEx uses it to name the role in the SecurityException it throws.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Text;

using Fenvito.Globalization;

namespace CallaTia
{
    public class Roles
    {
        /// <summary>
        /// Keys are display names made from field names and values are the parsed role bytes.
        /// Because of the key order, GetRoleName returns the alphabetically first name when two
        /// fields share a byte.
        /// </summary>
        public static readonly System.Collections.SortedList list;
        private static StringBuilder sb;
        
        static Roles()
        {
            sb = new StringBuilder(12);

            // Liste aufbauen, Reflection liefert die Rollen - Klasse
            // die keine Rechte definiert repräsentiert die Ur-Rolle.
            FieldInfo[] infos = typeof(CallaTia.Role).GetFields();
            list = new System.Collections.SortedList(infos.Length);
            byte rolle;
            string name = "";
            try
            {
                StringBuilder sbName = new StringBuilder();
                foreach(FieldInfo o in infos)
                {
                    name = o.Name;
                    // Each public field of Role must hold a hex string, so "1A" gives 26. A field
                    // that parses to zero is left out of the list.
                    rolle=Convert.ToByte((string)o.GetValue(0), 16);
                    if(rolle != (byte)0)
                    {
                        // The builder is reused, so it is cleared here to keep names from piling
                        // up across fields.
                        sbName.Length = 0;
                        sbName.Append(o.Name);
                        // Sonderbehandlung wegen Umlaute die durch "_" codiert wurden
                        sbName.Replace("se_si","se si");
                        sbName.Replace("te_La","te La");
                        sbName.Replace("OP_Bu","OP-Bu");
                        sbName.Replace("ägeGe","äge ge");
                        // Standardbehandlung
                        sbName.Replace("_",    " / ");
                        // Add throws ArgumentException when two fields produce the same display
                        // name. At that point, name still holds the failing field for the message.
                        list.Add(sbName.ToString(), rolle);
                    }
                }
            }
            catch(ArgumentException)
            {
                throw new Exception(Sprachtools.Translate("Der Wert der Rolle '{0}' ist doppelt vorhanden!", name));
            }
            catch(FormatException)
            {
                throw new Exception(Sprachtools.Translate("Der Wert der Rolle '{0}' hat ein falsches Format!", name));
            }
            
        }

        static void AddChar(char c)
        {
            // The middle dot marks a missing permission and is widened to " . ". Lowercase letters
            // get a trailing space, so Format(48) gives "l s  .  . ".
            if(c == 0xB7)//middle dot
                sb.Append(" . ");
            else
            {
                sb.Append(c);
                if(char.IsLower(c))
                    sb.Append(' ');
            }
        }

        /// <summary>
        /// Renders four positions. For each, the low bit (1, 2, 4, 8) gives an uppercase letter,
        /// otherwise the matching high bit (16, 32, 64, 128) gives a lowercase one, otherwise a
        /// middle dot. For example, 0x13 sets bits 1, 2 and 16 and gives "LS .  . ".
        /// </summary>
        public static string Format(byte Rechte)
        {
            sb.Length = 0;

            // Lesen
            if((Rechte & 1)!=0)
                AddChar('L');
            else if((Rechte & 16)!=0)
                AddChar('l');
            else 
                AddChar('·');//middle dot
            
            // Schreiben
            if((Rechte & 2)!=0)
                AddChar('S');
            else if((Rechte & 32)!=0)
                AddChar('s');
            else 
                AddChar('·');//middle dot
            
            // Erstellen
            if((Rechte & 4)!=0)
                AddChar('N');
            else if((Rechte & 64)!=0)
                AddChar('n');
            else 
                AddChar('·');//middle dot
            
            // Löschen
            if((Rechte & 8)!=0)
                AddChar('X');
            else if((Rechte & 128)!=0)
                AddChar('x');
            else 
                AddChar('·');//middle dot

            return sb.ToString();
        }
        
        /// <summary>
        /// Names only the low four bits, separated by commas, and ignores the high bits. So 5 gives
        /// "Lesen, Erstellen", while 0 or 240 gives "Keine Rechte".
        /// </summary>
        public static string FormatEx(byte Rechte)
        {
            sb.Length = 0;

            // Lesen
            if((Rechte & 1)!=0)
                sb.Append("Lesen");
            
            // Schreiben
            if((Rechte & 2)!=0)
            {
                if(sb.Length > 0)
                    sb.Append(", ");

                sb.Append("Schreiben");
            }
            
            // Erstellen
            if((Rechte & 4)!=0)
            {
                if(sb.Length > 0)
                    sb.Append(", ");

                sb.Append("Erstellen");
            }
            
            // Löschen
            if((Rechte & 8)!=0)
            {
                if(sb.Length > 0)
                    sb.Append(", ");

                sb.Append("Löschen");
            }
            
            if(sb.Length == 0)
                return "Keine Rechte";

            return sb.ToString();
        }

        /// <summary>
        /// Gibt den Namen der Rolle zurück oder die Rolle selbst wenn diese nicht im
        /// statischen Array gefunden werden kann.
        /// </summary>
        /// <param name="role">Die Rolle</param>
        public static string GetRoleName(string role)
        {
            // Stays -1 if parsing fails, so malformed input falls through and is returned
            // unchanged.
            int i=-1;
            try
            {
                byte rolle = Convert.ToByte(role, 16);
                if(rolle == 0)
                    return "Null-Rolle";

                // Finds the first entry with this byte in key order and returns its position,
                // whose key is the display name.
                i = list.IndexOfValue(rolle);
            } 
            catch{}

            if(i!=-1)
                return (string)list.GetKey(i);

            return role;
        }
    }
    
    /// <summary>
    /// Eigene Exceptionklasse
    /// </summary>
    public class SecurityExceptionEx : Exception
    {
        public SecurityExceptionEx(string role)
        {
            // The constructor never completes, because it always throws a SecurityException naming
            // the role through GetRoleName. So new SecurityExceptionEx(...) raises that exception
            // instead.
            throw new System.Security.SecurityException(Sprachtools.Translate("Fehlende Rolle: {0}", Roles.GetRoleName(role)));
        }
    }
}
