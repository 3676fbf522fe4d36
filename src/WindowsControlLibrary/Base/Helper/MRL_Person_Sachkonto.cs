/*
 * Locks a group of pkRowDs and skRowDs records together through one multi-row lock in the
 * mrl_pskontos table. Init collects records across calls and registers their IDs with the base
 * lock. It then links each record back to this locker. QueryEditMode claims the group lock and
 * then puts each member into temporary edit mode, reloading those whose stored version changed;
 * LeaveEditMode clears those flags before the base releases the group.
 */
using System.Collections.Generic;

using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary.Base;
using DatabaseLibrary;

namespace WindowsControlLibrary.Base.Helper
{    
    public class MRL_Person_Sachkonto : MRL_Base, IMultiRowLocker
    {
        /// <summary>
        /// Both dictionaries are keyed by record ID and only grow; records from earlier Init calls
        /// are kept.
        /// </summary>
        Dictionary<int, ILockableDatensatz3> pkRowDs = null;
        Dictionary<int, ILockableDatensatz3> skRowDs = null;        

        public MRL_Person_Sachkonto(User Usr) : base(Usr)
        {            
        }

        public override string MrlTableName { get { return "mrl_pskontos"; } }

        public void Init(Dictionary<int, ILockableDatensatz3> PkRowDs, Dictionary<int, ILockableDatensatz3> SkRowDs)
        {
            if (pkRowDs == null)
                pkRowDs = new Dictionary<int, ILockableDatensatz3>();
            if (skRowDs == null)
                skRowDs = new Dictionary<int, ILockableDatensatz3>();

            // A record is added only if no stored record has the same ID, so passing the same
            // record twice has no effect.
            bool exst = false;
            if (PkRowDs != null)
            {
                foreach (ILockableDatensatz3 llds in PkRowDs.Values)
                {
                    foreach (ILockableDatensatz3 ldstmp in pkRowDs.Values)
                    {
                        if (ldstmp.ID == llds.ID)
                        {
                            exst = true;
                            break;
                        }
                    }
                    if (!exst)
                        pkRowDs.Add(llds.ID, llds);

                    exst = false;
                }
            }

            exst = false;
            if (SkRowDs != null)
            {
                foreach (ILockableDatensatz3 llds in SkRowDs.Values)
                {
                    foreach (ILockableDatensatz3 ldstmp in skRowDs.Values)
                    {
                        if (ldstmp.ID == llds.ID)
                        {
                            exst = true;
                            break;
                        }
                    }
                    if (!exst)
                        skRowDs.Add(llds.ID, llds);

                    exst = false;
                }
            }

            // The base is registered again with the IDs of all collected records, not just those
            // passed in this call.
            Init(Merge(pkRowDs, skRowDs));            

            // Each record must implement IMultiRowLockerSupport so that it can refer back to this
            // group locker.
            if (pkRowDs != null)
                foreach (ILockableDatensatz3 llds in pkRowDs.Values)
                    (llds as IMultiRowLockerSupport).SetMultiRowLocker(this);
            if (skRowDs != null)
                foreach (ILockableDatensatz3 llds in skRowDs.Values)
                    (llds as IMultiRowLockerSupport).SetMultiRowLocker(this);
        }

        /// <summary>
        /// Member flags are cleared before the base call, so no record stays editable after the
        /// group lock is released.
        /// </summary>
        public override void LeaveEditMode()
        {
            if (pkRowDs != null)
                foreach (ILockableDatensatz3 pk in pkRowDs.Values)
                    pk.SetTempEditiermodus(false);

            if (skRowDs != null)
                foreach (ILockableDatensatz3 pk in skRowDs.Values)
                    pk.SetTempEditiermodus(false);

            base.LeaveEditMode();
        }

        /// <summary>
        /// The group lock is claimed first; members are then reloaded if another user changed them
        /// and put into temporary edit mode. Their temporary mode is left unset when the base call
        /// returns false.
        /// </summary>
        public override bool QueryEditMode()
        {
            bool first = base.QueryEditMode();
            if (!first)
                return false;

            if (pkRowDs != null)
                foreach (ILockableDatensatz3 pk in pkRowDs.Values)
                {
                    if (pk.VersionChanged)
                        pk.Reload();
                    // Passing -1 leaves each member's version as it is; only the in-memory flag
                    // changes, and no member row is written.
                    pk.SetTempEditiermodus(true, -1);
                }

            if (skRowDs != null)
                foreach (ILockableDatensatz3 pk in skRowDs.Values)
                {
                    if (pk.VersionChanged)
                        pk.Reload();
                    pk.SetTempEditiermodus(true, -1);
                }

            return first;
        }

        /// <summary>
        /// The pkRowDs IDs are negated so they stay distinct from skRowDs IDs in one list; for
        /// example, record 7 in each set gives -7 and 7.
        /// </summary>
        static List<int> Merge(Dictionary<int, ILockableDatensatz3> PkRowDs, Dictionary<int, ILockableDatensatz3> SkRowDs)
        {
            List<int> ids = new List<int>();
            if (PkRowDs != null)
                foreach (ILockableDatensatz3 llds in PkRowDs.Values)
                    ids.Add(-llds.ID);

            if (SkRowDs != null)
                foreach (ILockableDatensatz3 llds in SkRowDs.Values)
                    ids.Add(llds.ID);

            return ids;
        }
    }
}
