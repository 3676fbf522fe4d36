/*
 * Maps the ustkontozuordnung table with two TableColumn fields, UStID and SkID, both assigned to
 * primaryKey; UstvakontozuordnungTable has the same shape under another table name.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UstkontozuordnungTable : Table
    {
        public readonly TableColumn UStID;
        public readonly TableColumn SkID;

        public UstkontozuordnungTable(String alias)
            : base("ustkontozuordnung", alias)
        {
		UStID = new TableColumn(this, "UStID");
		primaryKey = UStID;
		SkID = new TableColumn(this, "SkID");
		primaryKey = SkID;
	}
    }
}
