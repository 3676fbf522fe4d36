using System;
using System.Globalization;

namespace DatabaseLibrary
{
	/// <summary>
	/// A date (with time) of a record; null where the column is NULL. Its text is the SQL form
	/// yyyy-MM-dd HH:mm:ss, so it can stand in a statement between quotes.
	/// </summary>
	public class FenvitoDate
	{
		private readonly DateTime date;

		public FenvitoDate(DateTime date)
		{
			this.date = date;
		}

		public DateTime Date
		{
			get { return this.date; }
		}

		/// <summary>The text form is fixed (the SQL form), so there is no culture format to refresh.</summary>
		public void updateCustomFormat()
		{
		}

		public override string ToString()
		{
			return this.date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public static implicit operator FenvitoDate(DateTime date)
		{
			return new FenvitoDate(date);
		}

		public static bool operator ==(FenvitoDate a, FenvitoDate b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return ReferenceEquals(a, b);
			return a.date == b.date;
		}

		public static bool operator !=(FenvitoDate a, FenvitoDate b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			if (obj is DateTime)
				return this.date == (DateTime)obj;
			return obj is FenvitoDate && this == (FenvitoDate)obj;
		}

		public override int GetHashCode()
		{
			return this.date.GetHashCode();
		}
	}
}
