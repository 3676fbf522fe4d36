/*
 * Translates between the ID column and a value column of one database table, using the current
 * user's database connection captured when the map is built; GetID finds the ID for a value passed
 * as a bound parameter, and GetName finds the value for an ID.
 */
using System;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Misc;

public class DataTableMap
{
    private User User;
    private string idcol;
    private string table;
    private string valcol;

    public DataTableMap(string Table, string IDcol, string Valcol)
    {
        User = User.Current;
        table = Table;
        idcol = IDcol;
        valcol = Valcol;
    }

    public int GetID(string Name)
    {
        var scalar = User.Datenbankverbindung.getScalar("SELECT " + idcol + " FROM " + table + " WHERE " + valcol + "=?",
            new Parameter(valcol, Name));
        if (scalar != null)
            return Convert.ToInt32(scalar);
        // 0 is returned when no row matches the given name.
        return 0;
    }

    public string GetName(int ID)
    {
        return User.Datenbankverbindung.gettext("SELECT " + valcol + " FROM " + table + " WHERE " + idcol + "=" + ID);
    }
}
