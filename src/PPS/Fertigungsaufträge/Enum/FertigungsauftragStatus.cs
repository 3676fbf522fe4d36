/*
 * Defines the fixed set of production order states as EnumWrapper instances, each with a numeric
 * id and a display name. It adds typed wrappers around the base class lookups by type and by id.
 */
using System;
using WindowsControlLibrary;

namespace PPS.Fertigungsaufträge.Enum
{
	/// <summary>
	/// Summary description for FertigungsauftragStatus.
	/// </summary>
	public class FertigungsauftragStatus : EnumWrapper
	{
		public FertigungsauftragStatus(int val, string bez) : base(val,bez)
		{}
		
		/// <summary>
		/// The array cast needs the base GetValues to return an array typed as
		/// FertigungsauftragStatus[] and not object[], or it throws InvalidCastException.
		/// </summary>
		public static FertigungsauftragStatus[]GetValues()
		{
			return (FertigungsauftragStatus[]) GetValues( typeof( FertigungsauftragStatus ) );
		}
		
		public static FertigungsauftragStatus GetByID(int val)
		{
			return (FertigungsauftragStatus) GetByID( typeof( FertigungsauftragStatus ), val);
		}
		
		public static FertigungsauftragStatus Erstellt = new FertigungsauftragStatus(0, "Erstellt");
		public static FertigungsauftragStatus Terminiert = new FertigungsauftragStatus(1, "Terminiert");
		public static FertigungsauftragStatus Disponiert = new FertigungsauftragStatus(2, "Disponiert");
		public static FertigungsauftragStatus Eingesteuert = new FertigungsauftragStatus(3, "Eingesteuert");
		//4 ist nicht verfügbar!
		public static FertigungsauftragStatus Ausgesteuert = new FertigungsauftragStatus(5, "Ausgesteuert");
		public static FertigungsauftragStatus Abgeschlossen = new FertigungsauftragStatus(6, "Abgeschlossen");
	}
}
