/*
 * Maps the ustvakontozuordnung table with UStID and SkID as TableColumn fields, both assigned to
 * primaryKey, in the same layout as UstkontozuordnungTable.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UstvakontozuordnungTable : Table
    {
        public readonly TableColumn UStID;
        public readonly TableColumn SkID;

        public UstvakontozuordnungTable(String alias)
            : base("ustvakontozuordnung", alias)
        {
		UStID = new TableColumn(this, "UStID");
		primaryKey = UStID;
		SkID = new TableColumn(this, "SkID");
		primaryKey = SkID;
	}
    }
}
