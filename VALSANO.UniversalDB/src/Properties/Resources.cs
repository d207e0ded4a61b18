/*
 * Gives typed, read-only access to the localized strings embedded in the UniversalDB assembly.
 * Each static string property asks one shared ResourceManager for the entry whose key equals the
 * property name, passing the culture held in Culture. The manager is built on first use and kept
 * for later reads. Setting Culture before a lookup picks the localized set that answers, and
 * leaving it null lets ResourceManager fall back to the current thread's UI culture.
 */
namespace VALSANO.UniversalDB.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Written by hand in the layout of the StronglyTypedResourceBuilder output:
    ///   to add a key, add it to Resources.resx and a property of the same name here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Shared by every property; stays null until the ResourceManager getter first runs.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture used for every lookup in this class; null until Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so an instance carries no data of its own.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built lazily on the first read. There is no lock, so two threads
                // reading first at the same moment can each build one, and the last assignment is
                // the one kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the embedded .resources name, which is the
                    // namespace plus the class name. If it does not, GetString throws
                    // MissingManifestResourceException on the first string read, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALSANO.UniversalDB.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns null until a culture has been set. In that case lookups use the thread's
            // CurrentUICulture.
            get {
                return resourceCulture;
            }
            // The field is static, so a new value affects later reads of every property on every
            // thread, not only the caller's.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key passed to GetString must match a name in Resources.resx exactly. If the resource
        /// file loads but has no such key, GetString returns null rather than throwing.
        /// </summary>
        internal static string UDB1 {
            get {
                // Each read performs a new lookup; only the ResourceManager and its loaded
                // resource sets are cached between calls.
                return ResourceManager.GetString("UDB1", resourceCulture);
            }
        }
        
        internal static string UDB2 {
            get {
                return ResourceManager.GetString("UDB2", resourceCulture);
            }
        }
        
        internal static string UDB3 {
            get {
                return ResourceManager.GetString("UDB3", resourceCulture);
            }
        }
        
        internal static string UDB4 {
            get {
                return ResourceManager.GetString("UDB4", resourceCulture);
            }
        }
        
        internal static string UDB5 {
            get {
                return ResourceManager.GetString("UDB5", resourceCulture);
            }
        }
        
        internal static string UDB6 {
            get {
                return ResourceManager.GetString("UDB6", resourceCulture);
            }
        }
        
        internal static string UDB7 {
            get {
                return ResourceManager.GetString("UDB7", resourceCulture);
            }
        }
        
        internal static string UDB8 {
            get {
                return ResourceManager.GetString("UDB8", resourceCulture);
            }
        }
        
        internal static string UDB9 {
            get {
                return ResourceManager.GetString("UDB9", resourceCulture);
            }
        }
        
        internal static string UDB10 {
            get {
                return ResourceManager.GetString("UDB10", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are looked up by name only, so a property is valid as long as its key exists in the
        /// resx, whatever numbers the neighbouring keys use.
        /// </summary>
        internal static string UDB19 {
            get {
                return ResourceManager.GetString("UDB19", resourceCulture);
            }
        }
        
        internal static string UDB20 {
            get {
                return ResourceManager.GetString("UDB20", resourceCulture);
            }
        }
        
        internal static string UDB21 {
            get {
                return ResourceManager.GetString("UDB21", resourceCulture);
            }
        }
        
        internal static string UDB22 {
            get {
                return ResourceManager.GetString("UDB22", resourceCulture);
            }
        }
        
        internal static string UDB23 {
            get {
                return ResourceManager.GetString("UDB23", resourceCulture);
            }
        }
        
        internal static string UDB24 {
            get {
                return ResourceManager.GetString("UDB24", resourceCulture);
            }
        }
        
        internal static string UDB25 {
            get {
                return ResourceManager.GetString("UDB25", resourceCulture);
            }
        }
        
        internal static string UDB26 {
            get {
                return ResourceManager.GetString("UDB26", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key outside the UDB prefix is read the same way, through the shared manager and
        /// culture.
        /// </summary>
        internal static string Import7 {
            get {
                return ResourceManager.GetString("Import7", resourceCulture);
            }
        }
        
        internal static string UDB_DBFBulkMailer3 {
            get {
                return ResourceManager.GetString("UDB_DBFBulkMailer3", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property and the others with the same prefix differ only in the key string they
        /// pass.
        /// </summary>
        internal static string UDB_DBFTypeAccess {
            get {
                return ResourceManager.GetString("UDB_DBFTypeAccess", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeDatalink {
            get {
                return ResourceManager.GetString("UDB_DBFTypeDatalink", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeExcel {
            get {
                return ResourceManager.GetString("UDB_DBFTypeExcel", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeMSSqlServer {
            get {
                return ResourceManager.GetString("UDB_DBFTypeMSSqlServer", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeMySQL {
            get {
                return ResourceManager.GetString("UDB_DBFTypeMySQL", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeOutlook {
            get {
                return ResourceManager.GetString("UDB_DBFTypeOutlook", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeSharePoint {
            get {
                return ResourceManager.GetString("UDB_DBFTypeSharePoint", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeText {
            get {
                return ResourceManager.GetString("UDB_DBFTypeText", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeUnknown {
            get {
                return ResourceManager.GetString("UDB_DBFTypeUnknown", resourceCulture);
            }
        }
        
        internal static string UDB_DBFTypeWAB {
            get {
                return ResourceManager.GetString("UDB_DBFTypeWAB", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a string means adding the resx entry and a property here with the same name and
        /// key, as the class summary describes.
        /// </summary>
        internal static string ImpOutlook1 {
            get {
                return ResourceManager.GetString("ImpOutlook1", resourceCulture);
            }
        }
        
        internal static string ImpOutlook2 {
            get {
                return ResourceManager.GetString("ImpOutlook2", resourceCulture);
            }
        }
        
        internal static string ImpOutlook3 {
            get {
                return ResourceManager.GetString("ImpOutlook3", resourceCulture);
            }
        }
        
        internal static string ImpOutlook4 {
            get {
                return ResourceManager.GetString("ImpOutlook4", resourceCulture);
            }
        }
        
        internal static string ImpOutlook5 {
            get {
                return ResourceManager.GetString("ImpOutlook5", resourceCulture);
            }
        }
        
        internal static string ImpOutlook6 {
            get {
                return ResourceManager.GetString("ImpOutlook6", resourceCulture);
            }
        }
        
        internal static string ImpOutlook7 {
            get {
                return ResourceManager.GetString("ImpOutlook7", resourceCulture);
            }
        }
        
        internal static string NoContactsSelected {
            get {
                return ResourceManager.GetString("NoContactsSelected", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CSV_ strings are resolved like the others: key equals property name, and culture
        /// comes from Culture or the UI culture.
        /// </summary>
        internal static string CSV_Semicolon {
            get {
                return ResourceManager.GetString("CSV_Semicolon", resourceCulture);
            }
        }
        
        internal static string CSV_Comma {
            get {
                return ResourceManager.GetString("CSV_Comma", resourceCulture);
            }
        }
        
        internal static string CSV_Tab {
            get {
                return ResourceManager.GetString("CSV_Tab", resourceCulture);
            }
        }
        
        internal static string CSV_Space {
            get {
                return ResourceManager.GetString("CSV_Space", resourceCulture);
            }
        }
        
        internal static string CSV_Pipe {
            get {
                return ResourceManager.GetString("CSV_Pipe", resourceCulture);
            }
        }
        
        internal static string CSV_None {
            get {
                return ResourceManager.GetString("CSV_None", resourceCulture);
            }
        }
        
        internal static string CSV_Point {
            get {
                return ResourceManager.GetString("CSV_Point", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last property follows the same pattern. A misspelled key here only shows up at run
        /// time, as a null result.
        /// </summary>
        internal static string Import1 {
            get {
                return ResourceManager.GetString("Import1", resourceCulture);
            }
        }
    }
}
