/*
 * Loads, edits and saves one user's settings row from the UserKonfig table, and holds the PDF
 * printer settings that are kept per Windows user in the registry. The constructor calls Laden,
 * which queries the row for the user's ID and, if none exists, adds one with default values. The
 * instance properties read and write that single row through the zdt table, using ordinals cached
 * in Laden or column names. Save resets cached control colours and then writes the row with
 * zdt.Update, and Reject reloads it. The static PDF printer fields are read once per process by
 * the static constructor and written straight back to the registry by their setters.
 */
using System;
using Microsoft.Win32;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung {

	public class Konfiguration:DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow {
		
		private	DatabaseLibrary.FenvitoDataTable	zdt;
			
		private User		user;
		
		/// <summary>
		/// Column ordinals, resolved once in Laden; some properties use these, others look their
		/// column up by name on each access.
		/// </summary>
		private	int	iDllLoader;
		private	int	iSpracheID;
		private	int	iSuchIntervall;
		
		
		private int 	txtBgrdColor;
		private	int		iProtColor;
		private	int		iFarbsatz;
		
		/// <summary>
		/// Always 16 entries once Laden has run, mirroring the 64-byte blobFarbsatz column; edits
		/// to elements reach the row only through the Farbsatz setter.
		/// </summary>
		private	int[]	farbsatz;
		
		private	int	iFaxdrucker;
		private	int	iLetztesFbFahrzeug;
		private int	iletztedokumentbewegung;
		
		/// <summary>
		/// Set only by SetModified and cleared by Save and Reject; the property setters do not
		/// change it.
		/// </summary>
		private bool	modified = false;
		
		private static bool	usePdfDrucker = false;
		private static string	pdfDrucker = "";
		
		/// <summary>
		/// Runs once per process; a missing value takes the GetValue default (false or ""), a value
		/// that fails to convert falls back to the same default, and any other registry error
		/// leaves both fields at their initial values.
		/// </summary>
		static Konfiguration() {
			try {
				using (RegistryKey rkey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Valnefen\\FENVITO")) {
					if (rkey!=null) {
						try {
							usePdfDrucker = Convert.ToBoolean(rkey.GetValue("Ext. PDF-Konverter", false));
						} catch {
							usePdfDrucker = false;
						}
						try {
							pdfDrucker = rkey.GetValue("PDF Drucker", "").ToString();
						} catch {
							pdfDrucker = "";
						}
					}
				}
			}
			catch {};
		}
		
		public Konfiguration(User user){
			this.user = user;
			Laden();
		}
		
		/// <summary>
		/// Any exception is swallowed, so fields keep whatever had been set before the failure;
		/// Reject calls this again and replaces zdt, discarding unsaved edits.
		/// </summary>
		private void Laden() {
			try {
				user.Datenbankverbindung.EnableExceptions();
				zdt = new DatabaseLibrary.FenvitoDataTable(user.Datenbankverbindung, "UserKonfig", "SELECT * FROM UserKonfig WHERE UserID="+user.ID, null, "UserID");
				zdt.AutoInc = false;
				iDllLoader			= zdt.GetOrdinal("DllLoader");
				iSpracheID			= zdt.GetOrdinal("SpracheID");
				iSuchIntervall		= zdt.GetOrdinal("SuchIntervall");
				txtBgrdColor		= zdt.GetOrdinal("txtBgrdColor");
				
				iFarbsatz			= zdt.GetOrdinal("blobFarbsatz");
				iProtColor			= zdt.GetOrdinal("protColor");
				
				iLetztesFbFahrzeug	= zdt.GetOrdinal("LetztesFbFahrzeug");
				iFaxdrucker			= zdt.GetOrdinal("aFaxdrucker");
				iletztedokumentbewegung	= zdt.GetOrdinal("LetzteDokumentBewegung");
								 
				farbsatz = new int[16];
				// No stored row yet: a new row is filled with defaults through the property
				// setters, so it exists in zdt but reaches the database only on Save.
				if (zdt.RowCount==0) {
					zdt.AddRow();
					zdt["UserID"]	= user.ID;
					zdt[iSpracheID]	= 1;
					zdt[iSuchIntervall] = 1000;
					zdt[txtBgrdColor] = -2498594;
					// The protColor default is written only when its ordinal is not -1.
					if (iProtColor!=-1) {
						zdt[iProtColor] = -657956;
					}
					for (int i=0;i<16;i++) farbsatz[i] = 0xffffff;
					// Going through the setter serializes the 16 defaults into the blob column.
					Farbsatz = farbsatz;
					EmailSignatur = "";
					NeuBelegTypEK = WindowsControlLibrary.Belege.BelegTypenEnum.Bestellung;
					NeuBelegTypVK = WindowsControlLibrary.Belege.BelegTypenEnum.Auftrag;
					NeuPositionsTyp = BelegeModul.NeuPositionsTyp.Artikel;
					ImmerletztenPositionsTyp = true;
					ImmerletztenBelegTypEK = false;
					ImmerletztenBelegTypVK = false;
					Faxdrucker = "";
					LetztesFbFahrzeug = -1;
					LetzteDokumentBewegung = 0;
				} else {
					// 64 bytes matches 16 Int32 values of 4 bytes each; a blob of any other size
					// is replaced by 16 entries of 0xffffff, which are written back into the row.
					if (zdt.GetBytes(iFarbsatz, 0, null, 0, 0)==64) {
						MemoryStreamEx	bd = new MemoryStreamEx(zdt.GetStream(iFarbsatz));
						for (int i=0;i<16;i++) {
							farbsatz[i] = bd.ReadInt32();
						}
						bd.Close();
					} else {
						for (int i=0;i<16;i++) farbsatz[i] = 0xffffff;
						Farbsatz = farbsatz;
					}
				}
			} catch {
			}
		}
		
		/// <summary>
		/// The three ResetColors calls run before the update, and modified is cleared even when
		/// Update returns false.
		/// </summary>
		public bool Save() {
			FenvitoColors.ResetColors();
			FenvitoCheckBox.ResetColors();
			FenvitoRadioButton.ResetColors();
			modified = false;
			return zdt.Update(true);
		}
		
		public int SuchIntervall { 
			get {
				return zdt.GetInt32(iSuchIntervall);
			}
			set {
				zdt[iSuchIntervall] = value;
			}
		}

		internal int ProtectedBackColor { 
			get {
				return zdt.GetInt32(iProtColor);
			}
			set {
				zdt[iProtColor] = value;
			}
		}
		
		internal int TextBackgroundColor { 
			get {
				return zdt.GetInt32(txtBgrdColor);
			}
			set {
				zdt[txtBgrdColor] = value;
			}
		}
		
		public bool ImmerletztenBelegTypVK {
			get {
				return zdt.GetBoolean("bImmerletztenBelegTypVK");
			}
			set {
				zdt["bImmerletztenBelegTypVK"] = value;
			}
		}

		/// <summary>
		/// An unknown stored ID, or AlleBelege, falls back to Auftrag; for example a stored
		/// AlleBelege ID returns Auftrag.
		/// </summary>
		public WindowsControlLibrary.Belege.BelegTypenEnum NeuBelegTypVK {
			get {
				WindowsControlLibrary.Belege.BelegTypenEnum	rval = WindowsControlLibrary.Belege.BelegTypenEnum.GetByID(zdt.GetInt32("eNeuBelegTypVK"));
				if (rval!=null && rval!=WindowsControlLibrary.Belege.BelegTypenEnum.AlleBelege)
					return rval;
				return WindowsControlLibrary.Belege.BelegTypenEnum.Auftrag;
			}
			set {
				zdt["eNeuBelegTypVK"] = value.ID;
			}
		}

		public bool ImmerletztenPositionsTyp {
			get {
				return zdt.GetBoolean("bImmerletztenPositionsTyp");
			}
			set {
				zdt["bImmerletztenPositionsTyp"] = value;
			}
		}

		/// <summary>
		/// An unknown stored ID falls back to Artikel.
		/// </summary>
		public BelegeModul.NeuPositionsTyp NeuPositionsTyp {
			get {
				BelegeModul.NeuPositionsTyp	rval = BelegeModul.NeuPositionsTyp.GetByID(zdt.GetInt32("eNeuPositionsTyp"));
				if (rval!=null) return rval;
				return BelegeModul.NeuPositionsTyp.Artikel;
			}
			set {
				zdt["eNeuPositionsTyp"] = value.ID;
			}
		}

		public bool ImmerletztenBelegTypEK {
			get {
				return zdt.GetBoolean("bImmerletztenBelegTypEK");
			}
			set {
				zdt["bImmerletztenBelegTypEK"] = value;
			}
		}

		public WindowsControlLibrary.Belege.BelegTypenEnum NeuBelegTypEK {
			get {
				WindowsControlLibrary.Belege.BelegTypenEnum	rval = WindowsControlLibrary.Belege.BelegTypenEnum.GetByID(zdt.GetInt32("eNeuBelegTypEK"));
				if (rval!=null && rval!=WindowsControlLibrary.Belege.BelegTypenEnum.AlleBelege)
					return rval;
				return WindowsControlLibrary.Belege.BelegTypenEnum.Bestellung;
			}
			set {
				zdt["eNeuBelegTypEK"] = value.ID;
			}
		}
		
		public int SpracheID {
			get {
				return zdt.GetInt32(iSpracheID);
			}
			set {
				zdt[iSpracheID] = value;
			}
		}
		
		public string[] DllLader {
			get {
				return null;
			}
		}
		
		/// <summary>
		/// The getter returns the internal array itself, not a copy.
		/// </summary>
		public int[] Farbsatz {
			get {
				return farbsatz;
			}
			set {
				// At most 16 values are copied; a shorter array replaces only the leading entries,
				// so setting 3 values keeps entries 3 to 15 unchanged, and the blob is rebuilt
				// from all 16.
				Array.Copy(value, 0, farbsatz, 0, (value.Length > 16 ? 16 : value.Length));
				MemoryStreamEx	msx = new MemoryStreamEx(64);
				foreach(int key in farbsatz) {
					msx.WriteInt32(key);
				}
				zdt[this.iFarbsatz] = msx.ToArray();
				msx.Close();
			}
		}
		
		public string EmailSignatur {
			get {
				return zdt.GetString("aEmailSignatur");
			}
			set {
				zdt["aEmailSignatur"] = value;
			}
		}


		public string Faxdrucker {
			get {
				return zdt.GetString(this.iFaxdrucker);
			}
			set {
				zdt[this.iFaxdrucker] = value;
			}
		}


		/// <summary>
		/// The setter writes under "Fenvito" while the static constructor reads "FENVITO"; registry
		/// key names are case-insensitive, so both reach the same key.
		/// </summary>
		public static bool UsePdfDrucker {
			get {
				return usePdfDrucker;
			}
			set {
				try {
					usePdfDrucker = value;
					using (RegistryKey rkey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Valnefen\\Fenvito")) {
						if (rkey!=null) {
							rkey.SetValue("Ext. PDF-Konverter", usePdfDrucker);
						}
					}
				}
				catch {};				
			}
		}

		public static string PdfDrucker {
			get {
				return pdfDrucker;
			}
			set {
				try {
					pdfDrucker = value==null ? "" : value;
					using (RegistryKey rkey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Valnefen\\Fenvito")) {
						if (rkey!=null) {
							rkey.SetValue("PDF Drucker", pdfDrucker);
						}
					}
				}
				catch {};
			}
		}


		public int LetztesFbFahrzeug {
			get {
				return zdt.GetInt32("LetztesFbFahrzeug");
			}
			set {
				zdt["LetztesFbFahrzeug"] = value;
			}
		}

		public int LetzteDokumentBewegung {
			get {
				return zdt.GetInt32("LetzteDokumentBewegung");
			}
			set {
				zdt["LetzteDokumentBewegung"] = value;
			}
		}
		/// <summary>
		/// Intentionally empty; saving goes through the public Save, which returns the update
		/// result.
		/// </summary>
		void DatabaseLibrary.Base.IDatensatz.Save() {
		}

		public void	Delete() {
			throw new DatabaseLibrary.Base.FenvitoIllegalOperationException();
		}
		
		public void Reject() {
			Laden();
			modified = false;
		}
		
		public void SetModified() {
			modified = true;
		}
		
		public bool Modified {
			get { return modified; }
		}
		public bool IsNew {
			get { return false; }
		}

		/// <summary>
		/// Always 1, and IsNew is always false, because the object stands for the one settings row
		/// of its user.
		/// </summary>
		public int ID {
			get {
				return 1;
			}
		}
	}
}
