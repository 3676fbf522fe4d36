/*
 * Maps the userwindows table: the constructor creates eight TableColumn fields and assigns
 * ProfileID, ProgrammModulID and SuchDialog to primaryKey, each immediately after its own
 * creation.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UserwindowsTable : Table
    {
        /// <summary>
        /// ProfileID and ProgrammModulID use the same column names as in UsereinstellungenTable.
        /// </summary>
        public readonly TableColumn ProfileID;
        public readonly TableColumn ProgrammModulID;
        public readonly TableColumn SuchDialog;
        public readonly TableColumn XPos;
        public readonly TableColumn YPos;
        public readonly TableColumn Width;
        public readonly TableColumn Height;
        public readonly TableColumn WindowState;

        public UserwindowsTable(String alias)
            : base("userwindows", alias)
        {
		ProfileID = new TableColumn(this, "ProfileID");
		primaryKey = ProfileID;
		ProgrammModulID = new TableColumn(this, "ProgrammModulID");
		primaryKey = ProgrammModulID;
		SuchDialog = new TableColumn(this, "SuchDialog");
		primaryKey = SuchDialog;
		// XPos through WindowState are plain data columns with no primaryKey assignment; their
		// field names match the column strings exactly.
		XPos = new TableColumn(this, "XPos");
		YPos = new TableColumn(this, "YPos");
		Width = new TableColumn(this, "Width");
		Height = new TableColumn(this, "Height");
		WindowState = new TableColumn(this, "WindowState");
	}
    }
}
