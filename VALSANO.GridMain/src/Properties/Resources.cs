namespace VALSANO.GridMain.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Written by hand in the layout of the StronglyTypedResourceBuilder output:
    ///   to add a key, add it to Resources.resx and a property of the same name here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALSANO.GridMain.Properties.Resources", typeof(Resources).Assembly);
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
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GRDDelete1 {
            get {
                return ResourceManager.GetString("GRDDelete1", resourceCulture);
            }
        }
        
        internal static string GRDExport1 {
            get {
                return ResourceManager.GetString("GRDExport1", resourceCulture);
            }
        }
        
        internal static string GRDExport2 {
            get {
                return ResourceManager.GetString("GRDExport2", resourceCulture);
            }
        }
        
        internal static string GRDExportFilter {
            get {
                return ResourceManager.GetString("GRDExportFilter", resourceCulture);
            }
        }
        
        internal static string GRDPrint1 {
            get {
                return ResourceManager.GetString("GRDPrint1", resourceCulture);
            }
        }
        
        internal static string GRDSearch1 {
            get {
                return ResourceManager.GetString("GRDSearch1", resourceCulture);
            }
        }
        
        internal static string GRDSearch2 {
            get {
                return ResourceManager.GetString("GRDSearch2", resourceCulture);
            }
        }
    }
}
