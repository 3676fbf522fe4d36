/*
 * Wraps a fixed set of report modules, each an id and a display name, as EnumWrapper values that
 * can be listed or looked up by id. The two GDPdU modules can be left out of the list.
 */
using WindowsControlLibrary;

namespace Fenvito.Berichtsgenerator
{
	public class Modul : EnumWrapper{
		private Modul(int id, string bez) : base(id, bez){
		}


		/// <summary>
		/// Casts the base lookup result, which is keyed by type and id.
		/// </summary>
		public static Modul GetByID(int val){
			return (Modul)GetByID(typeof(Modul), val);
		}

		public static Modul[] GetValuesOhneGDPdU(){
			Modul[] all = GetValues();
			// The array is sized for exactly two removals, matching the two GDPdU members that the
			// loop below skips by reference comparison.
			Modul[] arr = new Modul[all.Length-2];
			int idx = 0; 
			for (int i=0;i<all.Length;i++){
				if (all[i] != GDPdUBelege && all[i] != GDPdUBuchungen)
				{
					arr[idx] = all[i];
					idx++;
				}
			}
			return arr;
		}
			
		public static Modul[] GetValues(){
			return (Modul[])EnumWrapper.GetValues(typeof(Modul));
		}


		public static readonly Modul
			Artikel = new Modul(1, "Artikel"),
			Verkaufsbelege = new Modul(2, "Verkaufsbelege"),
			Kunden = new Modul(3, "Kunden"),
			Produktion = new Modul(5, "Produktion"),
			Einkaufsbelege = new Modul(6, "Einkaufsbelege"),
			Lieferanten = new Modul(7, "Lieferanten"),
			Mehrfachkalkulation = new Modul(8, "Mehrfachkalkulation"),
			Lieferantenkatalog = new Modul(9, "Lieferantenkatalog"),
			Buchungen = new Modul(10, "Buchungen"),
			GDPdUBelege = new Modul(1000, "GDPdU: Belege"),	
			GDPdUBuchungen = new Modul(1001, "GDPdU: Buchungen");
	}
}
