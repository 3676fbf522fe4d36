/*
 * Groups small WinForms helpers: a protected-field notice, a two-object composite key, a nesting
 * wait cursor, and shell launching of links and mail addresses. It also holds a month addition
 * that keeps month ends, a DPI probe, and lookups between an ID column and a value column of a
 * database table with a lazily cached name.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Fenvito.Controls;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public sealed class FenvitoControlHelper
	{
		private FenvitoControlHelper()
		{
		}
		public static void ProtectedHelperMessage(IProtectableControl c)
		{
			Control p=((Control)c).Parent;
			// If any ancestor is a protectable control, this returns without a notice, so only the
			// outermost protectable control can show one.
			while (p!=null)
			{
				if (p is IProtectableControl)
					return;
				p=p.Parent;
			}

			FenvitoBaseForm frm=((Control)c).FindForm() as FenvitoBaseForm;

			if (c.Protected)
			{
				// Without a FenvitoBaseForm the message is always shown. Otherwise it is shown
				// only in edit mode.
				if (frm==null || frm.IsEditiermodus)
				{
					// The control must also implement IProtectedHelperMessageEnabled, or this cast
					// throws. An empty message shows nothing.
					IProtectedHelperMessageEnabled control=(IProtectedHelperMessageEnabled)c;
					if (control.ProtectedHelperMessage!="")
						System.Windows.Forms.MessageBox.Show(control.ProtectedHelperMessage,Sprachtools.Translate("Feld ist geschützt"));
				}
			}
		}
	}

	
	public sealed class HashKeyGenerator
	{
		private object[] objects;

		public HashKeyGenerator(object obj1, object obj2)
		{
			objects = new object[] {obj1, obj2};
		}

		public override bool Equals(object obj)
		{
			HashKeyGenerator compHash = obj as HashKeyGenerator;
			if (compHash == null)
				return false;
			// Compares element by element, so elements must be non-null. Because the hash XORs
			// both elements, swapped pairs share a hash but are still unequal.
			for (int i = 0; i < compHash.objects.Length; i++)
			{
				if (!objects[i].Equals(compHash.objects[i]))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			foreach(object obj in objects)
				hash ^= obj.GetHashCode();
			return hash;
		}
	}

	
	public sealed class Toolkit
	{
		private Toolkit()
		{
		}
		static  int waitLevel=0;//sonst muss mehrfach auf DefaultCursor gestellt werden

		public static void BeginWait()
		{
			Cursor.Current = Cursors.WaitCursor;
			waitLevel++;
		}
		public static void EndWait()
		{
			// After two BeginWait calls, the first EndWait keeps the wait cursor and the second
			// restores the default. Extra EndWait calls clamp the counter at zero.
			if (--waitLevel<=0)
			{
				waitLevel=0;
				Cursor.Current = Cursors.Default;
			}
		}
		public static void ExecuteLink(string s)
		{
			s=s.Trim();
			if(s=="")
				return;
			try
			{
				if(!s.StartsWith("http://") && !s.StartsWith("https://"))
					s="http://"+s;
				System.Diagnostics.Process.Start(s);
			}
			catch (Exception ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}
		public static void ExecuteEmail(string s)
		{
			if(s=="")
				return;
			try
			{
				if(!s.StartsWith("mailto:"))
					s="mailto:"+s;
				System.Diagnostics.Process.Start(s);
			}		
			catch (Exception ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		public static void Next(Control c)
		{
			SendKeys.Send("{tab}");
		}
		public static void Prev(Control c)
		{
			SendKeys.Send("+{tab}");
		}

		public static DateTime AddMonth(DateTime Datum,int Monate)
		{
			//letzter Tag im Monat muss letzter Tag im andreren Monat sein
			DateTime tomorrow=Datum.AddDays(1);
			// For a month-end date, the next day falls in the following month. Adding months to
			// that day and stepping back one day gives the target month's last day, so a
			// month-ending 30th becomes a 31st when the target month has 31 days.
			if (tomorrow.Month!=Datum.Month) // letzt Tag verschieben auf letzten Tag des Monats:
				return Datum.AddDays(1).AddMonths(Monate).AddDays(-1);
			return Datum.AddMonths(Monate);
		}


		public static float GetDesktopDPI(Control c)
		{
			float dpi=96;
			try
			{
				System.Drawing.Graphics g=c.CreateGraphics();
			
				dpi=g.DpiX;//beide Werte sind eigentlich immer gleich

				g.Dispose();						
			}
			catch{}
			return  dpi;
		}
	}





	/// <summary>
	/// Summary description for DataTablemap.
	/// </summary>
	public class DataTableMap
	{	
		string table,idcol,valcol;
		Benutzerverwaltung.User User=null;//nicht DatabaseSinatanten - muss sich auf Datenbank beziehen können
		public DataTableMap(string table,string idcol,string valcol)
		{			
			User=Benutzerverwaltung.User.Current;			
			this.table=table;
			this.idcol=idcol;
			this.valcol=valcol;			
		}
		public string GetName(int id)
		{
			// The id is an int, so it is formatted into the SQL text; table and column names are
			// inserted as given. GetID instead returns 0 when gettext gives null.
			return User.Datenbankverbindung.gettext("select "+valcol+" from "+table+" where "+idcol+"="+id);
		}
		public int GetID(string name)
		{			
			string s=User.Datenbankverbindung.gettext("select "+idcol+" from "+table+" where "+valcol+"=?",
				new DatabaseLibrary.Parameter(valcol,name));
			if(s!=null)
				return int.Parse(s);
			else
				return 0;		
		}
	}

	/// <summary>
	/// Summary description for ControlTabellenZuordnung.
	/// </summary>
	public class TabellenZuordnung
	{
		string name;
		int id;
		string table,idcol,valcol;

		public TabellenZuordnung(string table,string idcol,string valcol)
		{
			this.table=table;
			this.idcol=idcol;
			this.valcol=valcol;
		}

		public string Name
		{
			get
			{
				// The name is looked up only when read and not yet cached. Setting ID clears it,
				// while setting Name queries the ID at once.
				if(name==null)
				{
					name=new DataTableMap(table,idcol,valcol).GetName(id);
				}
				return name;
			}
			set
			{
				if(value!=name)
				{
					name=value;
					id=new DataTableMap(table,idcol,valcol).GetID(name);
				}
			}
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				if(id!=value)
				{
					id=value;
					name=null;
				}
			}
		}
	}
}
