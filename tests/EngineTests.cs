/*
 * Tests the matching engine: the similarity score, phonetic codes, normalization rule sets, and
 * the dupe search, fuzzy match, merge, delete and exact match calls over a small address table.
 * Engine builds a configured engine from Field options and one rule set the way the main form
 * does. It maps main columns to import columns through pairs of names. Groups and IDs turn result
 * tables into sorted strings, so a whole result is checked with one comparison. Each test builds
 * its own tables and engines, so no state passes between tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using VALSANO.FuzzyDupesNet;
using VALSANO.FuzzyDupesNet.SoundEx;
using Xunit;

namespace FuzzyDupes.Tests
{
    public class EngineTests
    {
        // Options of one field as the project wizard stores them (weight already mapped as
        // frmMain.MapWeight does).
        private class Field
        {
            public string Name;
            /// <summary>
            /// Cluster and DSearch go straight to SetColumnOption. CompareNull and Standard default
            /// to true, so a field compares empty values and uses standard normalization unless a
            /// test turns them off.
            /// </summary>
            public bool Cluster, DSearch, CompareNull = true, Standard = true;
            public double Weight = 0.5;
            public string Rule1 = "DEFAULT";
        }

        // Rows 0-2 are one person (accents, a typo, the abbreviation the STREET rule makes),
        // rows 3-4 another (typo); 5, 6 and 7 are different people (6 and 7 sound alike).
        private static DataTable Addresses()
        {
            var T = new DataTable("Addresses");
            T.Columns.Add("ID", typeof(int));
            T.Columns.Add("LastName", typeof(string));
            T.Columns.Add("FirstName", typeof(string));
            T.Columns.Add("Street", typeof(string));
            T.Columns.Add("City", typeof(string));
            T.PrimaryKey = new[] { T.Columns["ID"] };
            // Rows are added out of ID order (3,1,2 and then 5,4) so that tests sorting by ID can
            // tell ID order from table order.
            T.Rows.Add(3, "Müller", "Hans", "Hauptstraße 5", "München");
            T.Rows.Add(1, "Mueller", "Hans", "Hauptstr. 5", "Muenchen");
            T.Rows.Add(2, "Muller", "Hans", "Hauptstrasse 5", "Munchen");
            T.Rows.Add(5, "Schmidt", "Peter", "Bahnhofstraße 12", "Berlin");
            T.Rows.Add(4, "Schmitt", "Peter", "Bahnhofstr 12", "Berlin");
            T.Rows.Add(6, "Schneider", "Anna", "Gartenweg 3", "Hamburg");
            T.Rows.Add(7, "Meier", "Klaus", "Ringstraße 7", "Köln");
            T.Rows.Add(8, "Mayer", "Karl", "Ringstraße 9", "Köln");
            // After AcceptChanges the input rows are Unchanged. Rows in the Added state in a
            // result therefore belong to a new table, not to the input.
            T.AcceptChanges();
            return T;
        }

        private static Field[] AddressFields()
        {
            // ID has no Field here, so Engine gives it weight 0 and makes it neither a cluster nor
            // a search field. FirstName is not a cluster field and ignores empty values; City
            // weighs half the default.
            return new[]
            {
                new Field { Name = "LastName", Cluster = true, DSearch = true },
                new Field { Name = "FirstName", DSearch = true, CompareNull = false },
                new Field { Name = "Street", Cluster = true, DSearch = true, Rule1 = "STREET" },
                new Field { Name = "City", Cluster = true, DSearch = true, Weight = 0.25 },
            };
        }

        private static NormalizationRules Rules()
        {
            var NR = new NormalizationRules();
            NR.CreateDataset();
            // The fourth value names the parent set: STREET inherits DEFAULT. The last flag is
            // what GetRequiresStandard returns.
            NR.DS.Tables["Formats"].Rows.Add("DEFAULT", "Default", "", "", "", "", true);
            NR.DS.Tables["Formats"].Rows.Add("STREET", "Street", "", "DEFAULT", "", "", true);
            // Combined with standard normalization, Hauptstraße, Hauptstrasse and Hauptstr. all
            // end up as HAUPTSTR 5.
            NR.DS.Tables["Rules"].Rows.Add("R1", "STREET", "STRASSE", "STR");
            return NR;
        }

        // As frmMain.GetInitializedFuzzyDupesObject: every main column gets SetColumnOption (id2 =
        // ordinal of the mapped import column or -1), a column with options SetNormalizeOption.
        private static VALSANO.FuzzyDupesNet.FuzzyDupes Engine(DataTable main, Field[] fields, DataTable import = null, params string[] mapping)
        {
            var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();
            FD.License("Weltadex-Software", "XXXX-XXXX-XXXX-XXXX");
            var NR = Rules();
            foreach (DataColumn C in main.Columns)
            {
                int id2 = -1;
                // mapping is a flat list of pairs (main name, import name). With Suppression, the
                // pair LastName/Name gives id2 = 1. Without an import table the loop is skipped
                // and id2 stays -1; if a name occurs twice, the last pair wins.
                for (int i = 0; import != null && i < mapping.Length; i += 2)
                {
                    if (mapping[i] == C.ColumnName)
                        id2 = import.Columns[mapping[i + 1]].Ordinal;
                }
                var FO = fields.FirstOrDefault(f => f.Name == C.ColumnName);
                if (FO == null)
                {
                    // A column without options gets weight 0 and no cluster, search or null
                    // comparison, and no SetNormalizeOption call.
                    FD.SetColumnOption(C.Ordinal, false, false, 0, false, C.ColumnName, id2);
                }
                else
                {
                    FD.SetColumnOption(C.Ordinal, FO.Cluster, FO.DSearch, FO.Weight, FO.CompareNull, FO.Name, id2);
                    // Only the field's own rule set is used; the two further set names are left
                    // empty.
                    FD.SetNormalizeOption(C.Ordinal, FO.Standard, NR.GetNormalizeList(FO.Rule1, "", ""));
                }
            }
            return FD;
        }

        // The groups of a DupeSearch result as sorted ID lists, e.g. "1,2,3|4,5".
        private static string Groups(DataTable T)
        {
            // Groups by the key and drops single rows. IDs are sorted numerically within a group
            // and the groups textually, e.g. "1,2,3|4,5".
            return string.Join("|", T.Rows.Cast<DataRow>()
                .GroupBy(R => (string)R["FuzzyDupesID"])
                .Where(g => g.Count() > 1)
                .Select(g => string.Join(",", g.Select(R => (int)R["ID"]).OrderBy(i => i)))
                .OrderBy(s => s));
        }

        private static string IDs(DataTable T)
        {
            // A null ID sorts last (as int.MaxValue) and prints as "null", e.g. "1,3,null".
            return string.Join(",", T.Rows.Cast<DataRow>().OrderBy(R => R["ID"] == DBNull.Value ? int.MaxValue : (int)R["ID"]).Select(R => R["ID"] == DBNull.Value ? "null" : R["ID"].ToString()));
        }

        [Fact]
        public void Simil_ScoresCommonSubstrings()
        {
            var S = new clsSimil();
            // The third argument of Assert.Equal is the number of decimal places compared. Two
            // empty strings score 100, and an empty string against a non-empty one scores 0.
            Assert.Equal(75, S.simil_mean("abcd", "abxd"), 6);
            Assert.Equal(92.31, S.simil_mean("MUELLER", "MULLER"), 2);
            Assert.Equal(100, S.simil_mean("", ""));
            Assert.Equal(0, S.simil_mean("", "x"));
            // "xyz" stands on both sides of ABCD in the first string and once in the second: it
            // counts once (on the left, crossed), so the score stays below 100.
            Assert.Equal(69.44, S.g_simil("xyzABCDqxyz", "ABCDxyz"), 2);
        }

        [Fact]
        public void SoundEx_CodesThroughISoundEx()
        {
            ISoundEx SX = new MiracodeSoundEx();
            Assert.Equal("R163", SX.GenerateSoundEx("Robert", 4, true));
            // Robert and rupert share one code, so letter case does not count.
            Assert.Equal("R163", SX.GenerateSoundEx("rupert", 4, true));
            Assert.Equal("A261", SX.GenerateSoundEx("Ashcraft", 4, true));
            Assert.Equal("T522", SX.GenerateSoundEx("Tymczak", 4, true));
            // The f shares the P's code and directly follows the first letter, so it is not coded
            // again: P236.
            Assert.Equal("P236", SX.GenerateSoundEx("Pfister", 4, true));
            Assert.Equal("L000", SX.GenerateSoundEx("Lee", 4, true));
            // With the last argument true the code is padded with zeros to length 4; with false,
            // Lee stays "L".
            Assert.Equal("L", SX.GenerateSoundEx("Lee", 4, false));
            // H and W do not separate: the L after the H is coded.
            Assert.Equal("A240", SX.GenerateSoundEx("Ashley", 4, true));
        }

        [Fact]
        public void NormalizationRules_LoadedSetGivesRulesInOrder()
        {
            var NR = new NormalizationRules();
            NR.CreateDataset();
            NR.DS.Tables["Formats"].Rows.Add("PARENT", "Parent", "", "", "", "", true);
            NR.DS.Tables["Formats"].Rows.Add("CHILD", "Child", "", "PARENT", "", "", true);
            // EXTRA's last flag is false, so it does not require standard normalization (checked
            // below).
            NR.DS.Tables["Formats"].Rows.Add("EXTRA", "Extra", "", "", "", "", false);
            NR.DS.Tables["Rules"].Rows.Add("R1", "CHILD", "STR", "ST");
            NR.DS.Tables["Rules"].Rows.Add("R2", "PARENT", "STRASSE", "STR");
            NR.DS.Tables["Rules"].Rows.Add("R3", "EXTRA", "", "X");
            NR.DS.Tables["Rules"].Rows.Add("R4", "EXTRA", "HAUPT", DBNull.Value);
            // Saving and loading again means the loaded set, not the one built here, is what the
            // test checks.
            string file = Path.GetTempFileName();
            try
            {
                NR.SaveFormats(file);
                var loaded = new NormalizationRules();
                loaded.LoadFormats(file);

                NormalizeList NL = loaded.GetNormalizeList("CHILD", "EXTRA");
                // Four rules: R2 inherited from PARENT, R1 from CHILD, R3 and R4 from EXTRA.
                Assert.Equal(4, NL.Count);
                // Inherited rules first (STRASSE->STR), then the set's own (STR->ST), then EXTRA:
                // the empty Find replaces nothing, a null Replace deletes.
                Assert.Equal("ST 5", NL.Apply("HAUPTSTRASSE 5"));
                Assert.True(loaded.GetRequiresStandard("CHILD"));
                Assert.False(loaded.GetRequiresStandard("EXTRA"));
            }
            finally
            {
                // The finally block removes the temporary file even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void StandardNormalize_UpperCaseWithoutAccentsAndPunctuation()
        {
            // ß becomes SS, the hyphen and dot end up as separators, and repeated and outer spaces
            // collapse or vanish.
            Assert.Equal("STRASSE NR 5", StringNormalize.StandardNormalize("  Straße-Nr.  5 "));
            Assert.Equal("CAFE", StringNormalize.StandardNormalize("Café"));
            // Text made only of punctuation and spaces normalizes to an empty string.
            Assert.Equal("", StringNormalize.StandardNormalize("-- ."));
        }

        [Fact]
        public void DupeSearch_GroupsKnownDuplicates_DupesOnlyVersusAllRecords()
        {
            DataTable main = Addresses();
            var FD = Engine(main, AddressFields());

            // DupesOnly returns only the rows that have a duplicate: 5 of the 8.
            DataTable T = FD.DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.DupesOnly, false, null);
            Assert.False(FD.Canceled);
            Assert.Equal("1,2,3|4,5", Groups(T));
            Assert.Equal(5, T.Rows.Count);
            // The main columns, then the group key; a fresh table the caller can put in a DataSet
            // and whose rows a grid can delete.
            Assert.Equal(new[] { "ID", "LastName", "FirstName", "Street", "City", "FuzzyDupesID" }, T.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(int), T.Columns["ID"].DataType);
            Assert.Null(T.DataSet);
            Assert.Empty(T.PrimaryKey);
            Assert.All(T.Rows.Cast<DataRow>(), R => Assert.Equal(DataRowState.Added, R.RowState));
            string key = (string)T.Rows[0]["FuzzyDupesID"];
            Assert.Equal(key.ToUpper(), key);
            // The group key is upper-case GUID text.
            Assert.True(Guid.TryParse(key, out _));
            // The input is not changed.
            Assert.Equal(5, main.Columns.Count);
            Assert.Equal("Müller", main.Rows[0]["LastName"]);

            T = FD.DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.AllRecords, false, null);
            Assert.Equal(8, T.Rows.Count);
            Assert.Equal("1,2,3|4,5", Groups(T));
            // Every row without duplicates has its own key.
            Assert.Equal(5, T.Rows.Cast<DataRow>().Select(R => R["FuzzyDupesID"]).Distinct().Count());
            // These two pairs of enum names share values, so either name of a pair selects the
            // same result.
            Assert.Equal(DupeReturnResults.DeleteList, DupeReturnResults.DupesOnly);
            Assert.Equal(DupeReturnResults.DuplicatesMarked, DupeReturnResults.AllRecords);
        }

        [Theory]
        [InlineData(10, "4,5")]
        [InlineData(-10, "1,2,3")]
        public void DupeSearch_IdenticalAndNotIdenticalFields(double cityWeight, string groups)
        {
            // City 10: the raw texts must be equal (München, Muenchen and Munchen differ);
            // City -10: they must differ (Berlin twice fails).
            Field[] fields = AddressFields();
            // fields[3] is City. With 10, the three München spellings no longer match and only 4,5
            // remains; with -10, the two equal Berlin values break 4,5 and 1,2,3 remains.
            fields[3].Weight = cityWeight;
            DataTable main = Addresses();

            DataTable T = Engine(main, fields).DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.DupesOnly, false, null);
            Assert.Equal(groups, Groups(T));
        }

        [Theory]
        [InlineData(false, "1,2,3|4,5")]
        [InlineData(true, "1,2,3")]
        public void DupeSearch_EmptyValueCountsOnlyWithCompareNull(bool compareNull, string groups)
        {
            Field[] fields = AddressFields();
            fields[1].CompareNull = compareNull;
            DataTable main = Addresses();
            // Rows[4] is ID 4 (Schmitt). With compareNull true its empty first name is compared
            // against Peter and the pair no longer groups, so only 1,2,3 is left.
            main.Rows[4]["FirstName"] = DBNull.Value;

            DataTable T = Engine(main, fields).DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.DupesOnly, false, null);
            Assert.Equal(groups, Groups(T));
        }

        [Fact]
        public void DupeSearch_PhoneticCodesWidenTheCandidatesOfOneClusterField()
        {
            // Meier/Meyer share 2 of 5 trigrams, too few for the cluster threshold; their phonetic
            // codes are equal, so the pair is scored (and found). Mayer (Karl, No. 9) is not.
            Field[] fields = AddressFields();
            // LastName stays the only cluster field.
            fields[2].Cluster = fields[3].Cluster = false;
            DataTable main = Addresses();
            // ID 9 repeats row 7's first name, street and city under another spelling of the last
            // name.
            main.Rows.Add(9, "Meyer", "Klaus", "Ringstraße 7", "Köln");

            DataTable T = Engine(main, fields).DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.DupesOnly, false, null);
            Assert.Equal("1,2,3|4,5|7,9", Groups(T));
        }

        private static DataTable Suppression()
        {
            var T = new DataTable();
            // The import columns come in a different order from the main table's, so the mapping
            // must resolve them by name.
            T.Columns.Add("Ort", typeof(string));
            T.Columns.Add("Name", typeof(string));
            T.Columns.Add("Strasse", typeof(string));
            T.Rows.Add("Muenchen", "Müller", "Hauptstr 5");
            T.Rows.Add("Hamburg", "Schneider", "Gartenweg 3");
            // Müller matches rows 1-3 and Schneider matches row 6; Schulz matches no main row.
            T.Rows.Add("Köln", "Schulz", "Ringstraße 7");
            return T;
        }

        [Fact]
        public void FuzzyMatch_NegativeAndPositiveAgainstImportTable()
        {
            DataTable main = Addresses(), import = Suppression();
            string[] mapping = { "LastName", "Name", "Street", "Strasse", "City", "Ort" };

            DataTable T = Engine(main, AddressFields(), import, mapping).FuzzyMatch(main, import, 90, 2.0 / 3.0, MatchReturnResults.ReturnNegativeMatch, false, null);
            // The negative match keeps the main rows that no import row matches.
            Assert.Equal("4,5,7,8", IDs(T));
            Assert.Equal("_DiffCount", T.Columns[T.Columns.Count - 1].ColumnName);
            Assert.Equal(typeof(int), T.Columns[T.Columns.Count - 1].DataType);
            // _DiffCount is appended as the last column, an int holding 0 in the negative result
            // and 1 in the positive one.
            Assert.All(T.Rows.Cast<DataRow>(), R => Assert.Equal(0, R["_DiffCount"]));

            T = Engine(main, AddressFields(), import, mapping).FuzzyMatch(main, import, 90, 2.0 / 3.0, MatchReturnResults.ReturnPositiveMatch, false, null);
            Assert.Equal("1,2,3,6", IDs(T));
            Assert.All(T.Rows.Cast<DataRow>(), R => Assert.Equal(1, R["_DiffCount"]));

            // With no cluster field mapped there can be no candidates.
            var FD = Engine(main, AddressFields(), import, "FirstName", "Name");
            // Assert.Throws requires exactly System.Exception, not a subclass.
            Assert.Throws<Exception>(() => FD.FuzzyMatch(main, import, 90, 2.0 / 3.0, MatchReturnResults.ReturnLog, false, null));
        }

        [Fact]
        public void FuzzyMerge_NewRowsAndDuplicatesOfMainRows()
        {
            DataTable main = Addresses();
            var import = new DataTable();
            import.Columns.Add("Nr", typeof(string));
            import.Columns.Add("Name", typeof(string));
            import.Columns.Add("Strasse", typeof(string));
            import.Columns.Add("Ort", typeof(string));
            import.Rows.Add("40", "Schmitt", "Bahnhofstraße 12", "Berlin");
            import.Rows.Add("41", "Weber", "Lindenallee 1", "Bremen");
            import.Rows.Add("x", "Weber", "Lindenallee 1", "Bremen ");
            // ID is mapped to the text column Nr; the result's ID 41 below shows the text
            // converted to the main column's int.
            string[] mapping = { "ID", "Nr", "LastName", "Name", "Street", "Strasse", "City", "Ort" };

            // New: the import row no main row duplicates, once although it is in the import twice;
            // converted into the main columns, unmapped columns empty, origin 1.
            DataTable T = Engine(main, AddressFields(), import, mapping).FuzzyMerge(main, import, 90, 2.0 / 3.0, MergeReturnResults.MergeNew, false, null);
            Assert.Equal(1, T.Rows.Count);
            Assert.Equal(new[] { "ID", "LastName", "FirstName", "Street", "City", "FuzzyDupesID", "_DiffCount" }, T.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(41, T.Rows[0]["ID"]);
            Assert.Equal("Weber", T.Rows[0]["LastName"]);
            // FirstName has no import column, so it stays null.
            Assert.Equal(DBNull.Value, T.Rows[0]["FirstName"]);
            Assert.Equal(1, T.Rows[0]["_DiffCount"]);

            // Dupes: the group of main rows 4 and 5 with the Schmitt import row, one key; main rows
            // have origin 0 (MatchAfterImport matches them by ID).
            T = Engine(main, AddressFields(), import, mapping).FuzzyMerge(main, import, 90, 2.0 / 3.0, MergeReturnResults.MergeDupes, false, null);
            Assert.Equal("4,5,40", IDs(T));
            // One key covers the whole group of three rows.
            Assert.Single(T.Rows.Cast<DataRow>().Select(R => R["FuzzyDupesID"]).Distinct());
            Assert.Equal("0,0,1", string.Join(",", T.Rows.Cast<DataRow>().Select(R => R["_DiffCount"])));
        }

        // A DupeSearch result as frmMain shows it: the delete flag appended after the group key.
        private static DataTable DupeResult()
        {
            DataTable main = Addresses();
            // DuplicatesMarked equals AllRecords, so all 8 rows come back with their keys.
            DataTable T = Engine(main, AddressFields()).DupeSearch(main, 90, 2.0 / 3.0, DupeReturnResults.DuplicatesMarked, false, null);
            // With the flag appended, column n-2 is the group key and n-1 the flag.
            T.Columns.Add("FuzzyDupesDeleteFlag", typeof(bool));
            return T;
        }

        [Theory]
        [InlineData(DeleteOrders.DeleteFirstRecord, DeleteReturnResults.ReturnDeleteList, "2,3,5")]
        [InlineData(DeleteOrders.KeepLastRecord, DeleteReturnResults.ReturnDeleteList, "1,2,4")]
        [InlineData(DeleteOrders.DeleteFirstRecord, DeleteReturnResults.ReturnResultsInMemory, "1,4,6,7,8")]
        public void DeleteDupes_KeepsFirstOrLastOfEachGroupBySortColumn(DeleteOrders order, DeleteReturnResults mode, string ids)
        {
            // Sorted by ID, which runs against the table order within the groups (3,1,2 and 5,4).
            DataTable dupes = DupeResult();
            int n = dupes.Columns.Count;

            // Column 0 (ID) sorts within the groups 1,2,3 and 4,5. DeleteFirstRecord's list holds
            // 2,3,5, so the first of each group stays. KeepLastRecord's list holds 1,2,4. The
            // in-memory result keeps 1 and 4 plus the single rows 6, 7 and 8.
            DataTable T = new VALSANO.FuzzyDupesNet.FuzzyDupes().DeleteDupes(dupes, n - 2, 0, n - 2, order, mode);
            Assert.Equal(ids, IDs(T));
            // The result drops the key and flag columns.
            Assert.Equal(n - 2, T.Columns.Count);
            Assert.Null(T.DataSet);
        }

        [Fact]
        public void ExactMatch_NegativeKeepsRowsWhoseKeyIsNotListed()
        {
            DataTable main = Addresses();
            main.PrimaryKey = null;
            main.Columns["ID"].AllowDBNull = true;
            // Rows[7] is ID 8; the primary key is removed first so that its ID can be set to null.
            main.Rows[7]["ID"] = DBNull.Value;
            // The delete list types the key as text.
            var keys = new DataTable();
            keys.Columns.Add("ID", typeof(string));
            keys.Rows.Add("2");
            keys.Rows.Add("5");
            keys.Rows.Add(DBNull.Value);

            var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();
            DataTable T = FD.ExactMatch(main, keys, 0, ExactMatchReturnResults.ReturnNegativeMatch);
            Assert.False(FD.Canceled);
            // Keys 2 and 5 remove their rows even though the key table holds text. The row with a
            // null ID stays although a null key is listed.
            Assert.Equal("1,3,4,6,7,null", IDs(T));
            Assert.Equal(main.Columns.Count, T.Columns.Count);
            Assert.Null(T.DataSet);
        }
    }
}
