using System;
using System.IO;
using System.Runtime.CompilerServices;
using VALSANO.UniversalDB;

// The tests open windows and message boxes on one display and share the registry and files:
// they run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// The test data and the projects the tests build on it.
	/// </summary>
	internal static class TestData
	{
		/// <summary>
		/// A file of the repository, found upwards from the test assembly or this source file.
		/// </summary>
		internal static string RepoFile(string RelPath, [CallerFilePath] string Source = "")
		{
			foreach (string Start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(Source) })
				for (string Dir = Start; Dir != null; Dir = Path.GetDirectoryName(Dir))
					if (File.Exists(Path.Combine(Dir, RelPath)))
						return Path.Combine(Dir, RelPath);
			return RelPath;
		}

		internal static string Data(string Name)
		{
			return RepoFile("tests/data/" + Name);
		}

		/// <summary>
		/// data/Addresses.csv (";", headers, UTF-8 with BOM): 12 addresses with the duplicate pairs
		/// by ID 1/2, 3/4, 5/6 and 8/11; LastName is the cluster field, City has the CITY rule.
		/// </summary>
		internal static clsProject Addresses()
		{
			clsProject P = new clsProject();
			P.DBMS = UniversalDB.DBFTypes.DBFTypeText;
			P.ConnectionParams["Filename"] = Data("Addresses.csv");
			P.ConnectionParams["Delimiter"] = ";";
			P.ConnectionParams["TextMarker"] = "\"";
			P.ConnectionParams["DecimalMarker"] = ",";
			P.ConnectionParams["ConvertFromAscii"] = false;
			P.ConnectionParams["ColumnHeaders"] = true;
			P.CollFields.Add("LastName", true, true, 1, true, true, "LASTNAME", "", "");
			P.CollFields.Add("FirstName", false, true, 1, false, true, "FIRSTNAME", "", "");
			P.CollFields.Add("Street", false, true, 1, false, true, "STREETADDRESS", "", "");
			P.CollFields.Add("City", false, true, 1, false, true, "CITY", "", "");
			P.ID = "ID";
			return P;
		}

		/// <summary>
		/// An address book (a vCard file of the WAB stand-in) as a project, keyed by EntryID.
		/// </summary>
		internal static clsProject AddressBook(string FileName)
		{
			clsProject P = new clsProject();
			P.DBMS = UniversalDB.DBFTypes.DBFTypeWAB;
			P.ConnectionParams["Filename"] = FileName;
			P.ID = "EntryID";
			return P;
		}
	}
}
