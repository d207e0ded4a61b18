using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace KS.Common
{
	/// <summary>
	/// Reads and writes [section] key=value files like the Windows private-profile functions:
	/// a missing file, section or key gives the default; a write creates what is missing.
	/// </summary>
	public class INIFile
	{
		public string Filename { get; set; }

		public string INIRead(string section, string key, string def)
		{
			if (!HelperFunctions.FileExists(Filename))
				return def;
			bool inSection = false;
			foreach (string line in File.ReadAllLines(Filename, Encoding.UTF8))
			{
				string t = line.Trim();
				if (t.StartsWith("["))
					inSection = string.Equals(t.Trim('[', ']'), section, StringComparison.OrdinalIgnoreCase);
				else if (inSection && t.Contains("="))
				{
					int i = t.IndexOf('=');
					if (string.Equals(t.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
						return t.Substring(i + 1).Trim();
				}
			}
			return def;
		}

		public void INIWrite(string section, string key, string value)
		{
			List<string> lines = HelperFunctions.FileExists(Filename) ? new List<string>(File.ReadAllLines(Filename, Encoding.UTF8)) : new List<string>();
			int sectionLine = -1;
			int insertAt = lines.Count;
			for (int n = 0; n < lines.Count; n++)
			{
				string t = lines[n].Trim();
				if (t.StartsWith("["))
				{
					if (sectionLine >= 0)
					{
						insertAt = n;
						break;
					}
					if (string.Equals(t.Trim('[', ']'), section, StringComparison.OrdinalIgnoreCase))
						sectionLine = n;
				}
				else if (sectionLine >= 0 && t.Contains("=") && string.Equals(t.Substring(0, t.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					lines[n] = key + "=" + value;
					File.WriteAllLines(Filename, lines.ToArray(), Encoding.UTF8);
					return;
				}
			}
			if (sectionLine < 0)
			{
				lines.Add("[" + section + "]");
				insertAt = lines.Count;
			}
			lines.Insert(insertAt, key + "=" + value);
			File.WriteAllLines(Filename, lines.ToArray(), Encoding.UTF8);
		}
	}
}
