/*
 * Holds a display text and a value, both set once in the constructor and exposed only through
 * read-only properties. Because the properties are named DisplayMember and ValueMember, a list of
 * these objects can feed a ComboBox.
 */
using System.Windows.Forms;
using WindowsControlLibrary;
using DatabaseLibrary;
using System.Data.SqlClient;
using System.Data.Odbc;


namespace WindowsControlLibrary
{
    ///<summary>
    ///Wrapper für das Enumeriertyp ausfüllen ComboBox
    ///</summary>    
    public class EnumWrapper4DataSource
    {      
        string displayMember;
        /// <summary>
        /// The value is typed as object, so any kind of value can be paired with the text.
        /// </summary>
        object valueMember;

            public EnumWrapper4DataSource(string DisplayMember, object ValueMember)
            {
                displayMember = DisplayMember;
                valueMember = ValueMember;                    
            }

            public string DisplayMember
            {
                get
                {
                    return displayMember;
                }
            }

            public object ValueMember
            {
                get
                {
                    return valueMember;
                }
            }
            
    }
}
