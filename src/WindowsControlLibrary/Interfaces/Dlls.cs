/*
 * Enumerates the client module assemblies as EnumWrapper members whose label is the assembly file
 * name. ObjectSupport.ObjectLoader and InvokeStaticMethod pass that label to LoadClass, which
 * loads the assembly by the name without its extension.
 */
namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Verfügbare Dlls eines FenviTo-Clients (Groß-Kleinschreibung ist dabei egal).
    /// </summary>
    public class Dlls : WindowsControlLibrary.Base.EnumWrapper
    {
        private Dlls(int id, string bez) : base(id, bez) { }

        /// <summary>
        /// Gibt den Aufzählungstyp anhand des ganzzahligen Wertes (der ja in der DB gespeichert wird!) zurück.
        /// </summary>
        public static Dlls GetByID(int val) { return (Dlls)Dlls.GetByID(typeof(Dlls), val); }

        /// <summary>
        /// The file names double as load targets, so changing a label here changes which assembly
        /// ObjectSupport loads. Labels need not match member names: QMS loads "QMModul.dll" and
        /// TerminalPPS loads "Terminal.dll". Values 0 to 15 are each used once.
        /// </summary>
        public static readonly Dlls WaWi                = new Dlls(0, "WaWi.dll");
        public static readonly Dlls PPS                 = new Dlls(1, "PPS.dll");
        public static readonly Dlls PimModul            = new Dlls(2, "PIMModul.dll");
        public static readonly Dlls PersonalModul       = new Dlls(3, "PersonalModul.dll");
        public static readonly Dlls FormularModul       = new Dlls(4, "FormularModul.dll");
        public static readonly Dlls CustomizingModul    = new Dlls(5, "CustomizingModul.dll");
        public static readonly Dlls ProjektModul        = new Dlls(6, "ProjektModul.dll");
        public static readonly Dlls BcdScanner          = new Dlls(7, "BcdScanner.dll");
        public static readonly Dlls TextModul           = new Dlls(8, "TextModul.dll");
        public static readonly Dlls AnlagenBuchhaltung  = new Dlls(9, "AnlagenBuchhaltung.dll");
        public static readonly Dlls AsciiImport         = new Dlls(10, "AsciiImport.dll");
        public static readonly Dlls QMS                 = new Dlls(11, "QMModul.dll");
        public static readonly Dlls EDI                 = new Dlls(12, "EDIFACT.dll");
        public static readonly Dlls Logistik			= new Dlls(13, "Logistik.dll");
        public static readonly Dlls BelegVerbuchen      = new Dlls(14, "BelegVerbuchen.dll");
        public static readonly Dlls TerminalPPS		    = new Dlls(15, "Terminal.dll");
    }
}
