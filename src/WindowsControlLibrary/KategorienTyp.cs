/*
 * Defines a closed set of category kinds as static instances of an EnumWrapper subclass, each with
 * a numeric id and a display name. GetByID and GetValues pass this type to EnumWrapper's
 * type-based lookup and cast what comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fenvito.Globalization;
using Fenvito.BusinessLogic;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Änderungsverfolgung;
using DatabaseLibrary;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.KategorienControls;

namespace WindowsControlLibrary
{
	public class KategorienTyp : EnumWrapper{
		/// <summary>
		/// The constructor is private, so only the instances declared below can exist.
		/// </summary>
		private KategorienTyp(int id,string bez ) : base(id,bez){}

		public static KategorienTyp GetByID(int val){
			return (KategorienTyp)GetByID(typeof(KategorienTyp),val);
		}

		public static KategorienTyp[] GetValues(){
			return (KategorienTyp[])EnumWrapper.GetValues(typeof(KategorienTyp));
		}

		/// <summary>
		/// Ids 0 to 10 run without gaps, while AufgabenKategorien sits apart at 2000; GetByID finds
		/// an instance by this number.
		/// </summary>
		public static readonly KategorienTyp
			None = new KategorienTyp(0,"Unbekannt"),
			ArtikelKategorien = new KategorienTyp(1, "Artikelkategorien"),
			KundenKategorien= new KategorienTyp(2, "Kundenkategorien"),
			LieferantenKategorien=new KategorienTyp(3, "Lieferantenkategorien"),
			HerstellerKategorien=new KategorienTyp(4, "Herstellerkategorien"),
			InteressentenKategorien=new KategorienTyp(5, "Interessentenkategorien"),
			AdressKategorien=new KategorienTyp(6, "Eventkategorien"),
			FormularKategorien=new KategorienTyp(7, "Formularkategorien"),
			TourKategorien=new KategorienTyp(8, "Tourkategorien"),
			PersonalKategorien=new KategorienTyp(9, "Personalkategorien"),
			StuecklistenKategorien=new KategorienTyp(10, "Stücklistenkategorien"),
			AufgabenKategorien = new KategorienTyp(2000, "Aufgabenkategorien")
			;
	}
}
