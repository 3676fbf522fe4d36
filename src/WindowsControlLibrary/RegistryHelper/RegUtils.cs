/*
 * Wraps Microsoft.Win32.Registry for reading, writing and deleting values and keys below a root
 * hive chosen through the RegistryRootKeys enum. Each public method first maps the enum to a root
 * key with GetRegistryRootKey. The write and delete methods throw a translated key-not-found
 * exception when the target key cannot be opened.
 */
using Microsoft.Win32;
using System;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.RegistryHelper
{
	/// <summary>
	/// Die einfache Klasse um das schreiben und lesen der Registry zu erleichtern
	/// </summary>
	public class RegUtils
	{
		public enum RegistryRootKeys { HKEY_CLASSES_ROOT, HKEY_CURRENT_CONFIG, HKEY_CURRENT_USER, HKEY_DYN_DATA, HKEY_LOCAL_MACHINE, HKEY_PERFORMANCE_DATA, HKEY_USERS };

		/// <summary>
		/// HKEY_DYN_DATA has no case, so for it this returns null.
		/// </summary>
		static private RegistryKey GetRegistryRootKey(RegistryRootKeys rootKey)
		{
			RegistryKey regRootKey = null;

			switch (rootKey)
			{
				case RegistryRootKeys.HKEY_CLASSES_ROOT:
					regRootKey = Registry.ClassesRoot;
					break;

				case RegistryRootKeys.HKEY_CURRENT_CONFIG:
					regRootKey = Registry.CurrentConfig;
					break;

				case RegistryRootKeys.HKEY_CURRENT_USER:
					regRootKey = Registry.CurrentUser;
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

		/// <summary>
		/// Opens the key read-only; when either the key or the value is missing, defaultValue is
		/// returned.
		/// </summary>
		static public object ReadValue(RegistryRootKeys rootKey, string keyPath, string valueName, object defaultValue)
		{
			RegistryKey regK = GetRegistryRootKey(rootKey).OpenSubKey(keyPath);
			object ret = defaultValue;

			if (regK != null)
			{
				ret = regK.GetValue(valueName, defaultValue);
			}

			return ret;
		}

		static public void WriteValue(RegistryRootKeys rootKey, string keyPath, string valueName, object value, bool createIfNotExist)
		{
			RegistryKey regK = GetRegistryRootKey(rootKey);
			string[] keyArray = keyPath.Split('\\');
			RegistryKey regSubK = null;

			// Walks the path one segment at a time, opening each segment writable and creating it
			// when absent if createIfNotExist is set. Example: Software\A\B opens Software, then
			// A, then B. Once a segment is missing without creation, regK stays null for the
			// remaining segments and the method throws.
			for (int i = 0; i < keyArray.Length; i++)
			{
				if (regK != null)
				{
					regSubK = regK.OpenSubKey(keyArray[i], true);
					if ((regSubK == null) & (createIfNotExist))
					{
						regSubK = regK.CreateSubKey(keyArray[i]);
					}
					regK = regSubK;
				}
			}

			if (regK != null)
			{
				regK.SetValue(valueName, value);
			}
			else
				throw new Exception(Sprachtools.Translate("Schlüssel {0}\\{1} nicht gefunden", rootKey.ToString(), keyPath));
		}

		static public void DeleteValue(RegistryRootKeys rootKey, string keyPath, string valueName)
		{
			RegistryKey regK = GetRegistryRootKey(rootKey).OpenSubKey(keyPath, true);

			if (regK != null)
			{
				// The false argument means a missing value raises no error.
				regK.DeleteValue(valueName, false);
			}
			else
				throw new Exception(Sprachtools.Translate("Schlüssel {0}\\{1} nicht gefunden", rootKey.ToString(), keyPath));
		}

		static public void DeleteKey(RegistryRootKeys rootKey, string keyPath)
		{
			// Splits at the last backslash: Software\A\B gives parent Software\A and key B; a path
			// without a backslash gives idx -1, and Substring throws.
			int idx = keyPath.LastIndexOf(@"\");
			string path = keyPath.Substring(0, idx);
			string key = keyPath.Substring(idx + 1, keyPath.Length - idx - 1);
			RegistryKey regK = GetRegistryRootKey(rootKey).OpenSubKey(path, true);

			if (regK != null)
			{
				// DeleteSubKey fails on a key that still has subkeys.
				regK.DeleteSubKey(key);
			}
			else
				throw new Exception(Sprachtools.Translate("Schlüssel {0}\\{1} nicht gefunden", rootKey.ToString(), keyPath));
		}
	}
}
