/*
 * Keeps normalization formats and their find/replace rules in one DataSet, with a Formats table
 * and a Rules table linked by FormatID. CreateDataset builds the empty structure, while
 * SaveFormats and LoadFormats write and read it as XML together with its schema. GetNormalizeList
 * collects rules from up to three formats into a NormalizeList, using AddNormalizeRules to follow
 * each format's Inherits1-3 parents before that format's own rules. DS must be set by
 * CreateDataset or LoadFormats first.
 */
using System;
using System.Data;

namespace VALSANO.FuzzyDupesNet
{  

    /// <summary>
    /// Encapsulates a dataset that manages standardizations and normalization rule sets
    /// for the conversion of strings to a standardized form.
    /// </summary>
    public class NormalizationRules
    {
        /// <summary>
        /// Null until CreateDataset or LoadFormats runs; LoadFormats swaps in a new instance.
        /// </summary>
        public DataSet DS;

        /// <summary>
        /// Create a dataset with the basic structure necessary to perform normalization
        /// replacements.
        /// </summary>
        public void CreateDataset()
        {
            // The DataSet name becomes the root element of the XML written by SaveFormats.
            DS = new DataSet("NormalizationRules");
            var ds1 = new DataTable("Formats");

            //' Add columns to the Format Table
            ds1.Columns.Add("ID", Type.GetType("System.String"));
            ds1.Columns.Add("FormatName", Type.GetType("System.String"));
            ds1.Columns.Add("Description", Type.GetType("System.String"));
            ds1.Columns.Add("Inherits1", Type.GetType("System.String"));
            ds1.Columns.Add("Inherits2", Type.GetType("System.String"));
            ds1.Columns.Add("Inherits3", Type.GetType("System.String"));

            //must be last since standardization must always be performed last
            ds1.Columns.Add("RequiresStandardConversion", Type.GetType("System.Boolean"));      
            
            ds1.Columns.Add("CanEdit", Type.GetType("System.Boolean"));
            ds1.Columns.Add("CanDelete", Type.GetType("System.Boolean"));

            // New format rows get true in these three columns unless a value is given.
            ds1.Columns["RequiresStandardConversion"].DefaultValue = true;
            ds1.Columns["CanEdit"].DefaultValue = true;
            ds1.Columns["CanDelete"].DefaultValue = true;
            // ID is both unique and the primary key, so Rows.Find(FormatID) can look a format up
            // directly.
            ds1.Columns["ID"].Unique = true;

            ds1.PrimaryKey = new[] { ds1.Columns["ID"] };
            ds1.DefaultView.Sort = "ID";

            DS.Tables.Add(ds1);

            //' Add columns to the Rules Table
            ds1 = new DataTable("Rules");        
            ds1.Columns.Add("ID", Type.GetType("System.String"));
            ds1.Columns.Add("FormatID", Type.GetType("System.String"));
            ds1.Columns.Add("Find", Type.GetType("System.String"));
            ds1.Columns.Add("Replace", Type.GetType("System.String"));

            // A rule needs a Find value; Replace may be null and is then read back as an empty
            // string.
            ds1.Columns["Find"].AllowDBNull = false;
            ds1.Columns["ID"].Unique = true;
            ds1.PrimaryKey = new[] { ds1.Columns["ID"] };
            ds1.DefaultView.Sort = "ID";

            DS.Tables.Add(ds1);

            //' create a relationship between the tables so that associated
            //' rules are deleted when a format is deleted.
            DS.Relations.Add("Relation1", DS.Tables["Formats"].Columns["ID"], DS.Tables["Rules"].Columns["FormatID"], true);


        }

        //' Save the formats as XML for sharing between users and reloading the next time
        //' the normalization engine is started
        public void SaveFormats(string Filename)
        {
            // The catch only rethrows, so write errors reach the caller unchanged.
            try
            {
                // WriteSchema stores the column types, keys and relation with the data, so
                // LoadFormats can rebuild the same structure.
                DS.WriteXml(Filename, XmlWriteMode.WriteSchema);
            }
            catch 
            {
                throw;
            }
        }

        //' Load the formats from XML
        public void LoadFormats(string Filename)
        {
            // DS is replaced before reading, so after a failed read it is an empty DataSet without
            // the Formats and Rules tables.
            DS = new DataSet();
            try
            {
                // DTD processing is prohibited and no resolver is set, so a file containing a DTD
                // raises an XmlException.
                var settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = System.Xml.XmlReader.Create(Filename, settings))
                {
                    // ReadSchema takes tables, keys and the relation from the schema stored in the
                    // file.
                    DS.ReadXml(reader, XmlReadMode.ReadSchema);
                }
            }
            catch 
            {
                throw;
            }
        }


        /// <summary>
        /// Unused format slots are passed as empty strings, which the three-argument overload
        /// skips.
        /// </summary>
        public NormalizeList GetNormalizeList(string FormatID1)
        {
            return GetNormalizeList(FormatID1, "", "");
        }

        public NormalizeList GetNormalizeList(string FormatID1, string FormatID2)
        {
            return GetNormalizeList(FormatID1, FormatID2, "");
        }

        public NormalizeList GetNormalizeList(string FormatID1, string FormatID2, string FormatID3)
        {
            // Without a loaded or created dataset there are no rules, and the caller gets null
            // instead of an empty list.
            if (DS == null)
                return null;

            var NL = new NormalizeList(10);

            // Rules are added in argument order: all of FormatID1's rules, inherited ones
            // included, then FormatID2's, then FormatID3's.
            if (FormatID1 != "") AddNormalizeRules(ref NL, FormatID1);
            if (FormatID2 != "") AddNormalizeRules(ref NL, FormatID2);
            if (FormatID3 != "") AddNormalizeRules(ref NL, FormatID3);

            return NL;
        }

        /// <summary>
        /// Turns DBNull and null into an empty string, so missing cells read as "".
        /// </summary>
        private string GetSafeString(object obj)
        {
            if (obj == System.DBNull.Value)
                return string.Empty;

            return (obj == null) ? string.Empty : Convert.ToString(obj);
        }

        private void AddNormalizeRules(ref NormalizeList NL, string FormatID)
        {
            string S, R;
            // A missing format yields null here; no parents are then followed, but rules carrying
            // that FormatID are still added.
            var drow1 = DS.Tables["Formats"].Rows.Find(FormatID);

            if (drow1 != null)
            {
                // Parents are added first, depth-first: if X inherits Y and Y inherits Z, the
                // order is Z's rules, Y's rules, then X's. A format reached twice, directly or
                // through inheritance, adds its rules each time.
                for (int i = 1; i <= 3; i++)
                {
                    var parent = GetSafeString(drow1["Inherits" + i.ToString()]);

                    if (parent != "")
                        AddNormalizeRules(ref NL, parent);
                }
            }

            // The view is sorted on FormatID so FindRows can return all rules of this format.
            var dview1 = new DataView(DS.Tables["Rules"]) {Sort = "FormatID"};

            var rviewcoll1 = dview1.FindRows(FormatID);
            foreach (DataRowView drow2 in rviewcoll1)
            {
                S = GetSafeString(drow2["Find"]);
                R = GetSafeString(drow2["Replace"]);

                NL.Add(S, R);
            }
        }


        /// <summary>
        /// Returns false when the format does not exist or its flag cannot be read as a boolean.
        /// </summary>
        public bool GetRequiresStandard(string FormatID)
        {
            bool val = false;

            DS.Tables["Formats"].DefaultView.Sort = "ID";
            var drow1 = DS.Tables["Formats"].Rows.Find(FormatID);

            if (drow1 != null)
            {
                try
                {
                    // A DBNull value makes this cast throw; the empty catch then leaves the result
                    // false.
                    val = (bool) drow1["RequiresStandardConversion"];
                }
                catch
                {
                }
            }
            return val;
        }


    }
}
