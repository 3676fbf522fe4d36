/*
 * Reads, writes and deletes Windows registry values and keys below one of the predefined hives,
 * chosen through an enum. Each public method maps the enum to a root RegistryKey with
 * GetRegistryRootKey, then opens the backslash-separated subkey path beneath it. Writing walks the
 * path one segment at a time so that missing keys can be created. Reads fall back to a caller
 * default, while deletes and failed writes throw a plain Exception naming the hive and path.
 */
using System;
using Microsoft.Win32;

namespace Fenvito.RegistryHelper {
    public class RegUtils {

        public enum RegistryRootKeys {
            HKEY_CLASSES_ROOT,
            HKEY_CURRENT_CONFIG,
            HKEY_CURRENT_USER,
            HKEY_DYN_DATA,
            HKEY_LOCAL_MACHINE,
            HKEY_PERFORMANCE_DATA,
            HKEY_USERS
        }

        
        /// <summary>
        /// Any value outside the seven enum members falls through the switch and yields null.
        /// </summary>
        private static RegistryKey GetRegistryRootKey(RegistryRootKeys rootKey) {
            RegistryKey regRootKey = null;
            switch (rootKey) {
                case RegistryRootKeys.HKEY_CLASSES_ROOT:
                    regRootKey = Registry.ClassesRoot;
                    break;
                case RegistryRootKeys.HKEY_CURRENT_CONFIG:
                    regRootKey = Registry.CurrentConfig;
                    break;
                case RegistryRootKeys.HKEY_CURRENT_USER:
                    regRootKey = Registry.CurrentUser;
                    break;
                case RegistryRootKeys.HKEY_DYN_DATA:
                    regRootKey = Registry.DynData;
                    break;
                case RegistryRootKeys.HKEY_LOCAL_MACHINE:
                    regRootKey = Registry.LocalMachine;
                    break;
                case RegistryRootKeys.HKEY_PERFORMANCE_DATA:
                    regRootKey = Registry.PerformanceData;
                    break;
                case RegistryRootKeys.HKEY_USERS:
                    regRootKey = Registry.Users;
                    break;
            }
            return regRootKey;
        }

        
        public static object ReadValue(RegistryRootKeys rootKey, string keyPath, string valueName, object defaultValue) {
            // The key is opened read-only, and the path may span several nested levels in one
            // call.
            RegistryKey regKey = GetRegistryRootKey(rootKey).OpenSubKey(keyPath);
            object o=defaultValue; 
            if (regKey != null) {
                // GetValue also returns defaultValue when the value name is absent, so the default
                // covers both a missing key and a missing value.
                o = regKey.GetValue(valueName, defaultValue);
            }
            return o;
        }

        
        public static void WriteValue(RegistryRootKeys rootKey, string keyPath, string valueName, object value, bool createIfNotExist) {
            
            RegistryKey regRootKey = GetRegistryRootKey(rootKey);
            // For example, "Software\A\B" splits into three segments, each opened under the key
            // found for the previous one.
            string[] subKeys = keyPath.Split('\\');
            RegistryKey regKey = null;
            for (int i = 0; i < subKeys.Length; i++) {
                if (regRootKey != null) { 
                    // Each segment is opened writable so that SetValue on the final key is
                    // permitted.
                    regKey = regRootKey.OpenSubKey(subKeys[i],true);
                    if (regKey == null) {
                        if (createIfNotExist) {
                            regKey = regRootKey.CreateSubKey(subKeys[i]);
                        }
                    }
                    // If a segment is missing and creation is off, this becomes null, later
                    // iterations are skipped and the exception below is raised.
                    regRootKey = regKey;
                }
            }
            if (regRootKey != null) {
                regRootKey.SetValue(valueName, value);
            }
            else {
                throw new Exception("Schlüssel " + rootKey.ToString() + "\\" + keyPath + " nicht gefunden");
            }
        }


        public static void DeleteValue(RegistryRootKeys rootKey,string keyPath,string valueName) {
            RegistryKey regKey = GetRegistryRootKey(rootKey).OpenSubKey(keyPath, true);
            if (regKey != null) {
                // Passing false means an absent value is ignored; only a missing key throws.
                regKey.DeleteValue(valueName, false);
            }
            else {
                throw new Exception("Schlüssel " + rootKey.ToString() + "\\" + keyPath + " nicht gefunden");
            }
        }


        public static void DeleteKey(RegistryRootKeys rootKey,string keyPath) {
            // keyPath needs at least one backslash. For "Software\A\B", pos is 10, giving parent
            // "Software\A" and subkey "B". With no backslash, pos is -1 and Substring throws.
            int pos = keyPath.LastIndexOf("\\");
            string tmp = keyPath.Substring(0, pos);
            string subkey = keyPath.Substring(pos+1,keyPath.Length-pos-1);
            RegistryKey regKey = GetRegistryRootKey(rootKey).OpenSubKey(tmp, true);
            if (regKey != null) {
                // DeleteSubKey throws if the subkey has children of its own or does not exist.
                regKey.DeleteSubKey(subkey);
            }
            else {
                throw new Exception("Schlüssel " + rootKey.ToString() + "\\" + keyPath + " nicht gefunden");
            }
        }
    }
}
