/*
 * Defines three VAT calculation kinds (Zuzüglich 0, Inclusive 1, Ohne 2) as static instances of an
 * EnumWrapper subclass. The private constructor keeps other code from adding instances, and
 * GetByID and GetValues cast EnumWrapper's type-based lookups back to this type.
 */
using System;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Enum mit den Berechnungsvarianten der MWSt
	/// </summary>
	public class MwStBerechungsart
		: EnumWrapper
	{
		private MwStBerechungsart(int id, string bez): base(id, bez){}

		public static MwStBerechungsart GetByID(int val)
			{		  
			return (MwStBerechungsart)EnumWrapper.GetByID(typeof(MwStBerechungsart), val);
		}
		public static MwStBerechungsart[] GetValues()
			{
			return (MwStBerechungsart[])EnumWrapper.GetValues(typeof(MwStBerechungsart));
		}
		public static readonly MwStBerechungsart Zuzüglich = new MwStBerechungsart(0,"Zuzüglich"); 
		public static readonly MwStBerechungsart Inclusive = new MwStBerechungsart(1,"Inclusive");
		public static readonly MwStBerechungsart Ohne = new MwStBerechungsart(2,"Ohne");
	}
}
