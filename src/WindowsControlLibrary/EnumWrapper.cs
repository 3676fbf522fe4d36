using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Base of the enumeration classes: each value is a static readonly instance of the subclass
	/// with an ID and an untranslated name. The constructor registers the instance under its
	/// subclass (unless autoAdd is false), in declaration order; GetByID and GetValues read that
	/// registry.
	/// </summary>
	public class EnumWrapper
	{
		private static readonly Dictionary<Type, List<EnumWrapper>> registry = new Dictionary<Type, List<EnumWrapper>>();

		private readonly int id;
		protected string name;

		protected EnumWrapper(int ID, string Bez) : this(ID, Bez, true)
		{
		}

		protected EnumWrapper(int ID, string Bez, bool autoAdd)
		{
			id = ID;
			name = Bez;
			if (!autoAdd) return;
			lock (registry)
			{
				List<EnumWrapper> list;
				if (!registry.TryGetValue(GetType(), out list))
					registry.Add(GetType(), list = new List<EnumWrapper>());
				list.Add(this);
			}
		}

		public int ID
		{
			get { return id; }
		}

		/// <summary>
		/// The name in the user's language.
		/// </summary>
		public string Bezeichnung
		{
			get { return Sprachtools.TranslateVar(name); }
		}

		/// <summary>
		/// The name as the subclass gave it, untranslated.
		/// </summary>
		public string BezeichnungIntern
		{
			get { return name; }
		}

		public override string ToString()
		{
			return Bezeichnung;
		}

		/// <summary>
		/// Values of one subclass are equal by ID, so a relabelled or combined copy equals the
		/// registered value (DruckParameterControl compares its list items so).
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is EnumWrapper e && e.GetType() == GetType() && e.id == id;
		}

		public override int GetHashCode()
		{
			return id;
		}

		/// <summary>
		/// The registered values of the subclass T, as a T[].
		/// </summary>
		public static Array GetValues(Type T)
		{
			List<EnumWrapper> list = Registered(T);
			Array a = Array.CreateInstance(T, list.Count);
			for (int i = 0; i < list.Count; i++)
				a.SetValue(list[i], i);
			return a;
		}

		/// <summary>
		/// The values of T without the Anzahl values that the list is cut at from position
		/// Trennindex on.
		/// </summary>
		public static Array GetValues(Type T, int Trennindex, int Anzahl)
		{
			List<EnumWrapper> list = Registered(T);
			Array a = Array.CreateInstance(T, list.Count - Anzahl);
			for (int i = 0, j = 0; i < list.Count; i++)
				if (i < Trennindex || i >= Trennindex + Anzahl)
					a.SetValue(list[i], j++);
			return a;
		}

		/// <summary>
		/// The registered value of T with the ID, or null.
		/// </summary>
		public static EnumWrapper GetByID(Type T, int ID)
		{
			foreach (EnumWrapper e in Registered(T))
				if (e.id == ID) return e;
			return null;
		}

		private static List<EnumWrapper> Registered(Type T)
		{
			// The values register in the static initializer of T, which has to have run first.
			RuntimeHelpers.RunClassConstructor(T.TypeHandle);
			lock (registry)
			{
				List<EnumWrapper> list;
				return registry.TryGetValue(T, out list) ? new List<EnumWrapper>(list) : new List<EnumWrapper>();
			}
		}

		public static explicit operator int(EnumWrapper e)
		{
			return e.id;
		}
	}
}
