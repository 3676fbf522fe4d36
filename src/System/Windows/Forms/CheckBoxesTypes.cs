using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// Mode des CheckBox-Verhaltens
	/// </summary>
	[Serializable]
	public enum CheckBoxesTypes
	{
		/// <summary>
		/// Tja, keine CheckBoxen halt
		/// </summary>
		None = 0,

		/// <summary>
		/// Einfach
		/// </summary>
		Simple = 1,

		/// <summary>
		/// Rekursive wird on auto-Mode genutzt
		/// </summary>
		Recursive = 2,
	}

	/// <summary>
	/// Für den Rekursionsmode
	/// </summary>
	[Serializable]
	[Flags]
	enum CheckDirection
	{
		None = 0,

		Upwards = 1,

		Downwards = 2,

		/// <summary>
		/// All equals Upwards | Downwards (1 | 2 = 3), so testing either flag succeeds on All.
		/// </summary>
		All = 3
	}
}
