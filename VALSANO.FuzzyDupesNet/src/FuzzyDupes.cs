using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALSANO.FuzzyDupesNet.SoundEx;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// The duplicate engine. The caller sets the options of every column of the main table
    /// (SetColumnOption, SetNormalizeOption) and then searches one table (DupeSearch) or the main
    /// table against an import table (FuzzyMatch, FuzzyMerge). Candidates come from the trigram
    /// index over the cluster columns, pairs are scored over the dupe-search columns, and
    /// duplicates are joined into groups. Every call returns a new table in no DataSet.
    /// </summary>
    public class FuzzyDupes
    {
        /// <summary>
        /// Options of one column of the main table. Map.Index is the ordinal of the import column
        /// mapped to it (-1 = none), Map.ColumnName the field name.
        /// </summary>
        private class ColumnOption
        {
            public Int32 Ordinal;
            public ColumnMapping Map = new ColumnMapping { Index = -1 };
            public Double Weight;
            public Boolean CompareNull;
            public Boolean Standard;
            public NormalizeList Rules;

            /// <summary>
            /// Weight 10 (must be equal) and -10 (must differ) compare the trimmed text exactly.
            /// </summary>
            public Boolean Exact
            {
                get { return Math.Abs(this.Weight) >= 10; }
            }
        }

        /// <summary>
        /// The prepared values of one record.
        /// </summary>
        private class Record
        {
            // Compared value per used column: trimmed text for exact columns, otherwise the
            // normalised text; "" for null.
            public String[] Values;
            // Per cluster column three keys, each its own tag: the value without spaces and
            // punctuation, its phonex code and its Soundex code ("" = none).
            public String[] Keys;
            // Trigrams of the plain keys; the cluster threshold is a share of it.
            public Int32 TriCount;
        }

        /// <summary>
        /// Query state of one thread: trigram counts per record ID and its own clsSimil, which
        /// keeps state during a call.
        /// </summary>
        private class Worker
        {
            public Byte[] Tribuf;
            public clsSimil Simil = new clsSimil();
        }

        private const String GroupColumnName = "FuzzyDupesID";
        private const String CountColumnName = "_DiffCount";

        private readonly SortedDictionary<Int32, ColumnOption> pColumns = new SortedDictionary<Int32, ColumnOption>();
        private readonly ISoundEx pSoundEx = new MiracodeSoundEx();
        private String pLicenseUser = "";
        private String pLicenseKey = "";

        // Set at the start of a search and only read while it runs.
        private List<ColumnOption> pUsed;
        // Indices into pUsed of the scored columns (dupe search, weight not 0).
        private Int32[] pScored;
        private Double pThreshold;
        private Double pClusterThreshold;

        private volatile Boolean pCanceled;
        private Int32 pDone;

        /// <summary>
        /// True when the last run was stopped with the Cancel button of its progress window.
        /// </summary>
        public Boolean Canceled
        {
            get { return this.pCanceled; }
        }

        /// <summary>
        /// Records the licensee. The program checks its own licence; the engine only keeps it.
        /// </summary>
        public void License(String user, String key)
        {
            this.pLicenseUser = user;
            this.pLicenseKey = key;
        }

        /// <summary>
        /// cluster: the column feeds the trigram index; dupeSearch: it is scored with weight
        /// (0.25, 0.5, 0.75; 10 = must be equal, -10 = must differ); compareNull: an empty value
        /// is compared too (otherwise the column is left out for that pair); id2: ordinal of the
        /// mapped import column or -1.
        /// </summary>
        public void SetColumnOption(Int32 ordinal, Boolean cluster, Boolean dupeSearch, Double weight, Boolean compareNull, String fieldName, Int32 id2)
        {
            ColumnOption CO = GetColumnOption(ordinal);
            CO.Map.Cluster = cluster;
            CO.Map.DupeSearch = dupeSearch;
            CO.Map.ColumnName = fieldName;
            CO.Map.Index = id2;
            CO.Weight = weight;
            CO.CompareNull = compareNull;
        }

        /// <summary>
        /// standard: the value is brought into standard form before and after the rules; rules:
        /// the Find/Replace rules applied in their order (null = none).
        /// </summary>
        public void SetNormalizeOption(Int32 ordinal, Boolean standard, NormalizeList rules)
        {
            ColumnOption CO = GetColumnOption(ordinal);
            CO.Standard = standard;
            CO.Rules = rules;
        }

        private ColumnOption GetColumnOption(Int32 ordinal)
        {
            ColumnOption CO;
            if (!this.pColumns.TryGetValue(ordinal, out CO))
            {
                CO = new ColumnOption { Ordinal = ordinal };
                this.pColumns.Add(ordinal, CO);
            }
            return CO;
        }

        /// <summary>
        /// Groups the duplicates of table. The result has table's columns and a last column
        /// FuzzyDupesID with the group's Guid; DupesOnly returns the rows of groups of two or
        /// more, AllRecords every row (a row without duplicates has its own Guid).
        /// </summary>
        public DataTable DupeSearch(DataTable table, Double threshold, Double clusterThreshold, DupeReturnResults ReturnResults, Boolean ShowProgress, Form owner)
        {
            this.pCanceled = false;
            List<DataRow> rows = GetRows(table);
            StartSearch(table, false, threshold, clusterThreshold);

            return RunJob(ShowProgress, owner, rows.Count, () =>
            {
                Record[] records = Prepare(rows, false);
                ClusterEngine CE = BuildIndex(records);
                var matches = new List<Int32>[records.Length];

                // Each pair is tested once, from its first record.
                ForEachRecord(records.Length, records.Length, (r, W) =>
                {
                    Query(CE, records[r], r, W);
                    FindDupes(W, records[r], records, r + 1, records.Length, ref matches[r]);
                });

                List<List<Int32>> groups;
                MergeIDItem[] ids = Group(records.Length, matches, out groups);

                DataTable T = NewTable(table, table.Columns.Count);
                T.Columns.Add(GroupColumnName, typeof(String));
                foreach (List<Int32> g in groups)
                {
                    if (g.Count < 2 && ReturnResults != DupeReturnResults.AllRecords)
                        continue;
                    foreach (Int32 r in g)
                        T.Rows.Add(RowValues(rows[r].ItemArray, GroupKey(ids[r])));
                }
                return T;
            });
        }

        /// <summary>
        /// Compares every row of main with the import rows over the mapped columns. The result
        /// has main's columns and a last Int32 column _DiffCount with the number of import rows
        /// that are duplicates of the row: Negative returns the rows with 0, Positive those with
        /// more, Log all rows.
        /// </summary>
        public DataTable FuzzyMatch(DataTable main, DataTable import, Double threshold, Double clusterThreshold, MatchReturnResults ReturnResults, Boolean ShowProgress, Form owner)
        {
            this.pCanceled = false;
            List<DataRow> rows = GetRows(main);
            List<DataRow> importRows = GetRows(import);
            StartSearch(main, true, threshold, clusterThreshold);

            return RunJob(ShowProgress, owner, rows.Count, () =>
            {
                Record[] records = Prepare(rows, false);
                Record[] importRecords = Prepare(importRows, true);
                ClusterEngine CE = BuildIndex(importRecords);
                var hits = new Int32[records.Length];

                Boolean[] done = ForEachRecord(records.Length, importRecords.Length, (r, W) =>
                {
                    List<Int32> found = null;
                    // The main record is not in the import index, so no ID is its own.
                    Query(CE, records[r], -1, W);
                    FindDupes(W, records[r], importRecords, 0, importRecords.Length, ref found);
                    hits[r] = found == null ? 0 : found.Count;
                });

                DataTable T = NewTable(main, main.Columns.Count);
                T.Columns.Add(CountColumnName, typeof(Int32));
                for (int r = 0; r < records.Length; r++)
                {
                    // After a cancel only the rows already compared are returned.
                    if (!done[r])
                        continue;
                    if (ReturnResults == MatchReturnResults.ReturnLog || (hits[r] > 0) == (ReturnResults == MatchReturnResults.ReturnPositiveMatch))
                        T.Rows.Add(RowValues(rows[r].ItemArray, hits[r]));
                }
                return T;
            });
        }

        /// <summary>
        /// Merges the import rows into main. Import rows are converted into main's columns
        /// (unmapped or unconvertible values are DBNull). The result has main's columns,
        /// FuzzyDupesID and a last Int32 column _DiffCount with the origin (0 main row, 1 import
        /// row). MergeNew: import rows that are no duplicate of a main row (of import rows that
        /// are duplicates of each other only the first); MergeDupes: the groups of main rows and
        /// import rows that are duplicates; MergeDupesClean: all main rows and the MergeNew rows;
        /// MergeImportOnly: all main rows and all import rows, without comparing.
        /// </summary>
        public DataTable FuzzyMerge(DataTable main, DataTable import, Double threshold, Double clusterThreshold, MergeReturnResults ReturnResults, Boolean ShowProgress, Form owner)
        {
            this.pCanceled = false;
            List<DataRow> rows = GetRows(main);
            List<DataRow> importRows = GetRows(import);
            Int32 N = rows.Count, M = importRows.Count;
            Boolean compare = ReturnResults != MergeReturnResults.MergeImportOnly;
            if (compare)
                StartSearch(main, true, threshold, clusterThreshold);

            return RunJob(ShowProgress, owner, M, () =>
            {
                var matches = new List<Int32>[N + M];
                var done = Enumerable.Repeat(true, M).ToArray();

                if (compare)
                {
                    // Main rows and import rows share one ID range: main 0..N-1, import N..N+M-1.
                    Record[] records = Prepare(rows, false).Concat(Prepare(importRows, true)).ToArray();
                    ClusterEngine CE = BuildIndex(records);

                    // Only import rows are queried: pairs of two main rows are DupeSearch's job.
                    done = ForEachRecord(M, N + M, (i, W) =>
                    {
                        Int32 r = N + i;
                        Query(CE, records[r], r, W);
                        FindDupes(W, records[r], records, 0, N, ref matches[r]);
                        FindDupes(W, records[r], records, r + 1, N + M, ref matches[r]);
                    });
                }

                List<List<Int32>> groups;
                MergeIDItem[] ids = Group(N + M, matches, out groups);
                for (int r = N; r < N + M; r++)
                    ids[r].SourceID = 1;

                DataTable T = NewTable(main, main.Columns.Count);
                T.Columns.Add(GroupColumnName, typeof(String));
                T.Columns.Add(CountColumnName, typeof(Int32));
                Action<Int32> add = r => T.Rows.Add(RowValues(r < N ? rows[r].ItemArray : ConvertImportRow(main, importRows[r - N]), GroupKey(ids[r]), ids[r].SourceID));

                foreach (List<Int32> g in groups)
                {
                    // The members are in ascending order, so main rows come first.
                    Boolean withMain = g[0] < N;
                    Boolean withImport = g[g.Count - 1] >= N;
                    // After a cancel an import row not yet compared is left out.
                    if (g.Count == 1 && withImport && !done[g[0] - N])
                        continue;

                    switch (ReturnResults)
                    {
                        case MergeReturnResults.MergeNew:
                            if (!withMain)
                                add(g[0]);
                            break;
                        case MergeReturnResults.MergeDupes:
                            if (withMain && withImport)
                                g.ForEach(add);
                            break;
                        case MergeReturnResults.MergeDupesClean:
                            if (withMain)
                                g.Where(r => r < N).ToList().ForEach(add);
                            else
                                add(g[0]);
                            break;
                        case MergeReturnResults.MergeImportOnly:
                            g.ForEach(add);
                            break;
                    }
                }
                return T;
            });
        }

        /// <summary>
        /// Marks in each group (equal text in groupColumn; an empty key is a group of its own) all
        /// rows but one for deletion: in ascending order of sortColumn (DBNull first, equal
        /// values in table order) DeleteFirstRecord keeps the first, KeepLastRecord the last.
        /// Returns columns 0..dataColumnCount-1 of the rows to delete (ReturnDeleteList) or of
        /// the rows kept (ReturnResultsInMemory).
        /// </summary>
        public DataTable DeleteDupes(DataTable table, Int32 groupColumn, Int32 sortColumn, Int32 dataColumnCount, DeleteOrders DeleteOrder, DeleteReturnResults ReturnResults)
        {
            this.pCanceled = false;
            List<DataRow> rows = GetRows(table);
            var groups = new Dictionary<String, List<Int32>>(StringComparer.Ordinal);
            for (int r = 0; r < rows.Count; r++)
            {
                String key = Convert.ToString(rows[r][groupColumn], CultureInfo.InvariantCulture);
                if (key == "")
                    continue;
                List<Int32> g;
                if (!groups.TryGetValue(key, out g))
                    groups.Add(key, g = new List<Int32>());
                g.Add(r);
            }

            var order = Comparer<Object>.Create((x, y) =>
            {
                Boolean xNull = x == null || x == DBNull.Value, yNull = y == null || y == DBNull.Value;
                if (xNull || yNull)
                    return xNull == yNull ? 0 : (xNull ? -1 : 1);
                return System.Collections.Comparer.Default.Compare(x, y);
            });

            var delete = new Boolean[rows.Count];
            foreach (List<Int32> g in groups.Values)
            {
                // OrderBy is stable.
                List<Int32> sorted = g.OrderBy(r => rows[r][sortColumn], order).ToList();
                Int32 keep = DeleteOrder == DeleteOrders.DeleteFirstRecord ? sorted[0] : sorted[sorted.Count - 1];
                foreach (Int32 r in g)
                    delete[r] = r != keep;
            }

            DataTable T = NewTable(table, dataColumnCount);
            for (int r = 0; r < rows.Count; r++)
            {
                if (delete[r] == (ReturnResults == DeleteReturnResults.ReturnDeleteList))
                    T.Rows.Add(rows[r].ItemArray.Take(dataColumnCount).ToArray());
            }
            return T;
        }

        /// <summary>
        /// Returns the rows of table whose value in keyColumn is among the values of keyColumn in
        /// keys (Positive) or is not (Negative; a null key is never among them). Values compare
        /// as invariant text, so the two tables may type the key differently.
        /// </summary>
        public DataTable ExactMatch(DataTable table, DataTable keys, Int32 keyColumn, ExactMatchReturnResults ReturnResults)
        {
            this.pCanceled = false;
            var keySet = new HashSet<String>(StringComparer.Ordinal);
            foreach (DataRow R in GetRows(keys))
            {
                if (R[keyColumn] != DBNull.Value)
                    keySet.Add(Convert.ToString(R[keyColumn], CultureInfo.InvariantCulture));
            }

            DataTable T = NewTable(table, table.Columns.Count);
            foreach (DataRow R in GetRows(table))
            {
                Boolean found = R[keyColumn] != DBNull.Value && keySet.Contains(Convert.ToString(R[keyColumn], CultureInfo.InvariantCulture));
                if (found == (ReturnResults == ExactMatchReturnResults.ReturnPositiveMatch))
                    T.Rows.Add(R.ItemArray);
            }
            return T;
        }

        /// <summary>
        /// Takes the cluster and dupe-search columns of table (with import only those mapped to
        /// an import column), exact columns first so a pair fails on them before any similarity
        /// is computed.
        /// </summary>
        private void StartSearch(DataTable table, Boolean import, Double threshold, Double clusterThreshold)
        {
            this.pUsed = this.pColumns.Values
                .Where(CO => (CO.Map.Cluster || CO.Map.DupeSearch) && CO.Ordinal < table.Columns.Count && (!import || CO.Map.Index >= 0))
                .OrderBy(CO => CO.Exact ? 0 : 1).ToList();
            this.pScored = Enumerable.Range(0, this.pUsed.Count).Where(k => this.pUsed[k].Map.DupeSearch && this.pUsed[k].Weight != 0).ToArray();
            if (!this.pUsed.Any(CO => CO.Map.Cluster))
                throw new Exception(import ? "No cluster field is assigned to a field of the import data." : "No cluster field is set.");
            this.pThreshold = threshold;
            this.pClusterThreshold = clusterThreshold;
        }

        /// <summary>
        /// Prepares the records of rows; with import the values come from the mapped import
        /// columns and are prepared with the options of the main column.
        /// </summary>
        private Record[] Prepare(List<DataRow> rows, Boolean import)
        {
            Int32 clusterCount = this.pUsed.Count(CO => CO.Map.Cluster);
            var records = new Record[rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                var rec = new Record { Values = new String[this.pUsed.Count], Keys = new String[clusterCount * 3] };
                Int32 t = 0;
                for (int k = 0; k < this.pUsed.Count; k++)
                {
                    ColumnOption CO = this.pUsed[k];
                    Object value = rows[r][import ? CO.Map.Index : CO.Ordinal];
                    String raw = value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                    // Exact columns compare the raw text; they need it prepared only for a cluster key.
                    String prepared = CO.Exact && !CO.Map.Cluster ? raw : PrepareValue(raw, CO);
                    rec.Values[k] = CO.Exact ? raw : prepared;
                    if (!CO.Map.Cluster)
                        continue;

                    String key = Strings.String2AlphaNumeric(prepared);
                    rec.Keys[t] = key;
                    rec.Keys[t + 1] = rec.Keys[t + 2] = "";
                    // Letters outside A-Z get no phonetic code, so only such keys get codes.
                    if (key.Length > 0 && Char.ToUpperInvariant(key[0]) >= 'A' && Char.ToUpperInvariant(key[0]) <= 'Z')
                    {
                        rec.Keys[t + 1] = Metaphone.phonex(key, 4, true, false);
                        rec.Keys[t + 2] = this.pSoundEx.GenerateSoundEx(key, 4, true);
                    }
                    rec.TriCount += Math.Min(key.Length, 255);
                    t += 3;
                }
                records[r] = rec;
            }
            return records;
        }

        /// <summary>
        /// Standard form, then the rules in their order, then standard form again (the rule
        /// texts of standard sets are stored in standard form).
        /// </summary>
        private static String PrepareValue(String S, ColumnOption CO)
        {
            if (CO.Standard)
                S = StringNormalize.StandardNormalize(S);
            if (CO.Rules != null)
                S = CO.Rules.Apply(S);
            if (CO.Standard)
                S = StringNormalize.StandardNormalize(S);
            return S;
        }

        /// <summary>
        /// Indexes the trigrams of every key of every record under the key's tag; the record's
        /// position is its ID.
        /// </summary>
        private static ClusterEngine BuildIndex(Record[] records)
        {
            var CE = new ClusterEngine(records.Length);
            for (int id = 0; id < records.Length; id++)
            {
                String[] keys = records[id].Keys;
                for (int t = 0; t < keys.Length; t++)
                {
                    if (keys[t].Length > 0)
                        CE.String2TriHash(keys[t], id, (Byte)t);
                }
            }
            return CE;
        }

        /// <summary>
        /// Counts in W.Tribuf, per record of the index, the trigrams it shares with rec, summed
        /// over all cluster columns. A matching phonetic code adds to the count; the threshold
        /// rests on the plain keys only, so the codes can only widen the candidates.
        /// </summary>
        private static void Query(ClusterEngine CE, Record rec, Int32 id, Worker W)
        {
            CE.ClearTribuf(ref W.Tribuf);
            for (int t = 0; t < rec.Keys.Length; t++)
            {
                if (rec.Keys[t].Length > 0)
                    CE.String2IDList(rec.Keys[t], id, (Byte)t, W.Tribuf);
            }
        }

        /// <summary>
        /// After Query: adds to found the records from..to-1 of index that pass the cluster test
        /// and score as duplicates of rec.
        /// </summary>
        private void FindDupes(Worker W, Record rec, Record[] index, Int32 from, Int32 to, ref List<Int32> found)
        {
            for (int j = from; j < to; j++)
            {
                if (IsCandidate(W.Tribuf[j], rec.TriCount, index[j].TriCount) && IsDupe(W, rec.Values, index[j].Values))
                    (found ?? (found = new List<Int32>())).Add(j);
            }
        }

        /// <summary>
        /// A candidate shares at least the cluster threshold of the trigrams of the record with
        /// fewer, so the test gives the same both ways. A record without cluster text has none.
        /// </summary>
        private Boolean IsCandidate(Byte shared, Int32 n1, Int32 n2)
        {
            Int32 n = Math.Min(n1, n2);
            if (shared == 0 || n == 0)
                return false;
            return shared >= Math.Min(255, Math.Ceiling(this.pClusterThreshold * n - 1e-9));
        }

        /// <summary>
        /// Exact columns first: 10 must be equal, -10 must differ. The others give the mean of
        /// their similarities weighted by their weights; the pair is a duplicate at or above the
        /// threshold. A column where one value is empty counts only with compareNull.
        /// </summary>
        private Boolean IsDupe(Worker W, String[] a, String[] b)
        {
            Double num = 0, den = 0;
            foreach (Int32 k in this.pScored)
            {
                ColumnOption CO = this.pUsed[k];
                String x = a[k], y = b[k];
                if ((x.Length == 0 || y.Length == 0) && !CO.CompareNull)
                    continue;

                if (CO.Weight >= 10)
                {
                    if (x != y)
                        return false;
                }
                else if (CO.Weight <= -10)
                {
                    if (x == y)
                        return false;
                }
                else
                {
                    // g_simil can exceed 100 when it matches one region twice.
                    Double sim = Math.Max(0, Math.Min(100, W.Simil.simil_mean(x, y)));
                    num += CO.Weight * sim;
                    den += CO.Weight;
                }
            }
            return den > 0 && num / den >= this.pThreshold;
        }

        /// <summary>
        /// Runs body for 0..count-1 in parallel, one Worker (tribuf of indexSize) per thread.
        /// Stops when Canceled is set; returns which ones ran.
        /// </summary>
        private Boolean[] ForEachRecord(Int32 count, Int32 indexSize, Action<Int32, Worker> body)
        {
            var done = new Boolean[count];
            Parallel.For(0, count, () => new Worker { Tribuf = new Byte[indexSize] }, (r, state, W) =>
            {
                if (this.pCanceled)
                {
                    state.Stop();
                    return W;
                }
                body(r, W);
                done[r] = true;
                Interlocked.Increment(ref this.pDone);
                return W;
            }, W => { });
            return done;
        }

        /// <summary>
        /// Joins the matching pairs into groups (union-find). Members of a group share one Guid,
        /// any other record has its own. groups lists the members of each group in ascending
        /// order, the groups in the order of their first member.
        /// </summary>
        private static MergeIDItem[] Group(Int32 count, List<Int32>[] matches, out List<List<Int32>> groups)
        {
            var parent = Enumerable.Range(0, count).ToArray();
            for (int i = 0; i < count; i++)
            {
                if (matches[i] != null)
                {
                    foreach (Int32 j in matches[i])
                        parent[Root(parent, j)] = Root(parent, i);
                }
            }

            var members = new List<Int32>[count];
            for (int i = 0; i < count; i++)
            {
                Int32 root = Root(parent, i);
                (members[root] ?? (members[root] = new List<Int32>())).Add(i);
            }

            var ids = new MergeIDItem[count];
            groups = new List<List<Int32>>();
            for (int i = 0; i < count; i++)
            {
                if (ids[i] != null)
                    continue;
                List<Int32> g = members[Root(parent, i)];
                Guid id = Guid.NewGuid();
                foreach (Int32 m in g)
                    ids[m] = new MergeIDItem(id, 0);
                groups.Add(g);
            }
            return ids;
        }

        private static Int32 Root(Int32[] parent, Int32 i)
        {
            while (parent[i] != i)
                i = parent[i] = parent[parent[i]];
            return i;
        }

        /// <summary>
        /// Runs job; with showProgress on a worker thread while a progress window owned by owner
        /// shows how many records are done. Its Cancel button sets Canceled: the job stops at the
        /// next record and returns what it has found so far.
        /// </summary>
        private T RunJob<T>(Boolean showProgress, Form owner, Int32 total, Func<T> job)
        {
            this.pDone = 0;
            if (!showProgress)
                return job();

            T result = default(T);
            ExceptionDispatchInfo error = null;
            var worker = new Thread(() =>
            {
                try { result = job(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            }) { IsBackground = true };

            using (var frm = new frmProgress())
            {
                frm.btnCancel.Click += (s, e) => { this.pCanceled = true; frm.btnCancel.Enabled = false; };
                frm.timer1.Tick += (s, e) =>
                {
                    frm.SetProgress(this.pDone, total);
                    if (!worker.IsAlive)
                        frm.Close();
                };
                modGlobal.CursorWait();
                worker.Start();
                frm.ShowDialog(owner);
            }
            worker.Join();
            modGlobal.CursorDefault();

            if (error != null)
                error.Throw();
            return result;
        }

        private static List<DataRow> GetRows(DataTable table)
        {
            var rows = new List<DataRow>(table.Rows.Count);
            foreach (DataRow R in table.Rows)
            {
                if (R.RowState != DataRowState.Deleted && R.RowState != DataRowState.Detached)
                    rows.Add(R);
            }
            return rows;
        }

        /// <summary>
        /// A table with the names and types of the first columnCount columns of source, without
        /// keys, constraints or expressions, so any rows can be added.
        /// </summary>
        private static DataTable NewTable(DataTable source, Int32 columnCount)
        {
            var T = new DataTable(source.TableName);
            for (int i = 0; i < columnCount; i++)
                T.Columns.Add(source.Columns[i].ColumnName, source.Columns[i].DataType);
            return T;
        }

        private static Object[] RowValues(Object[] values, params Object[] extra)
        {
            return values.Concat(extra).ToArray();
        }

        private static String GroupKey(MergeIDItem item)
        {
            return item.FuzzyDupesID.ToString().ToUpper();
        }

        /// <summary>
        /// The values of an import row in main's columns: each mapped value converted to the main
        /// column's type, DBNull where there is no mapping or the value does not convert.
        /// </summary>
        private Object[] ConvertImportRow(DataTable main, DataRow R)
        {
            var values = new Object[main.Columns.Count];
            for (int c = 0; c < values.Length; c++)
            {
                ColumnOption CO;
                values[c] = DBNull.Value;
                if (!this.pColumns.TryGetValue(c, out CO) || CO.Map.Index < 0 || R[CO.Map.Index] == DBNull.Value)
                    continue;
                Object value = R[CO.Map.Index];
                try
                {
                    values[c] = main.Columns[c].DataType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, main.Columns[c].DataType);
                }
                catch
                {
                }
            }
            return values;
        }
    }
}
