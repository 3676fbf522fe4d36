/*
 * Holds one user's settings as the single userkonfig row with that user's UserID. The row is
 * loaded into a FenvitoDataTable when the object is constructed; properties read and write its
 * columns, and Save writes them back. Two printer settings are static instead and live in the
 * registry under the current user's base path: the static constructor reads them once, and their
 * setters update both the field and the registry. Registry and load failures are swallowed,
 * leaving defaults.
 */
using Microsoft.Win32;
using System;
using WindowsControlLibrary.Belege;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base;
using System.Data;

namespace WindowsControlLibrary.Benutzerverwaltung
{
	/// <summary>UserKonfigDatensatz</summary>
	public class Konfiguration : IDatensatz, IDatabaseRow {
		#region Fields

		/// <summary>
		/// Shared by all instances; false and empty until the registry supplies values.
		/// </summary>
		private static bool usePdfDrucker;
		private static string pdfDrucker="";

		private User user;

		private FenvitoDataTable zdt;
		private bool modified = false;

		private int iDllLoader;
		private int iFaxdrucker;
		private int iLetzteDokumentbewegung;
		private int iLetztesFbFahrzeug;

		#endregion
		/// <summary>
		/// Runs once before first use; if there is no current user, reading its path throws and is
		/// caught, so both values keep their defaults.
		/// </summary>
		static Konfiguration() {
			try {
				using( RegistryKey rkUser = Registry.CurrentUser.CreateSubKey(User.Current.RegistryBasePath) ) {
					if( rkUser != null ) {
						try {
							usePdfDrucker = Convert.ToBoolean(rkUser.GetValue("Ext. PDF-Konverter", false));
						} catch {
							usePdfDrucker = false;
						}
						try {
							pdfDrucker = rkUser.GetValue("PDF Drucker", "").ToString();
						} catch {
							pdfDrucker = "";
						}
					}
				}
			} catch {
			}
		}

		/// <summary>erstellt einen neuen UserKonfigDatensatz</summary>
		/// <param name="User">der betroffene Benutzer</param>
		public Konfiguration(User User) {
			user = User;
			Laden1();
		}

		/// <summary>neuer Beleg-Typ für Erfassungsmodus EK</summary>
		public BelegTypenEnum NeuBelegTypEK {
			// An unknown or missing ID, or AlleBelege, falls back to Bestellung, so the getter
			// never returns null or the all-documents entry.
			get { BelegTypenEnum id = BelegTypenEnum.GetByID(zdt.GetInt32("eNeuBelegTypEK"));
				return (id == null || id == BelegTypenEnum.AlleBelege) ? BelegTypenEnum.Bestellung : id;
			}
			set { zdt["eNeuBelegTypEK"] = value.ID;}
		}

		/// <summary>neuer Beleg-Typ für Erfassungsmodus VK</summary>
		public BelegTypenEnum NeuBelegTypVK {
			get { BelegTypenEnum id = BelegTypenEnum.GetByID(zdt.GetInt32("eNeuBelegTypVK"));
				return (id == null || id == BelegTypenEnum.AlleBelege) ? BelegTypenEnum.Auftrag : id;
			}
			set { zdt["eNeuBelegTypVK"] = value.ID;}
		}

		/// <summary>neuer Positions-Typ</summary>
		public NeuPositionsTyp NeuPositionsTyp {
			get { NeuPositionsTyp id = NeuPositionsTyp.GetByID(zdt.GetInt32("eNeuPositionsTyp"));
				return (id == null) ? NeuPositionsTyp.Artikel : id;
			}
			set { zdt["eNeuPositionsTyp"] = value.ID;}
		}

		public bool ImmerletztenBelegTypEK {
			get { return zdt.GetBoolean("bImmerletztenBelegTypEK"); }
			set { zdt["bImmerletztenBelegTypEK"] = value;}
		}
		public bool ImmerletztenBelegTypVK {
			get { return zdt.GetBoolean("bImmerletztenBelegTypVK"); }
			set { zdt["bImmerletztenBelegTypVK"] = value;}
		}
		public bool ImmerletztenPositionsTyp {
			get { return zdt.GetBoolean("bImmerletztenPositionsTyp"); }
			set { zdt["bImmerletztenPositionsTyp"] = value;}
		}


		#region IDatabaseRow-Member
		/// <summary>
		/// Always reports false, even for a row Laden1 has just added.
		/// </summary>
		public bool IsNew {
			get { return false; }
		}
		public bool Modified {
			// True after SetModified or when the table itself tracks changes; Save clears only the
			// manual flag.
			get { return modified || zdt.IsTableModified();}
		}
		#endregion

		/// <summary>über PDF-Converter drucken?</summary>
		public static bool UsePdfDrucker {
			get { return usePdfDrucker; }
			set {
				try {
					usePdfDrucker = value;
					using( RegistryKey rkUser = Registry.CurrentUser.CreateSubKey(User.Current.RegistryBasePath) ) {
						if( rkUser != null ) {
							rkUser.SetValue("Ext. PDF-Konverter", usePdfDrucker);
						}
					}
				} catch {
				}
			}
		}

		public int ID {
			get { return 1; } // immer 1, da sonst Selektion notwendig
		}
		public int LetzteDokumentBewegung {
			get { return zdt.GetInt32("LetzteDokumentBewegung"); }
			set { zdt["LetzteDokumentBewegung"] = value;}
		}
		public int LetztesFbFahrzeug {
			get { return zdt.GetInt32("LetztesFbFahrzeug"); }
			set { zdt["LetztesFbFahrzeug"] = value;}
		}
		///<summary>Suchverzögerung für Controls in ms</summary>
		[Obsolete]
		public int SuchIntervall {
			// Falls back to 1000 ms without a profile; the setter discards its value, as do the
			// setters of AllgText and EmailSignatur.
			get { return (user.Profile != null ? user.Profile.Suchverzögerung : 1000); }
			set { }
		}
		///<summary>Masken, die automatisch nachgeladen werden sollen</summary>
		public string[] DllLader {
			get { return null;}
		}
		[Obsolete]
		public string AllgText {
			get { return user.Profile!=null?user.Profile.AllgText:""; }
			set{ }
		}
		[Obsolete]
		public string EmailSignatur {
			get { return user.Profile!=null?user.Profile.EmailSignatur:""; }
			set { }
		}
		public string Faxdrucker {
			// Uses the column ordinal cached by Laden1.
			get { return zdt.GetString(iFaxdrucker); }
			set {zdt[iFaxdrucker] = value;}
		}
		public static string PdfDrucker {
			get { return pdfDrucker; }
			set {
				try {
					pdfDrucker = value ?? "";
					using( RegistryKey rkUser = Registry.CurrentUser.CreateSubKey(User.Current.RegistryBasePath) ) {
						if( rkUser != null ) {
							rkUser.SetValue("PDF Drucker", pdfDrucker);
						}
					}
				} catch {
				}
			}
		}

		/// <summary>bei Konfiguration sinnlos (löscht die gesamte Konfiguration !!)</summary>
		public void Delete(){
			// Always throws, so the row cannot be deleted through this class.
			throw new FenvitoIllegalOperationException();
		}

		#region Laden und Speichern

		/// <summary>nach Erzeugung des Objektes</summary>
		private void Laden1() {
			// Turns on exceptions on the connection, then selects this user's row, keyed by UserID
			// without auto increment, and caches column ordinals for index access. When no row
			// exists, one is appended with defaults, e.g. LetztesFbFahrzeug -1, VK Auftrag, EK
			// Bestellung and position type Artikel; nothing is stored until Save.
			try {
				user.Datenbankverbindung.EnableExceptions();
				zdt = new FenvitoDataTable(user.Datenbankverbindung, 
					"userkonfig", string.Format("SELECT * FROM userkonfig WHERE UserID={0}",user.ID), 
					null, new string[] {"UserID"}) {AutoInc = false};

				iDllLoader = zdt.GetOrdinal("DllLoader");
				iFaxdrucker = zdt.GetOrdinal("aFaxdrucker");
				iLetztesFbFahrzeug = zdt.GetOrdinal("LetztesFbFahrzeug");
				iLetzteDokumentbewegung = zdt.GetOrdinal("LetzteDokumentBewegung");

				if( zdt.RowCount == 0 ) {
					zdt.AddRow();
					zdt["UserID"] = user.ID;
					AllgText = "";
					Faxdrucker = "";
					EmailSignatur = "";
					ImmerletztenPositionsTyp = true;
					ImmerletztenBelegTypEK = false;
					ImmerletztenBelegTypVK = false;
					LetzteDokumentBewegung = 0;
					LetztesFbFahrzeug = -1;
					NeuBelegTypVK = BelegTypenEnum.Auftrag;
					NeuBelegTypEK = BelegTypenEnum.Bestellung;
					NeuPositionsTyp = NeuPositionsTyp.Artikel;
				}
			} catch {
			}
		}

		/// <summary>nach Konstruktor aller Member und waehrend Rejected</summary>
		internal void Laden2() {
		}

		/// <summary>letzten gespeicherten Zustand wiederherstellen</summary>
		public void Reject() {
			// Rebuilds the table from the database, dropping unsaved edits, then clears the manual
			// flag.
			Laden1();
			Laden2();
			modified = false;
		}

		/// <summary>Datensatz als geändert markieren</summary>
		public void SetModified() {
			modified = true;
		}

		void IDatensatz.Save() {
		}
        /// <summary>Datensatz abspeichern</summary>
        /// <returns>Daten wurden gespeichert</returns>
        public bool Save() {
			// Clears the flag first. If the load query ended in =0, meaning it was built while
			// user.ID was 0, UserID is written again from user.ID before updating.
			modified = false;
			if( zdt.Query.EndsWith("=0") ) {
				zdt["UserID"] = user.ID;
			}
			return zdt.Update(true);
		}

		#endregion
	}
}
