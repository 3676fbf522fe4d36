using System;
using System.Reflection;

namespace DatabaseLibrary.Base
{
	/// <summary>A record of a data class: loaded by ID, changed, saved or deleted.</summary>
	public interface IDatensatz : IDatabaseRow
	{
		bool IsNew { get; }
		bool Modified { get; }
		void SetModified();
		void Reject();
		void Save();
		void Delete();
	}

	/// <summary>A record that is locked for one user while it is edited.</summary>
	public interface ILockableDatensatz : IDatensatz
	{
		bool Editiermodus { get; }

		/// <summary>Tries to take the edit lock; true when it is held.</summary>
		bool QueryEditmode();

		void LeaveEditmode();
	}

	/// <summary>A lockable record that a multi-row locker (IMultiRowLocker) locks together with others.</summary>
	public interface ILockableDatensatz3
	{
		int ID { get; }
		bool VersionChanged { get; }
		void Reload();
		void SetTempEditiermodus(bool value);
		void SetTempEditiermodus(bool value, int version);
	}

	/// <summary>Locks several records as one.</summary>
	public interface IMultiRowLocker
	{
	}

	/// <summary>A record that hands its edit lock to a multi-row locker.</summary>
	public interface IMultiRowLockerSupport
	{
		void SetMultiRowLocker(IMultiRowLocker locker);
	}

	/// <summary>Helpers for record IDs.</summary>
	public static class DatensatzToolkit
	{
		/// <summary>An ID the database hands out (greater than 0).</summary>
		public static bool IsValidID(this int id)
		{
			return id > 0;
		}

		public static bool IsValidID(this int? id)
		{
			return id.HasValue && id.Value > 0;
		}

		/// <summary>The ID of a record (IDatabaseRow, or anything with an int ID), 0 for null.</summary>
		public static int GetNullSafeID(object row)
		{
			if (row == null)
				return 0;
			if (row is IDatabaseRow)
				return ((IDatabaseRow)row).ID;
			if (row is IDatensatz)
				return ((IDatensatz)row).ID;
			int? id = DbTools.IdOf(row);
			return id ?? 0;
		}

		/// <summary>True when both are null or both stand for the same ID.</summary>
		public static bool Vergleich(IDatabaseRow a, IDatabaseRow b)
		{
			if (a == null || b == null)
				return a == null && b == null;
			return a.ID == b.ID;
		}
	}
}
