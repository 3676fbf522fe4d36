/*
 * Finds table types by reflection in the assembly that holds MandantTable and caches them in two
 * static fields on the first GetTableNames call. GetTableType normalizes a name, checks it against
 * the cached name list and returns the matching type from dictTables. GetFieldNames lists the
 * public fields of a given type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DatabaseLibrary.Dal.Schema
{
    public class Support 
    {
        private static List<string> tableNames = null;
        private static WindowsControlLibrary.Misc.ZDictionary<string, Type> dictTables = new WindowsControlLibrary.Misc.ZDictionary<string, Type>();

        public static List<string> GetFieldNames(Type table) {
            List<string> tfields = new List<string>();
            // A null type or any reflection error is swallowed, so the caller gets the names
            // gathered so far, often an empty list.
            try {
                FieldInfo[] finfos = table.GetFields();
                foreach (FieldInfo finfo in finfos) {
                    tfields.Add(finfo.Name);
                }
            } catch {}

            return tfields;
        }

        public static IList<string> GetTableNames() {
            if (tableNames == null) {
                Type[] types = new Type[0];
                // Makes up to three load attempts with a 250 ms pause between them; i is raised
                // inside try, so a success reaches the break after one pass.
                for (int i = 0; i < 3; ) {
                    try {
                        i++;
                        types = typeof(Fenvito.Dal.Schema.MandantTable).Assembly.GetTypes();
                    } catch (ReflectionTypeLoadException rex) {
                        // On the third failure, the first non-null loader exception becomes the
                        // inner exception of an ApplicationException; without one, the original
                        // exception is rethrown.
                        if (i == 3) {
                            Exception[] exceptions = rex.LoaderExceptions;
                            if (exceptions != null && exceptions.Length > 0)
                                for (int z = 0; z < exceptions.Length; z++)
                                    if (exceptions[z] != null)
                                        throw new ApplicationException(rex.Message, exceptions[z]);
                            throw rex;
                        } else {
                            System.Threading.Thread.Sleep(250);
                            continue;
                        }
                    }

                    break;
                }
                
                tableNames = new List<string>();
                foreach (Type type in types) {
                    if (type.Namespace == "Fenvito.Dal.Schema") {
                        tableNames.Add(type.Name);
                        dictTables.Add(type.Name, type);
                    }
                }
            }
            // Callers get a read-only wrapper, so they cannot change the cached list.
            return tableNames.AsReadOnly();
        }
        
        public static Type GetTableType(string TableName) {
            // For example, "mandant" and "MANDANT" both become "MandantTable"; an empty name
            // throws from Substring.
            string tName = TableName.Substring(0, 1).ToUpper() + TableName.Substring(1).ToLower()+"Table";
            foreach (string sTab in GetTableNames()) {
                if (tName == sTab)                     
                    return dictTables[sTab];
            }
            
            return null;
        }
    }
}
