/*
 * Pairs each BelegTyp with a translated display label and offers lookup by type or by integer
 * value. One shared instance per type is built in the static fields. On the first lookup,
 * CreateTypen copies them into a dictionary keyed by the type's integer value, and every later
 * call reads that dictionary. GetWrapper and GetWrapperBezeichner differ on unknown values: the
 * first throws, the second yields an empty string. GetWrappers filters the registered types by one
 * flag bit and returns them sorted by label.
 */
using System;
using System.Collections;

using System.Collections.Generic;

namespace BelegeModul
{
	/// <summary>
	/// Summary description for BelegTypWrapper.
	/// </summary>
	public class BelegTypWrapper
	{
		/// <summary>
		/// Static initializers run once, so Translate is called a single time per label and the
		/// text stays in the language that was active when the class was first used. Some labels,
		/// such as "Rechnung" and "Gutschrift", are given to more than one type.
		/// </summary>
		public static BelegTypWrapper AbrufBestellung = new BelegTypWrapper(BelegeModul.BelegTyp.AbrufBestellung, Fenvito.Globalization.Sprachtools.Translate("Abrufbestellung"));
		public static BelegTypWrapper Beistelllieferschein = new BelegTypWrapper(BelegeModul.BelegTyp.Beistelllieferschein, Fenvito.Globalization.Sprachtools.Translate("Beistelllieferschein"));
		public static BelegTypWrapper Bestellung = new BelegTypWrapper(BelegeModul.BelegTyp.Bestellung, Fenvito.Globalization.Sprachtools.Translate("Bestellung"));
		public static BelegTypWrapper Einlagerung = new BelegTypWrapper(BelegeModul.BelegTyp.Einlagerung, Fenvito.Globalization.Sprachtools.Translate("Einlagerung"));
		public static BelegTypWrapper Eingangsrechnung = new BelegTypWrapper(BelegeModul.BelegTyp.Eingangsrechnung, Fenvito.Globalization.Sprachtools.Translate("Rechnung"));
		public static BelegTypWrapper GutschriftEK = new BelegTypWrapper(BelegeModul.BelegTyp.GutschriftEK, Fenvito.Globalization.Sprachtools.Translate("Gutschrift"));
		public static BelegTypWrapper Preisanfrage = new BelegTypWrapper(BelegeModul.BelegTyp.Preisanfrage, Fenvito.Globalization.Sprachtools.Translate("Preisanfrage"));
		public static BelegTypWrapper ProformarechnungEK = new BelegTypWrapper(BelegeModul.BelegTyp.ProformarechnungEK, Fenvito.Globalization.Sprachtools.Translate("Proformarechnung"));
		public static BelegTypWrapper Rückgabeauftrag = new BelegTypWrapper(BelegeModul.BelegTyp.Rückgabeauftrag, Fenvito.Globalization.Sprachtools.Translate("Rückgabeauftrag"));
		public static BelegTypWrapper RüstscheinLBS = new BelegTypWrapper(BelegeModul.BelegTyp.RüstscheinLBS, Fenvito.Globalization.Sprachtools.Translate("Rüstschein (LBS)"));
		public static BelegTypWrapper RüstscheinRA = new BelegTypWrapper(BelegeModul.BelegTyp.RüstscheinWR, Fenvito.Globalization.Sprachtools.Translate("Rüstschein (WR)"));
		public static BelegTypWrapper Stornobestellung = new BelegTypWrapper(BelegeModul.BelegTyp.Stornobestellung, Fenvito.Globalization.Sprachtools.Translate("Stornierung"));
		public static BelegTypWrapper VerbrauchsmeldungLBS = new BelegTypWrapper(BelegeModul.BelegTyp.VerbrauchsmeldungLBS, Fenvito.Globalization.Sprachtools.Translate("Verbrauchsmeldung (LBS)"));
		public static BelegTypWrapper VorlagebelegEK = new BelegTypWrapper(BelegeModul.BelegTyp.VorlageBelegEK, Fenvito.Globalization.Sprachtools.Translate("Vorlagebeleg"));
		public static BelegTypWrapper Wareneingang = new BelegTypWrapper(BelegeModul.BelegTyp.Wareneingang, Fenvito.Globalization.Sprachtools.Translate("Wareneingang"));
		public static BelegTypWrapper Warenrückgabe = new BelegTypWrapper(BelegeModul.BelegTyp.Warenrückgabe, Fenvito.Globalization.Sprachtools.Translate("Warenrückgabe"));

		public static BelegTypWrapper AbrufAuftrag = new BelegTypWrapper(BelegeModul.BelegTyp.AbrufAuftrag, Fenvito.Globalization.Sprachtools.Translate("Abrufauftrag"));
		public static BelegTypWrapper Angebot = new BelegTypWrapper(BelegeModul.BelegTyp.Angebot, Fenvito.Globalization.Sprachtools.Translate("Angebot"));
		public static BelegTypWrapper Auftrag = new BelegTypWrapper(BelegeModul.BelegTyp.Auftrag, Fenvito.Globalization.Sprachtools.Translate("Auftrag"));
		public static BelegTypWrapper Ausgangsrechnung  = new BelegTypWrapper(BelegeModul.BelegTyp.Ausgangsrechnung, Fenvito.Globalization.Sprachtools.Translate("Rechnung"));
		public static BelegTypWrapper Beistelleingang = new BelegTypWrapper(BelegeModul.BelegTyp.Beistelleingang, Fenvito.Globalization.Sprachtools.Translate("Beistelleingang"));
		public static BelegTypWrapper EinlagerungKBS = new BelegTypWrapper(BelegeModul.BelegTyp.EinlagerungKBS, Fenvito.Globalization.Sprachtools.Translate("Einlagerung (KBS)"));
		public static BelegTypWrapper EinlagerungWR = new BelegTypWrapper(BelegeModul.BelegTyp.EinlagerungWR, Fenvito.Globalization.Sprachtools.Translate("Einlagerung (WR)"));
		public static BelegTypWrapper GutschriftVK = new BelegTypWrapper(BelegeModul.BelegTyp.GutschriftVK, Fenvito.Globalization.Sprachtools.Translate("Gutschrift"));
		public static BelegTypWrapper Lieferschein = new BelegTypWrapper(BelegeModul.BelegTyp.Lieferschein, Fenvito.Globalization.Sprachtools.Translate("Lieferschein"));
		public static BelegTypWrapper ProformarechnungVK = new BelegTypWrapper(BelegeModul.BelegTyp.ProformarechnungVK, Fenvito.Globalization.Sprachtools.Translate("Proformarechnung"));
		public static BelegTypWrapper Rücknahmeauftrag = new BelegTypWrapper(BelegeModul.BelegTyp.Rücknahmeauftrag, Fenvito.Globalization.Sprachtools.Translate("Rücknahmeauftrag"));
		public static BelegTypWrapper Rüstschein =new BelegTypWrapper(BelegeModul.BelegTyp.Rüstschein, Fenvito.Globalization.Sprachtools.Translate("Rüstschein"));
		public static BelegTypWrapper Stornoauftrag = new BelegTypWrapper(BelegeModul.BelegTyp.Stornoauftrag, Fenvito.Globalization.Sprachtools.Translate("Stornierung"));
		public static BelegTypWrapper VerbrauchsmeldungKBS = new BelegTypWrapper(BelegeModul.BelegTyp.VerbrauchsmeldungKBS, Fenvito.Globalization.Sprachtools.Translate("Verbrauchsmeldung (KBS)"));
		public static BelegTypWrapper VorlagebelegVK = new BelegTypWrapper(BelegeModul.BelegTyp.VorlageBelegVK, Fenvito.Globalization.Sprachtools.Translate("Vorlagebeleg"));
		public static BelegTypWrapper Warenrücknahme = new BelegTypWrapper(BelegeModul.BelegTyp.Warenrücknahme, Fenvito.Globalization.Sprachtools.Translate("Warenrücknahme"));

		/// <summary>
		/// The wrapped type; its integer value is the dictionary key in CreateTypen.
		/// </summary>
		public BelegTyp BelegTyp;

		/// <summary>
		/// Display label returned by ToString and used as the sort key in GetWrappers.
		/// </summary>
		public string Bezeichner	= "";

		public BelegTypWrapper(BelegTyp importTyp, string bezeichner)
		{
			this.BelegTyp = importTyp;
			this.Bezeichner = bezeichner;
		}

		/// <summary>
		/// Uses the enum member's name as the label and is not added to the lookup dictionary, so
		/// GetWrapper still returns the shared instance rather than this one.
		/// </summary>
		public BelegTypWrapper(BelegTyp belegTyp)
		{
			this.BelegTyp = belegTyp;
			this.Bezeichner = belegTyp.ToString();
		}



		/// <summary>
		/// Plain cast; the result is the same key that CreateTypen and GetWrapper use.
		/// </summary>
		public static int BelegTypAsInt(BelegTyp typ)
		{
			return (int) typ;
		}


		/// <summary>
		/// Returns only the label, so anything that turns the wrapper into a string shows that
		/// text.
		/// </summary>
		public override string ToString()
		{
			return this.Bezeichner;
		}

		/// <summary>
		/// Reads the public static fields at the time of the first lookup, so each must be set by
		/// then. Dictionary.Add throws if two wrappers share an integer value, so every listed type
		/// needs a distinct enum value.
		/// </summary>
		private static void CreateTypen()
		{
			typen = new Dictionary<int, BelegTypWrapper>();
			typen.Add((int)AbrufBestellung.BelegTyp, AbrufBestellung);
			typen.Add((int)Beistelllieferschein.BelegTyp, Beistelllieferschein);
			typen.Add((int)Bestellung.BelegTyp, Bestellung);
			typen.Add((int)Einlagerung.BelegTyp, Einlagerung);
			typen.Add((int)Eingangsrechnung.BelegTyp, Eingangsrechnung);
			typen.Add((int)GutschriftEK.BelegTyp, GutschriftEK);
			typen.Add((int)Preisanfrage.BelegTyp, Preisanfrage);
			typen.Add((int)ProformarechnungEK.BelegTyp, ProformarechnungEK);
			typen.Add((int)Rückgabeauftrag.BelegTyp, Rückgabeauftrag);
			typen.Add((int)RüstscheinLBS.BelegTyp, RüstscheinLBS);
			typen.Add((int)RüstscheinRA.BelegTyp, RüstscheinRA);
			typen.Add((int)Stornobestellung.BelegTyp, Stornobestellung);
			typen.Add((int)VerbrauchsmeldungLBS.BelegTyp, VerbrauchsmeldungLBS);
			typen.Add((int)VorlagebelegEK.BelegTyp, VorlagebelegEK);
			typen.Add((int)Wareneingang.BelegTyp, Wareneingang);
			typen.Add((int)Warenrückgabe.BelegTyp, Warenrückgabe);
			typen.Add((int)AbrufAuftrag.BelegTyp, AbrufAuftrag);
			typen.Add((int)Angebot.BelegTyp, Angebot);
			typen.Add((int)Auftrag.BelegTyp, Auftrag);
			typen.Add((int)Ausgangsrechnung.BelegTyp, Ausgangsrechnung);
			typen.Add((int)Beistelleingang.BelegTyp, Beistelleingang);
			typen.Add((int)EinlagerungKBS.BelegTyp, EinlagerungKBS);
			typen.Add((int)EinlagerungWR.BelegTyp, EinlagerungWR);
			typen.Add((int)GutschriftVK.BelegTyp, GutschriftVK);
			typen.Add((int)Lieferschein.BelegTyp, Lieferschein);
			typen.Add((int)ProformarechnungVK.BelegTyp, ProformarechnungVK);
			typen.Add((int)Rücknahmeauftrag.BelegTyp, Rücknahmeauftrag);
			typen.Add((int)Rüstschein.BelegTyp, Rüstschein);
			typen.Add((int)Stornoauftrag.BelegTyp, Stornoauftrag);
			typen.Add((int)VerbrauchsmeldungKBS.BelegTyp, VerbrauchsmeldungKBS);
			typen.Add((int)VorlagebelegVK.BelegTyp, VorlagebelegVK);
			typen.Add((int)Warenrücknahme.BelegTyp, Warenrücknahme);
		}

		/// <summary>
		/// Builds the dictionary on first use; the indexer throws KeyNotFoundException for any
		/// value that CreateTypen did not register.
		/// </summary>
		public static BelegTypWrapper GetWrapper(int id)
		{
			if (typen == null)
			{
				CreateTypen();
			}
			return typen[id];

		}

		/// <summary>
		/// Casts and delegates, so it shares the throwing behaviour for unregistered values.
		/// </summary>
		public static BelegTypWrapper GetWrapper(BelegTyp belegTyp)
		{
			return GetWrapper((int) belegTyp);
		}

		public static string GetWrapperBezeichner(int id)
		{
			if (typen == null)
			{
				CreateTypen();
			}
			BelegTypWrapper wrapper;
			// TryGetValue leaves wrapper null when the key is missing, which yields an empty
			// string instead of an exception.
			typen.TryGetValue(id, out wrapper);
			if (wrapper != null)
			{
				return wrapper.Bezeichner;
			}
			else
			{
				return "";
			}
		}

		public static string GetWrapperBezeichner(BelegTyp belegTyp)
		{
			return GetWrapperBezeichner((int) belegTyp);
		}

		/// <summary>
		/// Einkaufbelege selects which side of the 0x40000000 bit (the same value as
		/// BelegTypen.Einkaufbeleg) is returned; the result is sorted by label.
		/// </summary>
		public static BelegTypWrapper[] GetWrappers(bool Einkaufbelege)
		{
			// SortedList orders keys with the default string comparer, which is culture-sensitive,
			// and rejects duplicate keys.
			SortedList<string, BelegTypWrapper> querySortedList = new SortedList<string, BelegTypWrapper>();
			if (typen == null)
			{
				CreateTypen();
			}
			BelegTypWrapper wrapper;

			foreach (int wert in typen.Keys)
			{
				try
				{
					// XOR picks the side. With Einkaufbelege true, a value such as 0x40000001
					// gives true ^ false = true and is kept, while 0x00000001 gives true ^ true =
					// false and is skipped. With Einkaufbelege false the outcome is reversed.
					if (Einkaufbelege ^ ((wert & 0x40000000) == 0))
					{
						wrapper = typen[wert];
						// Add throws ArgumentException when the label is already present, so when
						// two selected types share a label only one of them is returned; the catch
						// below discards the error and the loop goes on.
						querySortedList.Add(wrapper.Bezeichner, wrapper);
					}
				}
				catch (Exception)
				{
					wrapper = null;
				}

			}



			querySortedList.TrimExcess();

			// Values are copied in key order, so the array is sorted by label.
			BelegTypWrapper[] sortedBelegTypen = new BelegTypWrapper[querySortedList.Count];
			querySortedList.Values.CopyTo(sortedBelegTypen, 0);
			return sortedBelegTypen;
		}
		/// <summary>
		/// Null until the first lookup calls CreateTypen; after that, shared by all the static
		/// lookups.
		/// </summary>
		private static Dictionary<int, BelegTypWrapper> typen = null;



	}
}
