using System.Collections.Generic;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// A Dictionary whose indexer answers default (null) for a missing key instead of throwing,
	/// and which can add or overwrite in one call.
	/// </summary>
	public class ZDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public ZDictionary()
		{
		}

		public ZDictionary(int Capacity) : base(Capacity)
		{
		}

		public new TValue this[TKey Key]
		{
			get
			{
				TValue value;
				return TryGetValue(Key, out value) ? value : default(TValue);
			}
			set { base[Key] = value; }
		}

		public void Add_Update(TKey Key, TValue Value)
		{
			base[Key] = Value;
		}
	}
}
