// Stand-in for the Yaulw utility library (Yaulw.dll): reading the program's settings from the
// registry. Under Mono, Microsoft.Win32.Registry keeps HKEY_CURRENT_USER in files.
using System;

namespace Yaulw.Registry
{
	/// <summary>
	/// Values under HKEY_CURRENT_USER\Software\&lt;key&gt;.
	/// </summary>
	public static class RegKey
	{
		/// <summary>
		/// Reads HKCU\Software\&lt;Key&gt;, value &lt;Value&gt;, as a T. A bool may be stored as a number
		/// (0 is false) or as text ("True"/"False", "1"/"0"). Gives Default when the key or the
		/// value is missing or does not read as a T.
		/// </summary>
		public static T GetKey<T>(string Key, string Value, T Default)
		{
			using (Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + Key))
			{
				if (regKey == null)
					return Default;

				object o = regKey.GetValue(Value);
				if (o == null)
					return Default;

				try
				{
					if (typeof(T) == typeof(bool))
					{
						string s = o.ToString().Trim();
						int n;
						if (int.TryParse(s, out n))
							return (T)(object)(n != 0);
						return (T)(object)bool.Parse(s);
					}
					return (T)Convert.ChangeType(o, typeof(T));
				}
				catch (FormatException)
				{
					return Default;
				}
				catch (InvalidCastException)
				{
					return Default;
				}
				catch (OverflowException)
				{
					return Default;
				}
			}
		}
	}
}
