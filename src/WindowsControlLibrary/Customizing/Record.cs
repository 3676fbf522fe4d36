using System;
using System.Collections.Generic;
using System.Text;
using WindowsControlLibrary.Interfaces;
using DatabaseLibrary;
using System.Data;
using DatabaseLibrary.Dal;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.DBDesign;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Customizing
{
	/// <summary>
	/// Ein Datensatz.
	/// </summary>
	public class Record : IData
	{
		#region Konstruktor

		/// <summary>
		/// Normaler Konstruktor einer Klasse, der entspricht einen Datensatz aus der DB.
		/// </summary>
		/// <param name="baseRecord">Object der Datensatz</param>
		/// <param name="table">Tabelle in die werden gespeichert</param>
		public Record(IDatabaseRow baseRecord, Table table)
		{
			this.baseRecord = baseRecord;
			this.table = table;
		}

		#endregion

		#region Data Access-Methodes

		/// <summary>
		/// Lieset den Wert der Database
		/// </summary>
		/// <param name="column">Spalte</param>
		/// <returns>Wert in String</returns>
		public String GetValue(String column)
		{
			// Callers give the name without the prefix; it is trimmed and prefixed, e.g. " Rabatt
			// " reads Custom_Rabatt.
			string columnName= "";
			column = column.Trim();
			columnName = Base.CustomColumnPrefix + column;
			try
			{
				User.Current.Datenbankverbindung.EnableExceptions();
				// The column and table names and the ID are joined into the SQL text, not passed
				// as parameters.
				using (var reader =User.Current.Datenbankverbindung.getResultReaderEx("SELECT " + columnName  + " FROM " + EntityParameter.Tabelle.TableName + " WHERE " + EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + baseRecord.ID))
				{
					if (reader.Read()) {
						return reader.GetString (columnName);
					}
					// No row for this record counts as a failure, just like a database error.
					throw new Exception ();
				}
			}
			catch 
			{
				// Any failure, such as a missing column, missing row or unreadable value, is
				// reported as ArgumentOutOfRangeException with the unprefixed column name.
				throw new ArgumentOutOfRangeException(column);
			}
		}

		/// <summary>
		/// Wert setzen und wird in der Datenbank gespeichert.
		/// </summary>
		/// <param name="column">Spalte</param>
		/// <param name="value">Wert</param>
		public void SetValue(String column, object value)
		{
			string columnName = "";		
			column = column.Trim();
			columnName = Base.CustomColumnPrefix + column;

			if (baseRecord == null)
			{
				throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Sprachtools.Translate("SetValue(): Es steht kein Datenobjekt zur Verfügung."));
			}

			// Only queued; nothing is written until UpdateRecord runs. Setting the same column
			// twice adds two entries.
			itemValues.Add(new ItemValue(columnName, value));
		}

		

		/// <summary>
		/// Wird aufgerufen, wenn der Datensatz aktuallisiert wird.
		/// </summary>
		internal void UpdateRecord()
		{
			Parameter[] parameters = new Parameter[itemValues.Count];

			for (int i = 0; i < itemValues.Count; i++)
			{
				parameters[i] = new Parameter(itemValues[i].Column, itemValues[i].Value);
			}

			// With nothing queued, no database call is made.
			if (itemValues.Count > 0)
			{
				User.Current.Datenbankverbindung.EnableExceptions();
				User.Current.Datenbankverbindung.UpdateValues(EntityParameter.Tabelle.TableName, EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + baseRecord.ID.ToString(), parameters);
			}
		}

		/// <summary>
		/// Löschen der Liste
		/// </summary>
		internal void ClearItemValues()
		{
			itemValues.Clear();
		}
		#endregion


		#region instanz-Variable

		/// <summary>
		/// Variabel für den Datensatz
		/// </summary>
		private IDatabaseRow baseRecord;
		/// <summary>
		/// Tabelle
		/// </summary>
		private Table table;

		/// <summary>
		/// Variable für die Eigenschaften des BaseForm, wie Maximierungsbuttons, Sperre, Wizard beim Erstellen etc.
		/// </summary>
		private EntityParams _entityParams;
		/// <summary>
		/// Liste mit den Werten, die in der Datenbank aktuallisiert werden sollen, falls der Benutzer einen Datensatz updatet.
		/// </summary>
		private List<ItemValue> itemValues = new List<ItemValue>();

		#endregion

		#region "Parameter"

		/// <summary>
		/// Parameter des Records
		/// </summary>
		[DatabaseLibrary.Misc.FenvitoNonSerialisable]
		internal EntityParams EntityParameter
		{
			get
			{
				if(this._entityParams == null)
				{
				this._entityParams = new EntityParams();
				this._entityParams.Tabelle = table;
				this._entityParams.EntityBezeichnung = table.TableName;
				this._entityParams.EntityGeschlecht = WindowsControlLibrary.Base.Helper.Geschlecht.Sächlich;
				}	
				return this._entityParams;
			}
		}

		#endregion
	}
}
