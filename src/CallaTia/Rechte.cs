/*
 * Loads a user's permission bitmask from the user table, answers permission checks against it, and
 * clears bits in memory. SavePermission writes a new mask back and, on MySQL over ODBC, rebuilds
 * the login's server grants to match. The constructor fills both vectors. SavePermission compares
 * them so it can skip unchanged saves. The static helpers combine a user byte and a group byte
 * into effective rights, and show the standard permission-refused message boxes.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Globalization = Fenvito.Globalization;


namespace CallaTia
{
	/// <summary>
	/// Summary description for Rechte.
	/// </summary>
	public class Rechte
	{
		/// <summary>
		/// Set only by the constructor that takes a user; the parameterless constructor leaves it
		/// null.
		/// </summary>
		private DatabaseLibrary.DB_Connection dbConn;
		/// <summary>
		/// Holds the last loaded or saved mask. BitVector32 is a struct, so assigning it copies the
		/// value, and later edits to bvUsrMnd do not change it.
		/// </summary>
		private BitVector32 bvUsrMnd_org;
		private BitVector32 bvUsrMnd = new BitVector32(0);


		#region Konstruktoren
		public Rechte()
		{
		}


		public Rechte( Benutzerverwaltung.User user)
		{
			dbConn = user.Datenbankverbindung;

			// A null row leaves the mask at 0, so every Permission check returns false.
			System.Collections.IList result = dbConn.getSingleRow_Raw("SELECT aUsername,Rechte_UsrGrpMnd FROM "+user.table+" WHERE UserID="+user.UserID);

			int rechte_usrgrpmnd = 0;
			if(result!=null)
			{
				string username = result[0].ToString();
				if(username=="admin")
				{
					// The stored value is ORed with a fixed mask, so stored bits are kept and the
					// fixed bits are added.
					rechte_usrgrpmnd = 1360987135 | (int)result[1];
				}
				else if(username=="boss")
				{
					// -1 sets all 32 bits, so every Permission check returns true.
					rechte_usrgrpmnd = -1;
				}
				else
				{
					rechte_usrgrpmnd = (int)result[1]; 
				}
			}

			bvUsrMnd		= new BitVector32(rechte_usrgrpmnd);
			bvUsrMnd_org	= bvUsrMnd;
		}
		#endregion


		#region Public Functions
		/// <summary>
		/// The BitVector32 int indexer treats ac as a mask and is true only when all of its bits
		/// are set: with data 4, ac 6 gives false and ac 4 gives true.
		/// </summary>
		public bool Permission( Access ac)
		{
			return bvUsrMnd[(int)ac];
		}


		/// <summary>
		/// Die Methode Deny kappt das angegebene Zugriffsrecht für bvUsrMnd
		/// </summary>
		public void Deny(Access ac)
		{
			// Changes only the in-memory mask. For example, data 15 with ac 5 leaves 10.
			int result = bvUsrMnd.Data & ~(int)ac;
			bvUsrMnd = new BitVector32(result);
		}


		/// <summary>
		/// Die Zugriffsrechte werden in der Datenbank verändert indem die MySQL Tabelle "mysql.user" 
		/// angepasst wird. Wenn das aktuell gültige Recht bvUsrMnd_org entspricht, dann wird die
		/// Funktion ohne Veränderung verlassen.
		/// </summary>
		public void SavePermission(Benutzerverwaltung.User admin_user, Benutzerverwaltung.User mod_user, Access ac) 
		{
			if(admin_user.Rechte.Permission(Access.UsrFull)==false)
			{
				throw new Exception(Globalization.Sprachtools.Translate("SavePermission: Zugriff verweigert!"));
			}

			if(mod_user.Username == "boss")
			{
				throw new Exception(Globalization.Sprachtools.Translate("SavePermission: Die Zugriffsrechte von 'boss' dürfen nicht geändert werden!"));
			}

			// The in-memory mask is replaced before the comparison, so it holds ac even when the
			// method returns early.
			bvUsrMnd = new BitVector32((int)ac);

			if(bvUsrMnd.Data == bvUsrMnd_org.Data)
			{
				return;
			}

			try
			{
				dbConn.BeginTransaction();

				dbConn.nonquery("UPDATE "+admin_user.table+" SET Rechte_UsrGrpMnd="+(int)ac+" WHERE UserID="+mod_user.ID);

				dbConn.Commit();
			}
			catch(Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}

			// For any other database type the table update above is already committed when this
			// throws.
			if(dbConn.getDB_Type==DatabaseLibrary.DB_TYPE.MySql_ODBC)
			{
				try
				{
					string sql = "";
					dbConn.BeginTransaction();

					// Doubling single quotes lets the login sit inside the quoted SQL literals
					// built below.
					string login = (mod_user.EncryptedLogin ?? "").Replace("'", "''");
					string q_user_host = ".* FROM '"+login+"'@'%'";
					// Each _Revoke runs only while the previous one returned null. The first real
					// error stops the chain and is thrown.
					Exception revokeError = _Revoke("ALL PRIVILEGES ON mysql"+q_user_host)
						?? _Revoke("GRANT OPTION ON mysql"+q_user_host)
						?? _Revoke("GRANT OPTION ON "+dbConn.Database+q_user_host);
					if(revokeError!=null)
						throw revokeError;

					string grant = ".* TO '"+login+"'@'%' WITH GRANT OPTION";

					// UsrFull is checked first and wins over UsrCreate. With neither bit set, the
					// login keeps no grants after the revokes.
					if(mod_user.Rechte.Permission(Access.UsrFull))
					{
						sql = "GRANT SELECT,INSERT,UPDATE,DELETE ON mysql"+grant;						
					}
					else if(mod_user.Rechte.Permission(Access.UsrCreate))
					{
						sql = "GRANT SELECT,INSERT,UPDATE ON mysql"+grant;
					}

					if(sql!="")
					{
						dbConn.nonquery(sql);
						dbConn.nonquery("GRANT RELOAD ON *"+grant);
						dbConn.nonquery("GRANT USAGE ON "+dbConn.Database+grant);
					}

					dbConn.Commit();
				}
				catch(Exception ex)
				{
					dbConn.Rollback();
					// A PermissionDenied error only raises a notification. Execution then
					// continues and still updates bvUsrMnd_org.
					if(ex is DatabaseLibrary.FenvitoException)
					{
						if(((DatabaseLibrary.FenvitoException)ex).dbException==DatabaseLibrary.DB_EXCEPTIONS.PermissionDenied)
						{
							WindowsControlLibrary.FenvitoEvents.Notification(Globalization.Sprachtools.Translate("Zugriff verweigert"));
						}
						else
						{
							throw ex;
						}
					}
					else
					{
						throw ex;
					}
				}				
			}
			else
			{
				throw new Exception(Globalization.Sprachtools.Translate("Der Datenbanktyp wird noch nicht unterstützt."));
			}

			this.bvUsrMnd_org = this.bvUsrMnd;
		}



		/// <summary>
		/// Returns null on success or NoSuchGrant, and returns any other exception instead of
		/// throwing, so callers can chain calls with ??.
		/// </summary>
		private Exception _Revoke(string sql)
		{
			try
			{
				dbConn.nonquery("REVOKE "+sql);
				return null;
			}
			catch(Exception ex)
			{
				if(ex is DatabaseLibrary.FenvitoException)
				{
					if(((DatabaseLibrary.FenvitoException)ex).dbException==DatabaseLibrary.DB_EXCEPTIONS.NoSuchGrant)
						return null;
				}

				return ex;
			}
		}

		/// <summary>
		/// Makes the highest set bit imply every lower bit: 8 gives 15, 4 gives 7, 2 gives 3, and 1
		/// stays 1.
		/// </summary>
		private static byte KorrekturAllow(byte result)
		{
			if((result & 8) != 0)
			{
				result |= 7;
			}
			else if((result & 4) != 0)
			{
				result |= 3;
			}
			else if((result & 2) != 0)
			{
				result |= 1;
			}

			return result;
		}

		/// <summary>
		/// Makes the lowest set bit imply every higher bit of the nibble: 1 gives 15, 2 gives 14, 4
		/// gives 12, and 8 stays 8.
		/// </summary>
		private static byte KorrekturDeny(byte result)
		{
			if((result & 1) != 0)
			{
				result = 15;
			}
			else if((result & 2) != 0)
			{
				result |= 14;
			}
			else if((result & 4) != 0)
			{
				result |= 12;
			}

			return result;
		}

		/// <summary>
		/// The low nibble holds allow bits and the high nibble holds deny bits. For ub 0x02 and gb
		/// 0x28, the user allow is 3, the group allow is 15 and the group deny is 14. The group
		/// part is 15 &amp; ~14 = 1, ORed with 3 gives 3, and no user deny leaves 3.
		/// </summary>
		public static byte EffektiveRechte(byte ub, byte gb)
		{
			// normales recht (lesen, schreiben) ermitteln, aber unrelevante byte entfernen
			byte usrnormal  = Rechte.KorrekturAllow((byte)(ub & 0x0F));
			byte grpnormal  = Rechte.KorrekturAllow((byte)(gb & 0x0F));

			// deny recht herausholen
			byte usrdeny    = 	   Rechte.KorrekturDeny((byte)(ub >> 4));
			byte grpdeny    = 	   Rechte.KorrekturDeny((byte)(gb >> 4));

			// endgültiges recht ermitteln
			// Gruppe denied immer
			// Benutzer normal
			// Benutzer denied immer
			return (byte)((grpnormal & ~grpdeny | usrnormal) & ~usrdeny);
		}

		#endregion

		#region Static Methods
		public static void SecurityMB()
		{
			MessageBox.Show(Globalization.Sprachtools.Translate(" Sie besitzen nicht die benötigten Rechte"), Globalization.Sprachtools.Translate(" Zephirsicherheit"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// msg fills the {0} placeholder of the translated text.
		/// </summary>
		public static void SecurityMsgBox(string msg)
		{
			MessageBox.Show(Globalization.Sprachtools.Translate("Sie besitzen nicht die nötige Berechtigung um diese Funktion ausführen zu können.\n\n({0})", msg), Globalization.Sprachtools.Translate(" Zephirsicherheit"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion
	}
}
