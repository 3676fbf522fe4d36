/*
 * Creates objects and types from other assemblies by reflection, and swaps controls inside a
 * parent. Module classes are found by loading the assembly named by a Dlls member and looking up
 * the class by name; they are then instantiated with Activator or called as a static method.
 * Plugins are loaded from a path, by default the Plugins folder next to the executable, after
 * checking an AppDomain entry that marks uncertified assemblies.
 */
namespace WindowsControlLibrary.Interfaces
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;

	using System.Collections;

	using WindowsControlLibrary.Base;
	using WindowsControlLibrary.Interfaces;
    using System.Security.Policy;
    using System.Threading;
    using System.Diagnostics;

    /// <summary>
    /// Dient der Behandlung von dynamischen Objekten & Ressourcen
    /// </summary>
    public class ObjectSupport
    {
        /// <summary>
        /// Lädt ein Objekt anhand der Dll-Definition
        /// </summary>
        public static object ObjectLoader(Dlls dll, string className)
        {
            // The null reaches the params overload as a null args array, so
            // Activator.CreateInstance uses the parameterless constructor.
            return ObjectLoader(dll, className, null);
        }

        /// <summary>
        /// Lädt ein Objektvon einer DLL
        /// </summary>
        public static object ObjectLoader(Dlls dll, string className, params object[] args)
        {
            try
            {
                // Stays null when LoadClass finds no such class, so an unknown className gives
                // null rather than an exception.
                object obj = null;

                System.Type type = LoadClass(dll.Bezeichnung, className);

                if (type != null)
                {
                    obj = Activator.CreateInstance(type, args);
                }
                return obj;
            }
            catch (TargetInvocationException e)
            {
                // Callers see the exception thrown by the constructor itself instead of the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Lädt eine Klasse von einer DLL
        /// </summary>
        public static System.Type LoadClass(string DllName, string className)
        {
            Assembly assembly = null;

            try
            {
                // Loads by assembly name, so "PPS.dll" is loaded as "PPS".
                assembly = Assembly.Load(Path.GetFileNameWithoutExtension(DllName));
            }
            catch (PolicyException)
            {
                // After a PolicyException it waits half a second and retries once with the full
                // name including the extension. A second failure propagates.
                Thread.Sleep(500);
                assembly = Assembly.Load(DllName);
            }

            if (assembly == null)
            {
                throw new ArgumentException("Die Assembly '" + DllName + "' konnte nicht geladen werden.");
            }

            return assembly.GetType(className);
        }

        /// <summary>
        /// Wrapper für LoadDLLFromPath. Funktioniert nur im Non-Shell-Client, Dlls müssen eventuell selbst entfernt werden.
        /// Sollte für den Host ausreichend sein, da die Assemblies bei Hostbeendigung automatisch vom AppDomain-Mechanismus entfernt
        /// werden.
        /// </summary>
        public static object LoadDLLFromPathWithoutAppDomain(string dllName, string klasse)
        {
            return LoadDLLFromPathWithoutAppDomain(dllName, klasse, null);
        }

        public static Assembly LoadPluginAssembly(string dllName)
        {
            string fullDllPath;
            // A rooted path is used as given. A bare name is looked up in the Plugins subfolder of
            // Application.StartupPath.
            if (Path.IsPathRooted(dllName))
            {
                fullDllPath = dllName;
            }
            else
            {
                fullDllPath = Application.StartupPath + @"\Plugins\" + dllName;
            }

            Assembly dll = null;

            try
            {
                // The reflection-only load supplies the full name without running the assembly's
                // code, so the uncertified marker can be checked before the real load.
                var assembly = Assembly.ReflectionOnlyLoadFrom(fullDllPath);
                if (AppDomain.CurrentDomain.GetData(assembly.FullName) != null)
                { // Wenn die Assembly als nicht zertifiziert bekannt ist
                    AppDomain.CurrentDomain.SetData(assembly.FullName, null); // Datum löschen und als nicht geladen kennzeichnen
                    MessageBox.Show(FenvitoBaseForm4.MainWindow, ("Die Assembly: " + assembly.FullName + "\rhat eine nicht zertifizierte Signatur und kann somit nicht geladen werden."),
                        "Falsche Signatur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null; // Das Assembly kann nicht geladen werden wenn sie als nict zertifiziert bekannt ist.
                }
                dll = Assembly.LoadFile(fullDllPath);
            }
            catch (Exception ae)
            {
                // Any failure, including a missing file, is shown in a message box and swallowed,
                // so the method returns null.
                MessageBox.Show(FenvitoBaseForm4.MainWindow, ("Die Assembly: " + dllName + "\rhat beim Laden einen Fehler verursacht:\r\r" +
                    ae.Message), "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dll;
        }


        public static object LoadDLLFromPathWithoutAppDomain(string dllName, string klasse, object obj)
        {
            try
            {
                // A null assembly from LoadPluginAssembly, or a null type for an unknown class,
                // makes this line or CreateInstance throw. The catch below turns that into the
                // generic load error.
                Type type = LoadPluginAssembly(dllName).GetType(klasse);

                object instanz;
                if (obj != null)
                {
                    // An ArrayList supplies its first two elements as two constructor arguments,
                    // e.g. {a, b} calls a two-argument constructor. An ArrayList with fewer
                    // entries throws into the catch. Any other object is passed as the single
                    // argument.
                    object[] param = (obj is ArrayList) ? new object[] { ((ArrayList)obj)[0], ((ArrayList)obj)[1] } : new object[] { obj };
                    instanz = Activator.CreateInstance(type, param);
                }
                else
                {
                    instanz = Activator.CreateInstance(type);
                }
                return instanz;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, nameof(ObjectSupport));

                string message = "Das Element konnte nicht geladen werden.\r\n\r\nMögliche Ursachen:" +
                    "\r\n- Das Element am angegebenen Pfad enthält eine unbekannte Klasse oder einen unbekannten Namespace." +
                    "\r\n- Eine nicht abgefangene Ausnahme im Steuerelement, z.B. durch einen Cast auf ein falsches Interface.";
                message += "\r\n- Das Formular oder das Datenobjekt implementieren nicht die benötigten Schnittstellen\r\n  (Fenvito.Interfaces.IBase/I<CurrentObject>).";

                // A missing matching constructor stays a MissingMethodException so callers can
                // still catch it by type. Every other failure becomes a plain Exception, and both
                // keep e as the inner exception.
                if (e is MissingMethodException)
                {
                    throw new MissingMethodException(message, e);
                }
                else
                {
                    throw new Exception(message, e);
                }
            }
        }

        /// <summary>
        /// Ruft eine statische Methode einer Klasse aus einer Assembly auf.
        /// </summary>
        public static Object InvokeStaticMethod(Dlls dll, string className, string methodName, object[] args)
        {
            System.Type type = LoadClass(dll.Bezeichnung, className);
            try
            {
                // Only public static methods match, and args must fit an overload. An exception
                // from the method itself is rethrown unwrapped below.
                return type.InvokeMember(methodName,
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,
                    null, null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        #region Control-Tauschfunktionen
#pragma warning disable IDE0060
        /// <summary>
        /// Platziert ein neues Control an der alten Stelle eines anderen
        /// </summary>
        public static void SwapControls(System.Windows.Forms.Control oldCtrl, System.Windows.Forms.Control newCtrl)
        {
            // oldCtrl must already have a parent, and newCtrl takes over its slot in that parent's
            // Controls collection.
            System.Windows.Forms.Control parentCtrl = oldCtrl.Parent;

            parentCtrl.SuspendLayout();
            // Read before the removal, while oldCtrl is still a child; -1 means oldCtrl was not
            // found in the collection.
            int zIndex = parentCtrl.Controls.GetChildIndex(oldCtrl, false);

            // Remove does not dispose oldCtrl, so the caller still owns it and its bounds can be
            // read below.
            parentCtrl.Controls.Remove(oldCtrl);
            parentCtrl.Controls.Add(newCtrl);

            // Position & Größe einstellen
            newCtrl.Location = oldCtrl.Location;
            newCtrl.Dock = oldCtrl.Dock;
            newCtrl.Anchor = oldCtrl.Anchor;
            newCtrl.Size = oldCtrl.Size;

            // Old-ZIndex von oldCtrl neu setzen
            if (zIndex != -1)
            {
                // Add appends newCtrl at the end. Moving it to the old index restores overlap and
                // docking order, which in Windows Forms follow the child index.
                parentCtrl.Controls.SetChildIndex(newCtrl, zIndex);
            }
            parentCtrl.ResumeLayout();
        }
#pragma warning restore IDE0060
        #endregion

    }
}
