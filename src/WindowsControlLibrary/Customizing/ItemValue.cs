#region using


#endregion

namespace WindowsControlLibrary.Customizing
{
    /// <summary>
    /// Wert in einem Spaltenelement
    /// </summary>
    public class ItemValue
    {
        #region Vars
        /// <summary>
        /// Spalte, Schlüsselwert
        /// </summary>
        public string Column;
        /// <summary>
        /// Spaltenwert
        /// </summary>
        public object Value;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Instanziert einen ItemValue
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="value">Wert</param>
        public ItemValue(string column, object value)
        {
            // Column is the key; both values are stored as given, with no check for null or empty
            // input.
            Column = column;
            Value = value;
        }
        #endregion
    }
}
