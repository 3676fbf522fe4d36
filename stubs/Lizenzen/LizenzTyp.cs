// Stand-in for the maker's licence library (namespaces CallaTia, CallaTiaSupport, LicenseLibrary,
// CallaTia.Benutzerverwaltung): the licence types, states and exceptions that the code names.
// The licence keys are not here and none is made; see Lizenzen.cs.
using System;

namespace CallaTia
{
	/// <summary>
	/// Licence types. The upper 16 bits name the product line (LTWaWi, LTFiBu, LTPPS, LTDiesel),
	/// which the base forms use to pick the manual. 0 is the "content-less" licence of forms that
	/// need none (default(LizenzTyp)); uint.MaxValue is the code's "none chosen".
	/// </summary>
	public enum LizenzTyp : uint
	{
		Unknown = 0,
		Undefined = 0x0000FFFF,

		Demo = 0x00000001,
		Edit = 0x00000002,
		SecondUser = 0x00000003,
		AdminReadOnly = 0x00000004,
		MandanViewer = 0x00000005,
		TerminalServer = 0x00000006,
		Reports = 0x00000007,
		Extension_Customize = 0x00000008,
		UserdefineColumns_Pro = 0x00000009,
		ANSCHRIFTENDB_DB = 0x0000000A,
		Rechtschreibprüfung = 0x0000000B,

		LTWaWi = 0x00010000,
		AvenueFinishingManager_Standard = 0x00010001,
		AvenueFinishingManager_Standard_POS = 0x00010002,
		AlteviaStoneFinishing_Standard = 0x00010003,
		ComWay_Standard = 0x00010004,
		GemeindeArbeitsplatz = 0x01037533,

		LTFiBu = 0x00020000,
		Fibu = 0x00020001,
		Finanzamt = 0x00020002,
		BS = 0x00020003,
		SPG = 0x00020004,

		LTPPS = 0x00030000,
		LTDiesel = 0x00040000,

		SpracheZusatzSprache_e453216 = 0x0E453216,
	}

	/// <summary>Result of the last OpenLicense.</summary>
	public enum LizenzStatus
	{
		OK,
		NichtLizenziert,
		AlleBelegt,
		UserBlocked,
	}

	/// <summary>A licence seat handed out by Lizenzen.OpenLicense.</summary>
	public class Lizenz
	{
		public readonly LizenzTyp Typ;
		public bool bValid;

		internal Lizenz(LizenzTyp Typ)
		{
			this.Typ = Typ;
			bValid = true;
		}
	}

	/// <summary>Thrown when a form or function needs a licence that is not there.</summary>
	public class LicenseException : Exception
	{
		public readonly LizenzTyp LizenzTyp;

		public LicenseException(LizenzTyp LizenzTyp)
			: base(CallaTiaSupport.Sprachtools.Translate("Für '{0}' ist keine Lizenz vorhanden.", FeatureNames.GetFriendlyName(LizenzTyp)))
		{
			this.LizenzTyp = LizenzTyp;
		}
	}

	/// <summary>Licences that several products share (coupled licences).</summary>
	public static class MultiLicense
	{
		public static bool Check(LizenzTyp LizenzTyp)
		{
			// No licence key, so no licence is shared.
			return false;
		}
	}

	/// <summary>Readable names of the licence types.</summary>
	public static class FeatureNames
	{
		public static string GetFriendlyName(LizenzTyp LizenzTyp)
		{
			string name = Enum.GetName(typeof(LizenzTyp), LizenzTyp);
			return name == null ? ((uint)LizenzTyp).ToString("X8") : name.Replace('_', ' ');
		}
	}
}

/// <summary>Extended features that the code asks for by name (Lizenzen.CheckExtendedFeature).</summary>
public enum LicFunktionsIndex
{
	/// <summary>Defining the units of measure of the system.</summary>
	UnitDefinition = 99999
}

namespace CallaTia.Benutzerverwaltung
{
	/// <summary>Marks the mandant classes that the licence library accounts for.</summary>
	public interface I_Mandant
	{
	}
}

namespace CallaTiaSupport
{
	public delegate string TranslateDelegate(string Key);
	public delegate string TranslateParamDelegate(string Key, params object[] Variablen);
	public delegate string TranslateVarDelegate(string Key);

	/// <summary>The program hands its translation entry points to the licence library here.</summary>
	public static class Sprachtools
	{
		public static TranslateDelegate translateDelegate;
		public static TranslateParamDelegate translateParamDelegate;
		public static TranslateVarDelegate translateVarDelegate;

		internal static string Translate(string Key, params object[] Variablen)
		{
			if (translateParamDelegate != null)
				return translateParamDelegate(Key, Variablen);
			return string.Format(Key, Variablen);
		}
	}
}

namespace LicenseLibrary
{
}
