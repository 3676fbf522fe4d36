/*
 * Maps the user_gruppen table: the constructor creates one TableColumn per column, assigns UserID
 * and then GruppenID to primaryKey, and names BlobRef's column "blobRef".
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UserGruppenTable : Table
    {
        public readonly TableColumn UserID;
        public readonly TableColumn GruppenID;
        public readonly TableColumn BlobRef;

        public UserGruppenTable(String alias)
            : base("user_gruppen", alias)
        {
		UserID = new TableColumn(this, "UserID");
		primaryKey = UserID;
		GruppenID = new TableColumn(this, "GruppenID");
		primaryKey = GruppenID;
		BlobRef = new TableColumn(this, "blobRef");
	}
    }
}
