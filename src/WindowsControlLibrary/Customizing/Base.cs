/*
 * Connects a form's custom dynamic fields to the record lifecycle and to plug-in hooks stored in
 * the synapse table. RecordChanged, RecordVoided and SaveRecord forward to every field in
 * DynamicFields. UpdateRecord first writes the values queued on the record's Record data object,
 * then those queued here through SetItemValue, and clears both queues. InitializeSynapse looks up
 * a module/form/method row, runs the configured ISynapse and returns whether the calling operation
 * may continue.
 */
namespace WindowsControlLibrary.Customizing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using BaseControls;
    using WindowsControlLibrary.Base;

    using DatabaseLibrary;
    using DatabaseLibrary.Dal;

    using WindowsControlLibrary.Globalization;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.DBDesign;
    
    using WindowsControlLibrary.Interfaces;

    using Be = DatabaseLibrary.FenvitoException;
    using System.Text.RegularExpressions;

    public class Base
    {
        /// <summary>
        /// Die ID im XmlParameter.
        /// </summary>
        private int id;

        /// <summary>
        /// Referenz auf den BaseForm, bei dem der Datensatz geladen ist.
        /// </summary>
        private IBaseForm baseForm;

        /// <summary>
        /// Referenz auf die zugrunde liegende Tabelle.
        /// </summary>
        private Table table;

        /// <summary>
        /// Variable für den statischen Wert, ob die Kundenanpassung aktiv ist.
        /// </summary>
        private static bool _customizingMode;

        /// <summary>
        /// Variable für die Eigenschaften des BaseForm, wie Maximierungsbuttons,
        /// Sperre, Wizard beim Erstellen etc.
        /// </summary>
        private WindowsControlLibrary.Base.Helper.EntityParams _entityParams;

        /// <summary>
        /// Liste mit den Werten, die in der Datenbank aktuallisiert werden sollen, falls
        /// der Benutzer einen Datensatz updatet.
        /// </summary>
        private List<ItemValue> itemValues = new List<ItemValue>();

        /// <summary>
        /// Liste der Steuerelemente.
        /// </summary>
        protected List<IDynamischesFeld> _dynamicFields = new List<IDynamischesFeld>();

        /// <summary>
        /// Both references are kept for later: baseForm supplies the current record to every
        /// lifecycle method, and table is first read on the first EntityParameter access, where a
        /// null table throws.
        /// </summary>
        public Base(IBaseForm baseForm, Table table)
        {
            this.baseForm = baseForm;
            this.table = table;
        }

        /// <summary>
        /// Gibt die ID im XmlParameter zurück
        /// </summary>
        public int ID
        {
            // Stays 0 unless InitializeSynapse has just inserted a new synapse row, in which case
            // it holds that row's generated key.
            get { return id; }
        }

        /// <summary>
        /// Priefix, der vor dem Spaltennamen gesetzt wird, wenn Werte hinzugefügt werden.
        /// </summary>
        public static string CustomColumnPrefix
        {
            // Record.GetValue and Record.SetValue put this in front of every column name, and
            // UpdateRecord uses it to recognise a custom column in a database error message.
            get { return "Custom_"; }
        }

        /// <summary>
        /// Gibt an, ob sich der Benutzer im Customziemode befindet.
        /// </summary>
        public static bool CustomizingMode
        {
            get { return _customizingMode; }
            set { _customizingMode = value; }
        }

        /// <summary>
        /// Gibt die Liste der Steuerelemente zurück.
        /// </summary>
        public List<IDynamischesFeld> DynamicFields
        {
            get { return _dynamicFields; }
        }

        [DatabaseLibrary.Misc.FenvitoNonSerialisable]
        public WindowsControlLibrary.Base.Helper.EntityParams EntityParameter
        {
            get
            {
                // Built once on first access; the table name doubles as the entity label and the
                // gender defaults to neuter.
                if (this._entityParams == null)
                {
                    this._entityParams = new WindowsControlLibrary.Base.Helper.EntityParams();
                    this._entityParams.Tabelle = table;
                    this._entityParams.EntityBezeichnung = table.TableName;
                    this._entityParams.EntityGeschlecht = WindowsControlLibrary.Base.Helper.Geschlecht.Sächlich;
                }
                return this._entityParams;
            }
        }

        /// <summary>
        /// Wird aufgerufen, sobald der Datensatz gewechselt wird.
        /// </summary>
        public void RecordChanged()
        {
            // Each element must implement IDynamicField or the cast in the foreach throws. Every
            // field gets the new record, null included, but masks are loaded only for an existing
            // record, by its ID.
            foreach (IDynamicField field in DynamicFields)
            {
                field.RecordChanged(baseForm.Record);

                if (baseForm.Record != null)
                {
                    field.MaskenLaden(baseForm.Record.ID);
                }

            }
        }

        /// <summary>
        /// Wird aufgerufen, sobald der entsprechend geladene Datensatz gelöscht wird.
        /// </summary>
        public void RecordVoided()
        {
            foreach (IDynamischesFeld field in DynamicFields)
            {
                ((IDynamicField)field).RecordChanged(null);
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Datensatz neu erzeugt wird.
        /// </summary>
        /// <returns>Gibt true zurück, falls das Erstellen erfolgreich ist.</returns>
        public Boolean SaveRecord()
        {
            // Both queues are emptied before any field saves, so values left from an earlier call
            // never reach the next UpdateRecord. The cast requires the form's record to be an
            // ICustomizedRecord whose Data is a Record.
            itemValues.Clear();
            ((Record)((ICustomizedRecord)baseForm.Record).Data).ClearItemValues();
            
            Boolean result = true;
            // Stops at the first field that reports failure, leaving later fields unsaved; with no
            // fields the result is true.
            foreach (IDynamischesFeld field in DynamicFields)
            {
                if (!((IDynamicField)field).SaveRecord())
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Fügt einen Wert hinzu, der aktuallisiert werden soll, falls  
        /// der Anwender einen Datensatz bearbeitet.
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="value">Neuer Wert</param>
        public void SetItemValue(string column, object value)
        {
            itemValues.Add(new ItemValue(column, value));
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Datensatz aktuallisiert wird.
        /// </summary>
        public void UpdateRecord()
        {
            // Values queued on the Record go out first, then this class's own values with a WHERE
            // clause of primary key equals record ID, e.g. key column ID and record 7 give ID=7.
            // If the first write throws, the second is skipped.
            Parameter[] parameters = new Parameter[itemValues.Count];

            for (int i = 0; i < itemValues.Count; i++)
            {
                parameters[i] = new Parameter(itemValues[i].Column, itemValues[i].Value);
            }

            Record record = (Record)((ICustomizedRecord)baseForm.Record).Data;
            try
            {
                record.UpdateRecord();

                if (itemValues.Count > 0)
                {
                    User.Current.Datenbankverbindung.EnableExceptions();
                    User.Current.Datenbankverbindung.UpdateValues(EntityParameter.Tabelle.TableName, EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + baseForm.Record.ID.ToString(), parameters);
                }
            }
            catch (Be ex)
            {
                // Takes the first single-quoted identifier in the message; e.g. 'Custom_Note' has
                // 13 characters, more than the 7-character prefix, so the quotes are stripped to
                // Custom_Note, which starts with the prefix, and the warning names the column
                // Note.
                Match m = Regex.Match(ex.Message, "'[a-zA-Z0-9_]+'");
                String column = m.Success && m.Value.Length > CustomColumnPrefix.Length ? m.Value.Substring(1, m.Value.Length - 2) : null;

                if (column != null && Regex.IsMatch(column, "^" + CustomColumnPrefix))
                {
                    MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Daten der Custom-Steuerelemente können nicht gespeichert werden:\r\n\r\nDie Spalte \"{0}\" existiert nicht mehr.", column.Substring(CustomColumnPrefix.Length)), Sprachtools.Translate("Spalte existiert nicht"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Daten der Custom-Steuerelemente können nicht gespeichert werden:\r\n\r\nEine oder mehrere Spalten existieren nicht mehr."), Sprachtools.Translate("Spalte existiert nicht"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Reached after success and after a handled Be error alike, so a failed update drops
            // the queued values instead of keeping them; other exception types propagate before
            // this point and leave both queues filled.
            itemValues.Clear();
            record.ClearItemValues();
        }

        /// <summary>
        /// Returns true when nobody is logged in, when the row is disabled or lacks path or class,
        /// or when a new row was registered; otherwise the synapse's Execute result. Load failures
        /// and exceptions from Execute give false.
        /// </summary>
        public Boolean InitializeSynapse(String aktModul, String aktForm, String aktMethode, object aktObjekt)
        {
            if (User.Current == null)
                return true;

            try
            {
                DB_Connection con = User.Current.Datenbankverbindung;
                IList row = con.getSingleRow("SELECT aPfad,aKlasse,bEnabled FROM synapse WHERE aModul=? and aFormular=? and aMethode=?",
                    new Parameter("aModul", aktModul),
                    new Parameter("aFormular", aktForm),
                    new Parameter("aMethode", aktMethode));

                // With no row for this module, form and method, the else branch inserts one with
                // only these three columns set, keeps its generated key in id, and the operation
                // proceeds.
                if (row != null)
                {
                    String path = row[0].ToString();
                    String file = row[1].ToString();

                    // The enabled flag is compared as text, so only a value whose string form is
                    // exactly "0" disables the hook.
                    if (row[2].ToString() == "0" || path == "" || file == "")
                        return true;

                    ISynapse synapse = ObjectSupport.LoadDLLFromPathWithoutAppDomain(path, file) as ISynapse;

                    // This exception is caught by the general catch below, which shows its own
                    // generic notice instead of this message and returns false.
                    if (synapse == null)
                        throw new InvalidCastException(Sprachtools.Translate("Das Laden der Synapse ist fehlgeschlagen.\r\n\r\nDie Synapse \"{0}.{1}.{2}\" ist nicht vom Typ \"Fenvito.Interfaces.ISynapse\".", aktModul, aktForm, aktMethode));

                    // Keeps errors thrown by the synapse's own code apart from loading errors:
                    // they get a message box with the exception's source and text.
                    try
                    {

                        return synapse.Execute(aktObjekt);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Synapse \"{0}\" hat einen Fehler verursacht:\r\n\r\n{1}", ex.Source, ex.Message), ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    id = con.InsertValues_ID("synapse", new Parameter("aModul", aktModul), new Parameter("aFormular", aktForm), new Parameter("aMethode", aktMethode));
                }

                return true;
            }
            catch (DllNotFoundException)
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nUrsache:\r\n- Die Pfadangabe stimmt nicht."));

                return false;
            }
            catch (Exception)
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Die Synapse konnte nicht geladen werden\r\nder Vorgang wird abgebrochen.\r\n\r\nMögliche Ursachen:\r\n- Die Angabe des Namespaces oder der Klasse stimmt nicht\r\n- Die Klasse implementiert nicht die benötigten Methoden oder Schnittstellen."));

                return false;
            }
        }
    }
}
