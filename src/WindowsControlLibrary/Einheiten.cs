/*
 * Keeps a process-wide cache of measurement units loaded from the PPSEinheit table and keyed by
 * unit ID. Static lookups search it by ID, match code, category and standard flag. GetEinheiten
 * builds the cache on first use, and every static lookup goes through it. AddEinheit and
 * RemoveEinheit change only the cached Hashtable. The integer constants are unit IDs grouped by
 * kind (length, time, mass, area, volume, count) and are used with GetEinheitByID, as
 * GetKubikmeter does with LITER.
 */
using System;
using System.Collections;
using DatabaseLibrary;
using DatabaseLibrary.Base;

using Fenvito;
using Fenvito.Globalization;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary 
{
	/// <summary>
	/// Summary description for Einheit.
	/// </summary>
	public class Einheiten : IEnumerable
	{
		public const int NANOMETER=1;
		public const int MIKROMETER=2;
		public const int MILLIMETER=3;
		public const int ZENTIMETER = 4;
		public const int DEZIMETER=5;
		public const int METER=6;
		public const int KILOMETER=7;
		
		public const int NANOSEKUNDE=8;
		public const int MIKROSEKUNDE=9;
		public const int MILLISEKUNDE=10;
		public const int SEKUNDE=11;
		public const int MINUTE=12;
		public const int STUNDE=13;
		public const int TAG=14;
		public const int JAHR=15;

		public const int MIKROGRAMM=16;
		public const int MILLIGRAMM=17;
		public const int GRAMM=18;
		public const int KILOGRAMM=19;
		public const int TONNE=20;

		public const int QUADRATMILLIMETER=21;
		public const int QUADRATZENTIMETER=22;
		public const int QUADRATMETER=23;
		public const int HEKTAR=24;
		public const int QUADRATKILOMETER=25;

		public const int NANOLITER=26;
		public const int MIKROLITER=27;
		public const int MILLILITER=28;
		public const int LITER=29;
		public const int HEKTOLITER=30;
		public const int MEGALITER = 31;

		public const int STÜCK=32;
		public const int DUTZEND=33;

		static Einheiten aktEinheitenliste=null;
		Hashtable einheitenDictionary=new Hashtable();
		private Einheiten()
		{
			// Requires User.Current to have a working database connection. The query sorts by
			// category and factor, but a Hashtable does not guarantee that order when enumerated.
			// A repeated ID makes Add throw.
			using (IDataReaderEx reader = User.Current.Datenbankverbindung.getResultReaderEx(@"select * from PPSEinheit 
				order by KategorieId,fpFaktor")) 
			{
				while(reader.Read())
				{
					Einheit einheit=new Einheit(this,(IDataRecordEx)reader);
					einheitenDictionary.Add(einheit.ID,einheit);
				}
			}
		}
	
		public static Einheiten GetEinheiten()
		{
			if(aktEinheitenliste==null)  aktEinheitenliste=new Einheiten();
			return aktEinheitenliste;
		}

		public IEnumerator GetEnumerator()
		{
			return einheitenDictionary.Values.GetEnumerator();
		}

		public void AddEinheit(Einheit einheit)
		{
			einheitenDictionary[einheit.ID]=einheit;
		}

		public void RemoveEinheit(Einheit einheit)
		{
			einheitenDictionary.Remove(einheit.ID);
		}

		public static Einheit GetEinheitByID(int id)
		{
			// A missing key yields null. Only IDs that DatensatzToolkit.IsValidID accepts raise
			// the ArgumentException; any other missing ID returns null.
			Einheit result = (Einheit)GetEinheiten().einheitenDictionary[id];

			if(DatensatzToolkit.IsValidID(id) && result==null)
				throw new ArgumentException(Sprachtools.Translate("Einheit nicht gefunden"));

			return result;
		}
		public static Einheit GetEinheitByID(int id,bool noException)
		{
			Einheit result = (Einheit)GetEinheiten().einheitenDictionary[id];

			if(DatensatzToolkit.IsValidID(id) && result==null && !noException)
				throw new ArgumentException(Sprachtools.Translate("Einheit nicht gefunden"));

			return result;
		}
		public static Einheit GetKubikmeter()
		{
			// Looks first for match code m³, then for kl in the volume category. If the first pass
			// finds neither, the cache is reloaded from the database and searched again.
			for(int n=0;n<2;n++)
			{
				foreach(Einheit einheit in GetEinheiten().einheitenDictionary.Values)
				{
					if(einheit.MatchCode=="m³")
						return einheit;
				}

				foreach(Einheit einheit in GetEinheiten().einheitenDictionary.Values)
				{
					if(einheit.MatchCode=="kl" && einheit.Kategorie==EinheitKategorie.Volumen)
						return einheit;
				}

				if(n==0)
					aktEinheitenliste=new Einheiten();
			}

			// When neither unit exists even after reloading, a cubic metre unit is created and
			// saved with a factor derived from the litre unit. With a LITER factor of 1, this
			// gives 1000.
			Einheit einheitWrite=new Einheit(aktEinheitenliste);
			einheitWrite.Faktor=1000/GetEinheitByID(LITER).Faktor;
			einheitWrite.Bezeichnung=Sprachtools.Translate("Kubikmeter");
			einheitWrite.MatchCode="m³";
			einheitWrite.Kategorie=EinheitKategorie.Volumen;
			einheitWrite.Save();		

			return einheitWrite;
		}
		public static ArrayList GetEinheitenByKategorie(EinheitKategorie e)
		{
			if(aktEinheitenliste==null)
				aktEinheitenliste=GetEinheiten();

			// A null category means no filter, so every cached unit is returned.
			if(e==null)
				return GetAllEinheiten();

			ArrayList result=new ArrayList();
			foreach(Einheit einheit in aktEinheitenliste)
				if(einheit.Kategorie.Equals(e))
					result.Add(einheit);
			return result;
		}
		public static ArrayList GetAllEinheiten()
		{
			if(aktEinheitenliste==null)
				aktEinheitenliste=GetEinheiten();

			ArrayList result=new ArrayList();
			foreach(Einheit einheit in aktEinheitenliste)
				result.Add(einheit);
			return result;
		}
		public static Einheit GetEinheitByMatchCode(string code)
		{
			if(aktEinheitenliste==null)
				aktEinheitenliste=GetEinheiten();

			// Case-insensitive match against MatchCode, MatchCode2 or Bezeichnung. The first hit
			// in cache enumeration order wins, and no hit gives null.
			foreach(Einheit einheit in aktEinheitenliste)
				if(string.Compare(einheit.MatchCode,code,true)==0 || string.Compare(einheit.MatchCode2,code,true)==0 || string.Compare(einheit.Bezeichnung,code,true)==0)
					return einheit;

			return null;
		}
		public static Einheit GetEinheitByMatchCodeAndNothingMore(string code)
		{
			if(aktEinheitenliste==null)
				aktEinheitenliste=GetEinheiten();

			foreach(Einheit einheit in aktEinheitenliste)
				if(string.Compare(einheit.MatchCode,code,true)==0 )
					return einheit;

			return null;
		}
		public static Einheit GetStandardEinheit(EinheitKategorie e)
		{
			foreach(Einheit einheit in GetEinheitenByKategorie(e))
				if(einheit.StandardEinheit)
					return einheit;
			return null;
		}
	}
}
