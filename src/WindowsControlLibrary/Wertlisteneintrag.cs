/*
 * Database parameters built from a WertEinheit's value or unit, plus event arguments for a newly
 * created entry.
 */
using System;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	public class WertParameter: Parameter
	{
		/// <summary>
		/// A null WertEinheit gives 0 here and null in EinheitParameter; otherwise it is validated
		/// first.
		/// </summary>
		public WertParameter(string name, WertEinheit we) : base(name,we == null ? 0 : WertEinheit.ValidateWerteinheitForDB(we).Wert)
		{
		}
	}
	
	public class EinheitParameter : Parameter
	{
		public EinheitParameter(string name, WertEinheit we) : base(name, we == null ? null : WertEinheit.ValidateWerteinheitForDB(we).AktEinheit)
		{
		}
	}
	
	/// <summary>
	/// EventArgs für das Newerstellt Event
	/// </summary>
	public class NeuerEintragEventArgs : EventArgs
	{
		#region Felder
		public string Name;
		public int ID;
		#endregion //Felder

		public NeuerEintragEventArgs(string name)
		{
			this.Name = name;
		}
	}
}
