/*
 * Turns a string or decimal input into a decimal and renders it with a caller-supplied format,
 * falling back to the default format when none is given.
 */
namespace WindowsControlLibrary
{
    public class DezimalToolKit
    {
       

        public static string GetDezimalMitTausenderTrennzeichen(object o, string format)
        {
            string ret = "";

            decimal d = new decimal();

            // Null, or any type other than string and decimal, yields zero here.
            d = GetDezimal(o);

            if (d < 1000)
            {
                return d.ToString(CheckFormat(format));
            }
            else
            {
               ret = d.ToString(CheckFormat(format));
               return ret;
            }
          
        }

        private static decimal GetDezimal(object o)
        {
            decimal d = new decimal();
            if (o is string)
            {
                string s = o as string;
                // Parsing uses the current culture and throws a FormatException for non-numeric
                // text.
                d = decimal.Parse(s);


            }
            else if (o is decimal)
            {

                d = (decimal)o;

            }
            return d;


        }



        private static string CheckFormat(string s)
        {
            string ret = "";

            // Null and empty both result in the default decimal format.
            if (s == "" || s ==null )
            {
                return ret;
            }
            else
            {
                return s;

            }



        }
    }
}
