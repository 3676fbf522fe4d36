/*
 * Pairs a column name with a value of any type.
 */
namespace Fenvito.Customizing
{
	public class ItemValue
	{
		// Felder
		public string Column;
		public object Value;

		// Konstruktoren
		public ItemValue(string column, object value){
			Column = column;
			Value = value;
		}
	}
}
