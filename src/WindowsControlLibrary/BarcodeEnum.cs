/*
 * Lists the barcode kinds for production objects as EnumWrapper instances, and the private
 * constructor keeps the set closed to these fields. Each name is the id written as two digits, so
 * id 1 is "01" and id 10 is "10".
 */
namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for BarcodeEnum.
	/// </summary>
	public class BarcodeEnum : EnumWrapper
	{
		private BarcodeEnum(int val, string bez) : base(val,bez)
		{}
		
		public static BarcodeEnum[] GetValues()
		{
			return (BarcodeEnum[]) GetValues( typeof( BarcodeEnum ) );
		}
		
		/// <summary>
		/// The cast requires the base lookup by type to return a BarcodeEnum or null.
		/// </summary>
		public static BarcodeEnum GetByID(int val)
		{
			return (BarcodeEnum) GetByID( typeof( BarcodeEnum ), val );
		}

		public static BarcodeEnum PPS_ArbeitsgangStandard = new BarcodeEnum(1, "01");
		public static BarcodeEnum PPS_Arbeitsgang = new BarcodeEnum(2, "02");
		public static BarcodeEnum PPS_Technologie = new BarcodeEnum(3, "03");
		public static BarcodeEnum PPS_FEAuftrag = new BarcodeEnum(4, "04");
		public static BarcodeEnum PPS_FEAuftragPos = new BarcodeEnum(5, "05");
		public static BarcodeEnum PPS_Material = new BarcodeEnum(6, "06");
		public static BarcodeEnum PPS_Arbeitskraft = new BarcodeEnum(7, "07");
		public static BarcodeEnum PPS_FEAuftragLohn = new BarcodeEnum(8, "08");
		public static BarcodeEnum PPS_FEAuftragMat = new BarcodeEnum(9, "09");
		public static BarcodeEnum PPS_Maschine = new BarcodeEnum(10, "10");
	}
}
