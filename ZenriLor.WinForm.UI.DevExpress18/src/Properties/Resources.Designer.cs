namespace ZenriLor.WinForm.UI.DevExpress18.Properties {
    /// <summary>
    ///   一種類型化資源類別，可用於查詢當地語系化字串等等。
    /// </summary>
    // 這個類別是自動產生的，利用類似 StronglyTypedResourceBuilder 的工具
    // 是透過如 ResGen 或 Visual Studio 工具 (利用 /str 選項) 這類工具
    // 類別從 .resx 檔建立而成。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後執行 ResGen
    // (利用 /str 選項) 重新建立 .cs 檔，或是重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenriLor.WinForm.UI.DevExpress18.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用這個強式型別資源類別，為所有資源查閱
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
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
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportFile_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportFile_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToCSV_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToCSV_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToHTML_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToHTML_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToMHT_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToMHT_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToPDF_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToPDF_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToRTF_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToRTF_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToTXT_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToTXT_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToXLS_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToXLS_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap ExportToXLSX_16x16 {
            get {
                object obj = ResourceManager.GetObject("ExportToXLSX_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap Inbox_16x16 {
            get {
                object obj = ResourceManager.GetObject("Inbox_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap Outbox_16x16 {
            get {
                object obj = ResourceManager.GetObject("Outbox_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 System.Drawing.Bitmap 的項目。
        /// </summary>
        internal static System.Drawing.Bitmap Preview_16x16 {
            get {
                object obj = ResourceManager.GetObject("Preview_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
