/*
 * Converts database values to plain types with a fallback, slices and searches strings, and shapes
 * file paths; ParseBool builds on GetSafeBool, which builds on GetSafeDouble, and ShortenFileName
 * builds on GetFilename and StrRight.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace KS.Common
{
	/// <summary>
	/// String helpers in the VB style the programs use: positions are 1-based, nothing throws on
	/// null, DBNull or short input.
	/// </summary>
	public static class Strings
	{
		public static string ApplicationPath(bool withBackslash)
		{
			return BackSlash(Path.GetDirectoryName(Application.ExecutablePath), withBackslash);
		}

		/// <summary>
		/// true adds a missing trailing backslash, false removes one.
		/// </summary>
		public static string BackSlash(string path, bool add)
		{
			path = path ?? "";
			if (add)
				return path.EndsWith("\\") ? path : path + "\\";
			return path.EndsWith("\\") ? path.Substring(0, path.Length - 1) : path;
		}

		public static object ConvertNull(string s)
		{
			if (string.IsNullOrEmpty(s))
				return DBNull.Value;
			return s;
		}

		/// <summary>
		/// Text between start and the next end after it (or the end of s); "" without start.
		/// </summary>
		public static string FindBlock(string s, string start, string end)
		{
			s = s ?? "";
			// The start marker is matched ignoring case, but the end marker must match exactly and
			// is searched only after the start; e.g. s "A<b>x</b>", start "<B>", end "</b>" gives
			// "x".
			int i = s.IndexOf(start, StringComparison.OrdinalIgnoreCase);
			if (i < 0)
				return "";
			i += start.Length;
			int j = s.IndexOf(end, i, StringComparison.Ordinal);
			return j < 0 ? s.Substring(i) : s.Substring(i, j - i);
		}

		public static string GetExtension(string filename, bool withDot)
		{
			string ext = Path.GetExtension(filename ?? "");
			return withDot ? ext : ext.TrimStart('.');
		}

		public static string GetFilename(string path)
		{
			path = path ?? "";
			// Both backslash and slash count as separators; without either, LastIndexOfAny gives
			// -1 and the +1 returns the whole string.
			return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
		}

		public static bool GetSafeBool(object v)
		{
			if (v == null || v == DBNull.Value)
				return false;
			// Tries a real bool first, then "true"/"false" text in any case, then any number,
			// where nonzero is true; text such as "yes" fails in GetSafeDouble and gives false.
			if (v is bool)
				return (bool)v;
			bool b;
			if (bool.TryParse(v.ToString(), out b))
				return b;
			return GetSafeDouble(v, 0) != 0;
		}

		public static double GetSafeDouble(object v, double def)
		{
			if (v == null || v == DBNull.Value)
				return def;
			try
			{
				return Convert.ToDouble(v);
			}
			catch
			{
				return def;
			}
		}

		public static int GetSafeInteger(object v, int def)
		{
			if (v == null || v == DBNull.Value)
				return def;
			try
			{
				// A double is rounded to even by Convert.ToInt32 (2.5 gives 2), while the text
				// "2.5" or an overflowing value throws and gives def.
				return Convert.ToInt32(v);
			}
			catch
			{
				return def;
			}
		}

		public static string GetSafeString(object v)
		{
			if (v == null || v == DBNull.Value)
				return "";
			return v.ToString();
		}

		public static int InStr(string s, string find)
		{
			if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find))
				return 0;
			// The -1 of a miss becomes 0, so a match at the first character gives 1.
			return s.IndexOf(find, StringComparison.Ordinal) + 1;
		}

		public static bool IsDate(string s)
		{
			DateTime d;
			return DateTime.TryParse(s, out d);
		}

		public static bool IsNumeric(string s)
		{
			double d;
			return double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
		}

		public static string LeadingZero(string s, int length)
		{
			// PadLeft never cuts, so ("123", 2) stays "123".
			return (s ?? "").PadLeft(length, '0');
		}

		public static bool ParseBool(string s)
		{
			return GetSafeBool(s);
		}

		public static string QuotedString(string s)
		{
			return "\"" + s + "\"";
		}

		public static string ReplaceNoCase(string s, string find, string repl)
		{
			if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find))
				return s ?? "";
			int i = 0;
			// The search resumes after the inserted text, so a repl that contains find is not
			// replaced again; e.g. ("aA", "a", "ab") gives "abab".
			while ((i = s.IndexOf(find, i, StringComparison.OrdinalIgnoreCase)) >= 0)
			{
				s = s.Substring(0, i) + repl + s.Substring(i + find.Length);
				i += (repl ?? "").Length;
			}
			return s;
		}

		/// <summary>
		/// Keeps the start and the file name, with "..." between, when the path is longer than maxLen.
		/// </summary>
		public static string ShortenFileName(string path, int maxLen)
		{
			path = path ?? "";
			if (path.Length <= maxLen)
				return path;
			string name = GetFilename(path);
			// The 4 leaves room for "...\"; e.g. maxLen 20 and name "report.txt" keep 6 leading
			// characters, 20 in all, while keep below 3 shows only the tail after "...".
			int keep = maxLen - name.Length - 4;
			if (keep < 3)
				return "..." + StrRight(path, maxLen - 3);
			return path.Substring(0, keep) + "...\\" + name;
		}

		public static string[] Split(string s, string delimiter)
		{
			return (s ?? "").Split(new string[] { delimiter }, StringSplitOptions.None);
		}

		public static string StrLeft(string s, int n)
		{
			s = s ?? "";
			return n >= s.Length ? s : s.Substring(0, Math.Max(n, 0));
		}

		public static string StrMid(string s, int start)
		{
			s = s ?? "";
			if (start < 1)
				start = 1;
			// A start below 1 counts as 1, and a start past the end gives ""; e.g. ("Hello", 2)
			// gives "ello".
			return start > s.Length ? "" : s.Substring(start - 1);
		}

		public static string StrRight(string s, int n)
		{
			s = s ?? "";
			return n >= s.Length ? s : s.Substring(s.Length - Math.Max(n, 0));
		}
	}
}
