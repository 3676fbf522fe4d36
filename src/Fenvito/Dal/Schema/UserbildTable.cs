/*
 * Maps the userbild table: the constructor creates three TableColumn fields on this instance,
 * assigns UserID to primaryKey, and gives BlobBild the column string "blobBild".
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UserbildTable : Table
    {
        public readonly TableColumn UserID;
        public readonly TableColumn BlobBild;
        public readonly TableColumn VersionHash;

        public UserbildTable(String alias)
            : base("userbild", alias)
        {
		UserID = new TableColumn(this, "UserID");
		primaryKey = UserID;
		BlobBild = new TableColumn(this, "blobBild");
		VersionHash = new TableColumn(this, "VersionHash");
	}
    }
}
