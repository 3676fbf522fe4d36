using System;

using DatabaseLibrary.Base;
using DatabaseLibrary.Db_Access.Base;

using Benutzerverwaltung;

namespace CallaTia
{
	/// <summary>
	/// DatensatzPermSet faßt verschiedene Berechtigungen zusammen
	/// </summary>
	public class DatensatzPermSet : IDisposable
	{
		/// <summary>
		/// lizCheck holds the license state: 1 means granted or not needed, 0 means no free license
		/// yet so the next permission query retries, -1 means no licenses of this type exist and
		/// every checked permission is false.
		/// </summary>
		private int			lizCheck		= 1;
		private bool		bNew, bRead		= false;
		private bool		bEdit			= false;
		private bool		bDelete			= false;
		private LizenzTyp	lizTyp;
		private Lizenz		lizenz			= null;


		private string		role			= "00";

		/// <summary>
		/// Konstruktor für rollenabhängige Permissions
		/// </summary>
		public DatensatzPermSet(string Rolle, bool Suche) 
		{
			lizCheck = 1;
			User bbu = User.Current;

			// A null or blank role yields an empty role with no rights and never throws, even when
			// Suche is false.
			if(Rolle == null || Rolle.Trim() == "")
			{
				role = "";
				bNew		= false;
				bRead		= false;
				bEdit		= false;
				bDelete		= false;
				return;
			}
			role = Rolle;

			// Role "00" grants every right without consulting the user's roles.
			if(role=="00")
			{
				bNew		= true;
				bRead		= true;
				bEdit		= true;
				bDelete		= true;

			}else
				if(bbu.IsInRole(role))
				{

					bRead		= bbu.RolePermission(role, RoleAccess.Read);
					bEdit		= bbu.RolePermission(role, RoleAccess.WriteX);
					bNew		= bbu.RolePermission(role, RoleAccess.CreateX);
					bDelete		= bbu.RolePermission(role, RoleAccess.DeleteX);
				}
				else
				{
					bNew		= false;
					bRead		= false;
					bEdit		= false;
					bDelete		= false;
					// Without Suche a role the user lacks throws; with Suche the object is still
					// built with all rights false.
					if(!Suche)
						throw new SecurityExceptionEx(role);
				}
		}

		/// <summary>
		/// Konstruktor für Lizenzabhängige Permissions
		/// </summary>
		public DatensatzPermSet(string Role,LizenzTyp LizTyp, bool Suche):this(Role, Suche)
		{
			lizTyp = LizTyp;
			// A zero license count sets -1 permanently, so the lazy checks in the properties never
			// retry for this type.
			if(Lizenzen.GetLicenseCount(lizTyp)==0) //Es dürfen diesen Typs nicht mehr Objekte im System existieren als Lizenzen vorhanden sind
			{
				lizCheck = -1;
				if(!Suche)
					throw new LicenseException(LizTyp);
			}
			else
				if(!Suche)
				InitLicense();
		}
		/// <summary>
		/// Lizenz freigeben
		/// </summary>
		public void Dispose()
		{
			if (lizenz!=null) 
			{
				Lizenzen.CloseLicense(lizenz);
				lizenz = null;
			}
			// State 0 means the last open attempt found all licenses taken, so the time lock for
			// this type is released here.
			if (lizCheck==0)
				Lizenzen.RemoveTimeLock(lizTyp);
		}

		/// <summary>
		/// The finalizer calls Dispose so a held license is still closed when the caller forgets to
		/// dispose.
		/// </summary>
		~DatensatzPermSet() //Destructor
		{
			Dispose();
		}

		/// <summary>
		/// Gibt die gesetzten Permissions als String zurück
		/// </summary>
		public override string ToString()
		{
			string RName;
			string RPerm;
			int i;
			try
			{
				if (role == "00") 
				{RName = "Keine Rolle";}
				else
				{
					// The role string is parsed as hex into a byte and looked up by value in the
					// role list; a parse failure or missing entry falls to the catch below.
					i = Roles.list.IndexOfValue(Convert.ToByte(role,16));
					RName = (string)Roles.list.GetKey(i);
				}
			}
			catch
			{
				RName = String.Format("Unbekannte Rolle [{0}]",role);
			}
			try
			{
				RPerm = Roles.FormatEx(User.Current.RoleByte(role));
			}
			catch
			{
				RPerm = "Unbekannte Rechte";	
			}
			return "Lizenz:   " + lizTyp + "\rRolle:     " + RName + "\rRechte: " + RPerm;
		}

		private void InitLicense() 
		{
			//Lizenz ermitteln
			lizenz = Lizenzen.OpenLicense(lizTyp);
			
			if (lizenz==null) 
			{
				// All licenses being taken is tolerated and leaves state 0 for a later retry; any
				// other failure throws.
				lizCheck = 0;
				if(Lizenzen.LastError!= LizenzStatus.AlleBelegt)
					throw new LicenseException(lizTyp);
			} 
			else 
			{
				lizCheck = 1;
			}
		}
		/// <summary>
		/// Beschränkt die Rechte auf Lesen (wenn Lesen ohnehin gestattet ist)
		/// </summary>
		/// <returns>Leserecht wurde gesetzt</returns>
		public bool NurLeserechteSetzen()
		{
			if(Read)
			{
				bDelete		= false;
				bEdit		= false;
				bNew		= false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Wenn der Datensatz gelesen werden darf
		/// </summary>
		public bool Read
		{
			get
			{
				if (lizCheck==1)
					return bRead;
				else
					if (lizCheck==-1) 
					return false;
			
				// Reached only in state 0: tries again to get a license before answering, so this
				// getter can throw LicenseException.
				InitLicense();
			
				if (lizCheck==1)
					return bRead;
				else
					return false;
			}
		}
		/// <summary>
		/// Wenn der Datensatz gelesen werden darf (ohne Lizenzprüfung)
		/// </summary>
		public bool Query_Read
		{
			get
			{
				// The Query_ variants only honor the -1 state and return the role right even while
				// no license is held.
				if (lizCheck == -1)
					return false;
				return bRead;
			}
		}

		/// <summary>
		/// Wenn der Datensatz erzeugt werden darf
		/// </summary>
		public bool New
		{
			get
			{
				if (lizCheck==1)
					return bNew;
				else
					if (lizCheck==-1) 
					return false;
			
				InitLicense();
			
				if (lizCheck==1)
					return bNew;
				else
					return false;
			}
		}
		/// <summary>
		/// Wenn der Datensatz erzeugt werden darf (ohne Lizenzprüfung)
		/// </summary>
		public bool Query_New
		{
			get
			{
				if (lizCheck==-1)
					return false;
				return bNew;
			}
		}

		/// <summary>
		/// Wenn der Datensatz bearbeitet werden darf
		/// </summary>
		public bool Edit
		{
			get
			{
				if (lizCheck==1)
					return bEdit;
				else
					if (lizCheck==-1) 
					return false;
			
				InitLicense();
			
				if (lizCheck==1)
					return bEdit;
				else
					return false;
			}
		}
		/// <summary>
		/// Wenn der Datensatz bearbeitet werden darf (ohne Lizenzprüfung)
		/// </summary>
		public bool Query_Edit
		{
			get
			{
				if (lizCheck==-1)
					return false;
				return bEdit;
			}
		}

		/// <summary>
		/// Wenn der Datensatz gelöscht werden darf
		/// </summary>
		public bool Delete
		{
			get
			{
				if (lizCheck==1)
					return bDelete;
				else
					if (lizCheck==-1) 
					return false;
			
				InitLicense();
			
				if (lizCheck==1)
					return bDelete;
				else
					return false;
			}
		}
		/// <summary>
		/// Wenn der Datensatz gelöscht werden darf (ohne Lizenzprüfung)
		/// </summary>
		public bool Query_Delete
		{
			get
			{
				if (lizCheck==-1)
					return false;
				return bDelete;
			}
		}
	}
}
