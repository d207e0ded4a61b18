using Microsoft.Win32;

namespace KS.Common
{
	/// <summary>
	/// One value under HKEY_CURRENT_USER\sectionKey. Reading value falls back to defaultValue;
	/// setting value writes it at once and creates the key.
	/// </summary>
	public class KSRegistry
	{
		public string sectionKey { get; set; }
		public string valueKey { get; set; }
		public object defaultValue { get; set; }

		public object value
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sectionKey))
				{
					object v = key == null ? null : key.GetValue(valueKey);
					return v ?? defaultValue;
				}
			}
			set
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sectionKey))
				{
					key.SetValue(valueKey, value ?? "");
				}
			}
		}
	}
}
