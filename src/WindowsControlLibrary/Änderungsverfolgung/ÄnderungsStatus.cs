/*
 * Defines two fixed sets of named values on top of EnumWrapper. Each set is made of static
 * instances holding an integer id and a label that Sprachtools translates when the class is
 * initialized. Lookup by id and listing all values go through EnumWrapper with the concrete type.
 * StatusTyp.GetStatus picks one of its three values by comparing a start and an end date with a
 * given moment.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Änderungsverfolgung {
	public class ÄnderungsStatus : EnumWrapper {
		private ÄnderungsStatus(int id, string bez) : base(id, bez) { }

		public static ÄnderungsStatus GetByID(int val) {
			return (ÄnderungsStatus)EnumWrapper.GetByID(typeof(ÄnderungsStatus), val);
		}

		public static ÄnderungsStatus[] GetValues() {
			return (ÄnderungsStatus[])EnumWrapper.GetValues(typeof(ÄnderungsStatus));
		}

		public static readonly ÄnderungsStatus DatensatzErstellt = new ÄnderungsStatus(0, Sprachtools.Translate("Datensatz erstellt"));
		public static readonly ÄnderungsStatus FeldGeändert = new ÄnderungsStatus(1, Sprachtools.Translate("Feld geändert"));
		public static readonly ÄnderungsStatus UnbekannteÄnderung = new ÄnderungsStatus(2, Sprachtools.Translate("Unbekannte Änderung"));
		public static readonly ÄnderungsStatus ItemHinzugefügt = new ÄnderungsStatus(3, Sprachtools.Translate("Position hinzugefügt"));
		public static readonly ÄnderungsStatus ItemGelöscht = new ÄnderungsStatus(4, Sprachtools.Translate("Position gelöscht"));
		public static readonly ÄnderungsStatus ItemGeändert = new ÄnderungsStatus(5, Sprachtools.Translate("Position geändert"));
		public static readonly ÄnderungsStatus DatensatzGelöscht = new ÄnderungsStatus(6, Sprachtools.Translate("Datensatz gelöscht"));
		public static readonly ÄnderungsStatus DatensatzKopiert = new ÄnderungsStatus(7, Sprachtools.Translate("Datensatz kopiert"));

	}


	/// <summary>
	/// Defines the review status of an object in relation to the actual time
	/// </summary>
	public class StatusTyp : EnumWrapper {

		private StatusTyp(int val, string name) : base(val, name) {	}


		/// <summary>
		/// new hides the base class's static members of the same name, and the results are cast to
		/// StatusTyp.
		/// </summary>
		public static new StatusTyp GetByID(int val) {
			return (StatusTyp)EnumWrapper.GetByID(typeof(StatusTyp), val);
		}

		public static new StatusTyp[] GetValues() {
			return (StatusTyp[])EnumWrapper.GetValues(typeof(StatusTyp));
		}

		

		/// <summary>
		/// Determines the status of an object relative to the given date and time
		/// </summary>
		public static StatusTyp GetStatus(DatabaseLibrary.FenvitoDate Start, DatabaseLibrary.FenvitoDate Abschluss, System.DateTime Current) {
			// The result starts at 1 (offen), which is also what comes back if either date is
			// null.
			int s = 1;
			if (Start != null && Abschluss != null) {
				// The three checks run in turn, and the last one that matches wins; Current's time
				// of day is dropped. With Start on day 1 and Abschluss on day 10, day 5 gives 2
				// and day 12 gives 3. If Abschluss falls before Start and Current lies between
				// them, the last check gives 1.
				if (Abschluss.Date < Current.Date) {
					s = 3;//	StatusTyp.abgeschlossen;
				}
				if (Start.Date <= Current.Date && Current.Date <= Abschluss.Date) {
					s = 2;//StatusTyp.aktiv;
				}
				if (Current.Date < Start.Date) {
					s = 1;////	StatusTyp.offen;
				}
			}
			return StatusTyp.GetByID(s);
		}

		/// <summary>
		/// Ids 1 to 3 here are the values that GetStatus passes to GetByID.
		/// </summary>
		public static readonly StatusTyp offen = new StatusTyp(1, Sprachtools.Translate("Offen"));
		public static readonly StatusTyp aktiv = new StatusTyp(2, Sprachtools.Translate("Aktiv"));
		public static readonly StatusTyp abgeschlossen = new StatusTyp(3, Sprachtools.Translate("Abgeschlossen"));
	}
}
