/*
 * Maps the usereinstellungen table: the constructor creates four TableColumn fields and assigns
 * SettingsKeyID, ProgrammModulID and ProfileID to primaryKey in that order, each right after it is
 * created.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UsereinstellungenTable : Table
    {
        public readonly TableColumn SettingsKeyID;
        public readonly TableColumn ProgrammModulID;
        public readonly TableColumn Value;
        public readonly TableColumn ProfileID;

        public UsereinstellungenTable(String alias)
            : base("usereinstellungen", alias)
        {
		SettingsKeyID = new TableColumn(this, "SettingsKeyID");
		primaryKey = SettingsKeyID;
		ProgrammModulID = new TableColumn(this, "ProgrammModulID");
		primaryKey = ProgrammModulID;
		// Value is the only column here not assigned to primaryKey.
		Value = new TableColumn(this, "Value");
		ProfileID = new TableColumn(this, "ProfileID");
		primaryKey = ProfileID;
	}
    }
}
