using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Fenvito.Tests.Support
{
	/// <summary>
	/// Sets values of a key under HKCU for a test; Dispose puts back what stood there before (a
	/// value that was absent is removed, a key that was absent is deleted). A value given as null is
	/// only put back afterwards (for a value that the code under test writes).
	/// </summary>
	public sealed class Settings : IDisposable
	{
		readonly string key;
		readonly bool existed;
		readonly Dictionary<string, object> old = new Dictionary<string, object>();

		public Settings(string key, params (string Name, object Value)[] values)
		{
			this.key = key;
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
				existed = k != null;
			using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
				foreach (var v in values)
				{
					old[v.Name] = k.GetValue(v.Name);
					if (v.Value != null)
						k.SetValue(v.Name, v.Value);
				}
		}

		public void Dispose()
		{
			if (!existed)
			{
				Registry.CurrentUser.DeleteSubKeyTree(key, false);
				return;
			}
			using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
				foreach (var v in old)
					if (v.Value == null)
						k.DeleteValue(v.Key, false);
					else
						k.SetValue(v.Key, v.Value);
		}
	}
}
