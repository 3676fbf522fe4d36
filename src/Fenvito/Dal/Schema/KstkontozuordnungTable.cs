/*
 * Describes the kstkontozuordnung table to the data access layer. The constructor first passes the
 * table name and an optional alias to the base Table, so the table is already named when the
 * columns are built. It then creates one TableColumn for each database column, each bound to this
 * instance. KostenstelleKontoID is created first so it can be registered as the auto-incrementing
 * primary key before the other columns are added. Every column name is taken from its field's
 * identifier through nameof.
 */
using DatabaseLibrary.Dal;

#nullable enable

namespace Fenvito.Dal.Schema;


/// <summary>
/// Sealed, so the column set is fixed by this constructor alone and no subclass can add or replace
/// columns.
/// </summary>
public sealed class KstkontozuordnungTable : Table
{
    //Felder
    #region Fields

    //Felder gemäß exportierten Definition
    public readonly TableColumn KostenstelleKontoID;
    /// <summary>
    /// Each field is readonly and can only be assigned in the constructor. A column declared here
    /// but never created there would stay null, and with the nullable context enabled the compiler
    /// warns about it.
    /// </summary>
    public readonly TableColumn KostenstelleID;
    public readonly TableColumn SachKontoID;
    public readonly TableColumn fpPlanVorjahr;
    public readonly TableColumn fpPlanGesamt;
    public readonly TableColumn fpPlanaktJahr;
    public readonly TableColumn fpSaldo2Vorjahr;
    public readonly TableColumn fpUmsatzSollFolgeperiode;
    public readonly TableColumn fpUmsatzHabenFolgeperiode;
    public readonly TableColumn fpUmsatzSollLMVorjahr;
    public readonly TableColumn fpUmsatzHabenLMVorjahr;
    public readonly TableColumn fpUmsatzSollJahr;
    public readonly TableColumn fpUmsatzHabenJahr;
    public readonly TableColumn fpUmsatzSollVorjahr;
    public readonly TableColumn fpUmsatzHabenVorjahr;
    public readonly TableColumn fpUmsatzSollAktPeriode;
    public readonly TableColumn fpUmsatzHabenAktPeriode;
    public readonly TableColumn fpUmsatzHabenGesamt;
    public readonly TableColumn fpUmsatzSollGesamt;
    public readonly TableColumn fpEroeffnungsWert;
    public readonly TableColumn fpUmsatzSollVorperiode;
    public readonly TableColumn fpUmsatzHabenVorperiode;

    #endregion

    //Konstruktoren
    #region Constructors

    public KstkontozuordnungTable(string? alias) : base("kstkontozuordnung", alias)
    {
        KostenstelleKontoID = new TableColumn(this, nameof(KostenstelleKontoID));
        // This must follow the line above. primaryKey takes the reference the field holds at that
        // moment, so assigning it first would register null.
        primaryKey = KostenstelleKontoID;
        // Set right after the key is registered, as in the other tables here whose key is a single
        // ID column.
        autoInc = true;

        // nameof yields the identifier text exactly, so fpPlanaktJahr becomes the column name
        // "fpPlanaktJahr". Renaming one of these fields therefore also renames the column it
        // refers to.
        KostenstelleID = new TableColumn(this, nameof(KostenstelleID));
        SachKontoID = new TableColumn(this, nameof(SachKontoID));
        fpPlanVorjahr = new TableColumn(this, nameof(fpPlanVorjahr));
        fpPlanGesamt = new TableColumn(this, nameof(fpPlanGesamt));
        fpPlanaktJahr = new TableColumn(this, nameof(fpPlanaktJahr));
        fpSaldo2Vorjahr = new TableColumn(this, nameof(fpSaldo2Vorjahr));
        fpUmsatzSollFolgeperiode = new TableColumn(this, nameof(fpUmsatzSollFolgeperiode));
        fpUmsatzHabenFolgeperiode = new TableColumn(this, nameof(fpUmsatzHabenFolgeperiode));
        fpUmsatzSollLMVorjahr = new TableColumn(this, nameof(fpUmsatzSollLMVorjahr));
        fpUmsatzHabenLMVorjahr = new TableColumn(this, nameof(fpUmsatzHabenLMVorjahr));
        fpUmsatzSollJahr = new TableColumn(this, nameof(fpUmsatzSollJahr));
        fpUmsatzHabenJahr = new TableColumn(this, nameof(fpUmsatzHabenJahr));
        fpUmsatzSollVorjahr = new TableColumn(this, nameof(fpUmsatzSollVorjahr));
        fpUmsatzHabenVorjahr = new TableColumn(this, nameof(fpUmsatzHabenVorjahr));
        fpUmsatzSollAktPeriode = new TableColumn(this, nameof(fpUmsatzSollAktPeriode));
        fpUmsatzHabenAktPeriode = new TableColumn(this, nameof(fpUmsatzHabenAktPeriode));
        fpUmsatzHabenGesamt = new TableColumn(this, nameof(fpUmsatzHabenGesamt));
        fpUmsatzSollGesamt = new TableColumn(this, nameof(fpUmsatzSollGesamt));
        fpEroeffnungsWert = new TableColumn(this, nameof(fpEroeffnungsWert));
        fpUmsatzSollVorperiode = new TableColumn(this, nameof(fpUmsatzSollVorperiode));
        fpUmsatzHabenVorperiode = new TableColumn(this, nameof(fpUmsatzHabenVorperiode));


    }

    #endregion


}
