/*
 * Records a lock request as one row in the konto_mrl table whenever an MRL_Base subclass is
 * constructed. The base constructor collects the IDs and inserts them as ID1, ID2, ... together
 * with eAktiv 0, the subclass's TableName, the user, the connection ID and a time stamp, then
 * keeps the new row's key in pidx. MRL_Sachkonto only supplies the table name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.Misc
{
    #region abstract class MRL_Base
    public abstract class MRL_Base
    {
        private List<Boolean>   result;
        private FenvitoDataTable zdt;
        private SortedList<int, Object> soli;
        private Int32 pidx = -1;
        protected Dictionary<int, ILockableDatensatz>   dict;
        protected DB_Connection dbConn;
        protected User          user;

        protected Int32 timer1 = 100;
        protected Int32 timer2 = 500;
        protected Int32 maxCounter1 = 5;
        protected Int32 maxCounter2 = 25;

        public bool             AutoLock;

        public abstract string TableName
        {
            get;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="Usr">Systembenutzer, der die Sperren vornehmen will.</param>
        /// <param name="RowIDs">Liste der IDs, die gesperrt werden sollen.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="InvalidCastException"/>
        protected MRL_Base(User Usr, List<Int32> RowIDs)
        {
            // A null or empty list throws ArgumentNullException before any field is set.
            if (RowIDs == null || RowIDs.Count == 0)
            {
                throw new ArgumentNullException();
            }
            user = Usr;
            dbConn = user.Datenbankverbindung;
            result = null;
            dict = null;
            int cnt = 1;

            soli = new SortedList<Int32, Object>();
            ParameterArray pwa = new ParameterArray();
            foreach (Int32 iid in RowIDs)
            {
                // SortedList.Add throws ArgumentException on a duplicate, so RowIDs {7, 3, 7} fail
                // at the second 7, before anything is inserted.
                soli.Add(iid, null);
                // Parameter names follow input order, not sorted order: {7, 3} gives ID1=7 and
                // ID2=3.
                pwa.Add(new DatabaseLibrary.Parameter("ID" + cnt++, iid));
            }
            String values = DbTools.Tuple2String<Int32>(soli.Keys);

            // TableName is read here, before the derived constructor body runs; MRL_Sachkonto's
            // getter returns a constant, so the value is already available.
            pwa.AddRange(new DatabaseLibrary.Parameter[] {
                new DatabaseLibrary.Parameter("eAktiv", 0),
                new DatabaseLibrary.Parameter("TableName", TableName),
                new DatabaseLibrary.Parameter("UserID", user.UserID),
                new DatabaseLibrary.Parameter("ConnectionID", dbConn.ConnectionID),
                new DatabaseLibrary.Parameter("Zeitstempel", dbConn.Functions.DateAndTime)
            });

            // The key of the inserted row replaces the initial -1 in pidx.
            pidx = (Int32)dbConn.InsertValues_ID("konto_mrl", pwa);
        }
    }
    #endregion

    public class MRL_Sachkonto : MRL_Base
    {
        public MRL_Sachkonto(User Usr, List<Int32> RowIDs) : base(Usr, RowIDs)
        {
        }

        public override string TableName
        {
            get
            {
                // Stored in the TableName column of the konto_mrl row; the insert itself always
                // targets konto_mrl.
                return "sachkonto";
            }
        }
    }
}
