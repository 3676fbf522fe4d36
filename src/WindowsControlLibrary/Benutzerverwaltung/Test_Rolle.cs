/*
 * Throws ArgumentException when the role differs from Rolle.System_Admin or equals Rolle.Null;
 * otherwise calls Rolle.Converter with a fixed string.
 */
using System;


namespace WindowsControlLibrary.Benutzerverwaltung
{
    public class Test_Rolle
    {
        public void Test_Rolle2(Rolle Rolle)
        {
            if (Rolle != Rolle.System_Admin || Rolle == Rolle.Null)
                throw new System.ArgumentException();
            else
                Rolle.Converter("40");
        }
    }
}
