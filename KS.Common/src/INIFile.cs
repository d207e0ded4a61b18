using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace KS.Common
{
	/// <summary>
	/// Reads and writes [section] key=value files like the Windows private-profile functions:
	/// a missing file, section or key gives the default; a write creates what is missing.
	/// The lines are read once per Filename; every write saves the file.
	/// </summary>
	public class INIFile
	{
		private string pFilename;
		private List<string> pLines;

		public string Filename
		{
			get { return pFilename; }
			set
			{
				pFilename = value;
				pLines = null;
			}
		}

		private List<string> Lines
		{
			get
			{
				if (pLines == null)
					pLines = HelperFunctions.FileExists(pFilename) ? new List<string>(File.ReadAllLines(pFilename, Encoding.UTF8)) : new List<string>();
				return pLines;
			}
		}

		/// <summary>
		/// The line of key in a [section] (-1 when there is none); end is the line after the first
		/// [section] (-1 when the section is missing).
		/// </summary>
		private int FindKey(string section, string key, out int end)
		{
			List<string> lines = Lines;
			bool inSection = false;
			end = -1;
			for (int n = 0; n < lines.Count; n++)
			{
				string t = lines[n].Trim();
				if (t.StartsWith("["))
				{
					if (inSection && end < 0)
						end = n;
					inSection = string.Equals(t.Trim('[', ']'), section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && t.Contains("=") && string.Equals(t.Substring(0, t.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return n;
			}
			if (inSection && end < 0)
				end = lines.Count;
			return -1;
		}

		public string INIRead(string section, string key, string def)
		{
			int end;
			int n = FindKey(section, key, out end);
			if (n < 0)
				return def;
			string t = Lines[n].Trim();
			return t.Substring(t.IndexOf('=') + 1).Trim();
		}

		public void INIWrite(string section, string key, string value)
		{
			int end;
			int n = FindKey(section, key, out end);
			if (n >= 0)
				Lines[n] = key + "=" + value;
			else
			{
				if (end < 0)
				{
					Lines.Add("[" + section + "]");
					end = Lines.Count;
				}
				Lines.Insert(end, key + "=" + value);
			}
			File.WriteAllLines(pFilename, Lines, Encoding.UTF8);
		}
	}
}
