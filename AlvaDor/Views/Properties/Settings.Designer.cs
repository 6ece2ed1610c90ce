namespace AlvaDor.Views.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Settings {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Settings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlvaDor.Views.Properties.Settings", typeof(Settings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string BtnCleanupText {
            get {
                return ResourceManager.GetString("BtnCleanupText", resourceCulture);
            }
        }

        internal static string BtnCleanupTextAfter {
            get {
                return ResourceManager.GetString("BtnCleanupTextAfter", resourceCulture);
            }
        }

        internal static string BtnDateiexplorerAfter {
            get {
                return ResourceManager.GetString("BtnDateiexplorerAfter", resourceCulture);
            }
        }

        internal static string BtnDateiexplorerText {
            get {
                return ResourceManager.GetString("BtnDateiexplorerText", resourceCulture);
            }
        }

        internal static string BtnDeleteFormulare {
            get {
                return ResourceManager.GetString("BtnDeleteFormulare", resourceCulture);
            }
        }

        internal static string BtnDeleteFormulareAfter {
            get {
                return ResourceManager.GetString("BtnDeleteFormulareAfter", resourceCulture);
            }
        }

        internal static string BtnResetText {
            get {
                return ResourceManager.GetString("BtnResetText", resourceCulture);
            }
        }

        internal static string BtnResetTextAfter {
            get {
                return ResourceManager.GetString("BtnResetTextAfter", resourceCulture);
            }
        }

        internal static string FolderDelete {
            get {
                return ResourceManager.GetString("FolderDelete", resourceCulture);
            }
        }

        internal static string FolderDeleteError {
            get {
                return ResourceManager.GetString("FolderDeleteError", resourceCulture);
            }
        }

        internal static string FolderExport {
            get {
                return ResourceManager.GetString("FolderExport", resourceCulture);
            }
        }

        internal static string FolderExportError {
            get {
                return ResourceManager.GetString("FolderExportError", resourceCulture);
            }
        }

        internal static string FolderImport {
            get {
                return ResourceManager.GetString("FolderImport", resourceCulture);
            }
        }

        internal static string FolderImportError {
            get {
                return ResourceManager.GetString("FolderImportError", resourceCulture);
            }
        }
    }
}
