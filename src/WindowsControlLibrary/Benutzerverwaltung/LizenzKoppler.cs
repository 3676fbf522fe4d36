/*
 * Pairs user types with license types. Prepare builds a static list once, and the first
 * constructor adds a pair to it only when at least one license of that type exists. FindIt returns
 * those requested types that are paired with the current user's type, each once and in list order,
 * or the first requested type if none match.
 */
using System.Collections.Generic;
using WindowsControlLibrary.Base;
using CallaTia;

namespace WindowsControlLibrary.Benutzerverwaltung {
	public class LizenzKoppler {
		Benutzertyp benutzerTyp;
		LizenzTyp lizenzTyp;
		static List<LizenzKoppler> llBL;

		public LizenzKoppler(Benutzertyp Bt, LizenzTyp Lt) {
			// Requires llBL to exist, as Prepare creates it first; the other constructor never
			// registers.
			if(Lizenzen.GetLicenseCount(Lt)>0) {
				benutzerTyp=Bt;
				lizenzTyp=Lt;
				llBL.Add(this);
			}
		}
		public LizenzKoppler(LizenzTyp Lt,Benutzertyp Bt) {
			benutzerTyp=Bt;
			lizenzTyp=Lt;
		}
		public static List<LizenzTyp> FindIt(LizenzTyp[] LizenzTypen) {
			Prepare();
			List<LizenzTyp> llR=new List<LizenzTyp>();
			List<LizenzTyp> ltT=new List<LizenzTyp>();
			ltT.AddRange(LizenzTypen);
			Benutzertyp bt=User.Current.Benutzertyp;
			foreach(LizenzKoppler lk in llBL) {
				if(!llR.Contains(lk.lizenzTyp) && lk.benutzerTyp==bt && ltT.Contains(lk.lizenzTyp)) {
					llR.Add(lk.lizenzTyp);
				}
			}
			if(llR.Count==0) {
				// An empty array throws here.
				llR.Add(LizenzTypen[0]);
			}
			return llR;
		}
		private static void Prepare() {
			if(llBL==null) {
				llBL=new List<LizenzKoppler>();
				new LizenzKoppler(Benutzertyp.Terminal_PPS,LizenzTyp.AvenueFinishingManager_Standard);
				new LizenzKoppler(Benutzertyp.Terminal_PPS,LizenzTyp.AlteviaStoneFinishing_Standard);
				new LizenzKoppler(Benutzertyp.Terminal_WaWi,LizenzTyp.AvenueFinishingManager_Standard);
				new LizenzKoppler(Benutzertyp.Terminal_WaWi,LizenzTyp.ComWay_Standard);
				new LizenzKoppler(Benutzertyp.Kasse_POS,LizenzTyp.AvenueFinishingManager_Standard_POS);
				new LizenzKoppler(Benutzertyp.Kasse_POS,LizenzTyp.ComWay_Standard);
			}
		}
	}
}
