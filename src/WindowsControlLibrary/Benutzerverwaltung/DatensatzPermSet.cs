/*
 * Decides what the current user may do with a data record by combining role rights with a license
 * check. The private constructor sets the new/read/edit/delete flags from the user's role. The
 * public constructor then ranks the candidate license types and, outside search mode, opens the
 * first one that has seats left. It also records the owner form under that type in a static
 * tracker of weak references. The access properties return a flag only while the license state
 * allows it, and open the license on demand. Dispose closes the license and removes the form's
 * tracker entry; RemoveAllInstances and WipeOut walk the tracker to dispose the sets of whole
 * forms and free licenses.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Delegaten;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using CallaTia;
using LicenseStatus = CallaTia.LizenzStatus;
using LizenzTyp = CallaTia.LizenzTyp;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    public class DatensatzPermSet : IDisposable
    {
        /// <summary>
        /// Stays null until a license is opened; while it is null, lizCheck reads 1 whatever
        /// _lizCheck holds.
        /// </summary>
        private Lizenz lizenz;
        private readonly LizenzTyp lizTyp;
        private readonly LizenzTyp[] lizenzTypen;
        private readonly Form ownerForm;
        /// <summary>
        /// Rolle.Null means "no role required", so every flag is granted for it.
        /// </summary>
        private readonly Rolle _rolle = Rolle.Null;
        private bool bNew;
        private bool bRead;
        private bool bEdit;
        private bool bDelete;
        /// <summary>
        /// Backing value for lizCheck; it only takes effect while a valid license is held.
        /// </summary>
        private int _lizCheck;

        #region internal stuff

        private DatensatzPermSet(string Role, bool Suche) : this(Rolle.Converter(Role), Suche)
        {
        }

        /// <summary>
        /// Sets the four permission flags. A null role denies everything. Rolle.Null grants
        /// everything. A role the user holds reads each flag at a rising access level. A role the
        /// user lacks denies everything, and throws SecurityExceptionEx unless the object is only
        /// for searching.
        /// </summary>
        private DatensatzPermSet(Rolle Rolle, bool Suche)
        {
            lizCheck = 1;
            User user = User.Current;
            if (Rolle == null)
            {
                _rolle = Rolle.Null;
                bNew = false;
                bRead = false;
                bEdit = false;
                bDelete = false;
                return;
            }

            _rolle = Rolle;
            if (_rolle == Rolle.Null)
            {
                bNew = true;
                bRead = true;
                bEdit = true;
                bDelete = true;
                return;
            }

            if (user.IsInRole(_rolle))
            {
                bRead = user.RolePermission(_rolle, RoleAccess.Read);
                bEdit = user.RolePermission(_rolle, RoleAccess.RW);
                bNew = user.RolePermission(_rolle, RoleAccess.CRW);
                bDelete = user.RolePermission(_rolle, RoleAccess.CDRW);
            }
            else
            {
                bNew = false;
                bRead = false;
                bEdit = false;
                bDelete = false;
                // In search mode a missing role is not an error; the object is still built, with
                // every flag false.
                if (!Suche)
                {
                    throw new SecurityExceptionEx(_rolle);
                }
            }
        }

        #endregion

        public DatensatzPermSet(string Role, LizenzTyp LizenzTyp, bool Suche, Form OwnerForm)
            : this(Rolle.Converter(Role), new[] {LizenzTyp}, Suche, OwnerForm)
        {
        }

        public DatensatzPermSet(string Role, LizenzTyp[] LizenzTypen, bool Suche, Form OwnerForm)
            : this(Rolle.Converter(Role), LizenzTypen, Suche, OwnerForm)
        {
        }

        /// <summary>
        /// Runs the role check first, then picks the license. When Suche is true, no license is
        /// opened and nothing is tracked, so lizTyp keeps its sentinel value.
        /// </summary>
        public DatensatzPermSet(Rolle Rolle, LizenzTyp[] LizenzTypen, bool Suche, Form OwnerForm) : this(Rolle, Suche)
        {
            // uint.MaxValue serves as "no license type chosen"; the checks after the loop and in
            // Dispose rely on it.
            lizTyp = (LizenzTyp) uint.MaxValue;
            // Keeps the request in its given order for ToString, independent of the reordering
            // below.
            lizenzTypen = (LizenzTyp[]) LizenzTypen.Clone();

            // When LizenzKoppler.FindIt yields coupled types, they replace the request and are
            // reordered. For a POS till or terminal user, types passing MultiLicense.Check go
            // first. For other users they go last. Example: coupled [A, B] where only A passes
            // gives [A, B] for a limited user and [B, A] otherwise.
            List<LizenzTyp> strictLicenses = LizenzKoppler.FindIt(LizenzTypen);
            List<LizenzTyp> multiLicenses = new List<LizenzTyp>();
            List<LizenzTyp> licenseTypes = new List<LizenzTyp>();

            if (strictLicenses.Count > 0)
            {
                if (CheckUserLite())
                {
                    //user is limited: preference to license kopplung
                    foreach (LizenzTyp strictLicense in strictLicenses)
                    {
                        if (MultiLicense.Check(strictLicense)) licenseTypes.Add(strictLicense);
                        else multiLicenses.Add(strictLicense);
                    }

                    licenseTypes.AddRange(multiLicenses); //merge lists
                }
                else
                {
                    foreach (LizenzTyp strictLicense in strictLicenses)
                    {
                        if (MultiLicense.Check(strictLicense)) multiLicenses.Add(strictLicense);
                        else licenseTypes.Add(strictLicense);
                    }

                    licenseTypes.AddRange(multiLicenses); //merge lists
                }
            }

            // Without coupled types, the request is tried exactly in its given order.
            if (licenseTypes.Count == 0)
            {
                licenseTypes.AddRange(LizenzTypen);
            }

            if (!Suche)
            {
                Exception ee = null;
                //iterate thru the given (sorted) license types
                for (int i = 0; i < licenseTypes.Count; i++)
                {
                    // Tries each candidate in turn. A type with no seats is skipped, unless it is
                    // the last one, which throws LicenseException. The first type with seats is
                    // opened and ends the loop.
                    lizTyp = licenseTypes[i];

                    try
                    {
                        if (Lizenzen.GetLicenseCount(lizTyp) == 0)
                        {
                            lizCheck = -1;
                            if (i + 1 == licenseTypes.Count)
                            {
                                //last chance to try is over
                                throw new LicenseException(lizTyp);
                            }
                        }
                        else
                        {
                            lizTyp = licenseTypes[i];
                            // Silent is true while more candidates remain, so a failed open throws
                            // an ApplicationException that the catch below turns into "try the
                            // next type".
                            InitLicense(i + 1 < licenseTypes.Count);
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // The error is kept so it can be rethrown after the loop if no type was
                        // chosen; on the last candidate it is rethrown at once.
                        ee = e;
                        //alternate license type hasn't passed any test
                        lizTyp = (LizenzTyp) uint.MaxValue;

                        if (i + 1 == licenseTypes.Count)
                        {
                            //last chance to try is over
                            throw;
                        }
                    }
                }

                // Covers the case where no type ended up chosen although an exception was
                // recorded.
                if (lizTyp == (LizenzTyp) uint.MaxValue && ee != null)
                {
                    throw ee;
                }

                // Creates the tracker list for this license type on first use, then adds the owner
                // form. Weak references let the tracker see forms without keeping them alive.
                List<WeakReference> formTracker;
                if (!dictLicenceTracker.TryGetValue(lizTyp, out formTracker))
                {
                    formTracker = new List<WeakReference>();
                    dictLicenceTracker.Add(lizTyp, formTracker);
                }

                ownerForm = OwnerForm;
                formTracker.Add(new WeakReference(OwnerForm));
            }
        }

        /// <summary>
        /// Shared by all instances; maps each license type to the forms currently holding it, and
        /// is read by Dispose, RemoveAllInstances and WipeOut.
        /// </summary>
        private static readonly Dictionary<LizenzTyp, List<WeakReference>> dictLicenceTracker =
            new Dictionary<LizenzTyp, List<WeakReference>>();

        /// <summary>
        /// The finalizer runs the same cleanup as an explicit Dispose.
        /// </summary>
        ~DatensatzPermSet()
        {
            Dispose();
        }

        /// <summary>
        /// If lizCheck is 1 the flag is returned directly, and -1 always denies. Any other state (0
        /// or -2) reopens the license first, which may throw LicenseException, and then re-reads
        /// the state.
        /// </summary>
        public bool Delete
        {
            get
            {
                if (lizCheck == 1) return bDelete;
                if (lizCheck == -1) return false;
                InitLicense();
                return lizCheck == 1 && bDelete;
            }
        }

        public bool Edit
        {
            get
            {
                if (lizCheck == 1) return bEdit;
                if (lizCheck == -1) return false;
                InitLicense();
                return lizCheck == 1 && bEdit;
            }
        }

        public bool New
        {
            get
            {
                if (lizCheck == 1) return bNew;
                if (lizCheck == -1) return false;
                InitLicense();
                return lizCheck == 1 && bNew;
            }
        }

        /// <summary>
        /// The Query_ properties never open a license; only a state of -1 suppresses the flag.
        /// </summary>
        public bool Query_Delete => lizCheck != -1 && bDelete;

        public bool Query_Edit
        {
            get
            {
                if (lizCheck == -1) return false;
                return bEdit;
            }
        }

        public bool Query_New
        {
            get
            {
                if (lizCheck == -1) return false;
                return bNew;
            }
        }

        public bool Query_Read
        {
            get
            {
                if (lizCheck == -1) return false;
                return bRead;
            }
        }

        public bool Read
        {
            get
            {
                if (lizCheck == 1) return bRead;
                if (lizCheck == -1) return false;
                InitLicense();
                return lizCheck == 1 && bRead;
            }
        }

        private int lizCheck
        {
            get
            {
                // No license object reads as 1 (access allowed). A valid license returns the
                // stored value. A license that exists but is no longer valid reads as -2, which
                // makes New/Read/Edit/Delete try to reopen it.
                return lizenz == null ? 1 : // no license taken => Access==true
                    lizenz.bValid ? _lizCheck :
                    // lizenz initialized and evaluated
                    -2; // lizenz initialized but status!=1 
            }
            set => _lizCheck = value;
        }

        /// <summary>
        /// Limited users are those of type Kasse_POS and terminal users; they get the reversed
        /// license ranking in the constructor.
        /// </summary>
        private bool CheckUserLite()
        {
            Benutzertyp userType = User.Current.Benutzertyp;
            return (EnumWrapper)userType == (EnumWrapper)Benutzertyp.Kasse_POS || User.IsTerminalUser(userType);
        }

        public void Dispose()
        {
            // Clearing the field after closing makes a second Dispose (for example from the
            // finalizer) skip CloseLicense.
            if (lizenz != null)
            {
                Lizenzen.CloseLicense(lizenz);
                lizenz = null;
            }

            List<WeakReference> formTracker;
            if (dictLicenceTracker.TryGetValue(lizTyp, out formTracker))
            {
                // Walks backwards so RemoveAt never shifts entries still to be visited. Dead
                // references are pruned along the way. Only one entry for this owner form is
                // removed, matching the single Add in the constructor.
                for (int i = formTracker.Count - 1; i >= 0; i--)
                {
                    WeakReference reference = formTracker[i];
                    if (!reference.IsAlive)
                    {
                        formTracker.RemoveAt(i);
                    }
                    else if (reference.Target == ownerForm)
                    {
                        formTracker.RemoveAt(i);
                        break;
                    }
                }
            }

            if (lizCheck == 0)
            {
                Lizenzen.RemoveTimeLock(lizTyp);
            }
        }


        private void InitLicense()
        {
            InitLicense(false);
        }

        /// <summary>
        /// A null license sets state 0. Unless the last error is UserBlocked, it throws: in silent
        /// mode an ApplicationException the constructor catches, otherwise a LicenseException for
        /// the caller. A UserBlocked result returns without an exception.
        /// </summary>
        private void InitLicense(bool Silent)
        {
            lizenz = Lizenzen.OpenLicense(lizTyp);
            if (lizenz == null)
            {
                lizCheck = 0;
                if (Lizenzen.LastError != LicenseStatus.UserBlocked)
                {
                    if (Silent)
                        throw new ApplicationException("<°)>>>><|");
                    throw new LicenseException(lizTyp);
                }
            }
            else
            {
                lizCheck = 1;
            }
        }


        //
        // Damit kann das Bearbeiten-Recht aberkannt werden, wenn der User nur
        // das Leserecht besitzt
        //
        public bool NurLeserechteSetzen()
        {
            // Reading Read may open the license. When read access is missing, the other flags are
            // left untouched and false is returned.
            if (Read)
            {
                bDelete = false;
                bEdit = false;
                bNew = false;
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            string RoleName = _rolle == Rolle.Null ? Sprachtools.Translate("Keine Rolle") : _rolle.Name;
            string strPerm;
            try
            {
                // RoleByte can throw, for example for a role the user lacks, so a translated
                // fallback text is shown instead.
                strPerm = Roles.FormatEx(User.Current.RoleByte(_rolle));
            }
            catch
            {
                strPerm = Sprachtools.Translate("Unbekannte Rechte");
            }

            string strLic = "";
            // chunk counts the names still to come and picks the separator. Example with [A, B,
            // C]: after A, chunk 2 adds ", "; after B, chunk 1 adds " oder "; after C, chunk 0
            // adds nothing, giving "A, B oder C".
            int chunk = lizenzTypen.Length;
            for (int i = 0; i < lizenzTypen.Length; i++)
            {
                strLic += FeatureNames.GetFriendlyName(lizenzTypen[i]);
                chunk--;
                if (chunk > 1) strLic += Sprachtools.Translate(", ");
                else if (chunk > 0) strLic += Sprachtools.Translate(" oder ");
            }

            return Sprachtools.Translate("Lizenz") + ":   " + strLic + "\r" +
                   Sprachtools.Translate("Rolle") + ":     " + RoleName + "\r" +
                   Sprachtools.Translate("Rechte") + ": " + strPerm;
        }

        public static void RemoveAllInstances(Form OwnerForm, LizenzTyp[] LizenzTypen)
        {
            foreach (LizenzTyp item in LizenzTypen)
            {
                RemoveAllInstances(OwnerForm, item);
            }
        }

        /// <summary>
        /// Only tracked forms that implement IDatensatzPermSet and match OwnerForm are handled;
        /// dead references are pruned in the same pass.
        /// </summary>
        public static void RemoveAllInstances(Form OwnerForm, LizenzTyp LizTyp)
        {
            List<WeakReference> formTracker = null;
            if (dictLicenceTracker.TryGetValue(LizTyp, out formTracker))
            {
                // Sets are collected first and disposed after the scan, because Dispose removes
                // entries from this same list.
                Queue<DatensatzPermSet> disposeList = new Queue<DatensatzPermSet>();
                for (int i = formTracker.Count - 1; i >= 0; i--)
                {
                    WeakReference reference = formTracker[i];
                    if (!reference.IsAlive)
                        formTracker.RemoveAt(i);
                    else if (reference.Target == OwnerForm && reference.Target is IDatensatzPermSet)
                    {
                        DatensatzPermSet dps = (reference.Target as IDatensatzPermSet).PermSet;
                        if (dps != null)
                            disposeList.Enqueue(dps);
                    }
                }

                while (disposeList.Count > 0)
                {
                    disposeList.Dequeue().Dispose();
                }
            }
        }

        /// <summary>
        /// Returns how many license types were freed outright.
        /// </summary>
        public static int WipeOut(List<Form> MDIZOrderList)
        {
            int Taken = 0;
            IDatensatzPermSet ids;
            Queue<Form> DestroyList = new Queue<Form>();
            bool lockAdd;
            foreach (Form item in FenvitoBaseForm4.MainWindow.OwnedForms)
            {
                ids = item as IDatensatzPermSet;
                if (ids != null && ids.PermSet != null)
                    DestroyList.Enqueue(item);
            }

            foreach (var item in FenvitoBaseForm4.MainWindow.MdiChildren)
            {
                ids = item as IDatensatzPermSet;
                if (ids != null && ids.PermSet != null)
                    DestroyList.Enqueue(item);
            }

            // For each license type, forms in MDIZOrderList are kept and block freeing. The other
            // tracked forms that carry a permission set have it disposed.
            foreach (var key in dictLicenceTracker.Keys)
            {
                lockAdd = true;
                List<WeakReference> formTracker = dictLicenceTracker[key];
                Queue<DatensatzPermSet> disposeList = new Queue<DatensatzPermSet>();
                // refCounter starts at the count before pruning and drops for each kept or
                // disposed form. Dead references and forms without a set leave it above zero.
                int refCounter = formTracker.Count;
                for (int i = formTracker.Count - 1; i >= 0; i--)
                {
                    WeakReference reference = formTracker[i];
                    if (!reference.IsAlive)
                        formTracker.RemoveAt(i);
                    else if (reference.Target is Form)
                    {
                        Form rt = reference.Target as Form;
                        if (MDIZOrderList != null && MDIZOrderList.Contains(rt))
                        {
                            refCounter--;
                            lockAdd = false;
                            continue;
                        }

                        ids = rt as IDatensatzPermSet;
                        if (ids != null)
                        {
                            DatensatzPermSet dps = ids.PermSet;
                            if (dps != null)
                            {
                                refCounter--;
                                disposeList.Enqueue(dps);
                            }
                        }
                    }
                }

                while (disposeList.Count > 0)
                {
                    disposeList.Dequeue().Dispose();
                }

                // Frees the type only if no kept form holds it and something remains counted.
                // Example: three entries, one dead and two disposed, leave refCounter 1, so FreeEx
                // runs and Taken grows by one.
                if (lockAdd && refCounter > 0)
                {
                    CallaTia.Lizenzen.FreeEx(key);
                    Taken++;
                }
            }

            return Taken;
        }
    }
}
