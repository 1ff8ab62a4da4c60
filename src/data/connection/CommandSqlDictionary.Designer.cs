namespace com.rennebex.kybernetes.data.connection {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または除去するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CommandSqlDictionary {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommandSqlDictionary() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.rennebex.kybernetes.data.connection.CommandSqlDictionary", typeof(CommandSqlDictionary).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。このオーバーライドは、
        ///   このクラスを使用して強い型指定のリソースを検索するすべてのリソース検索に対して行われます。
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
        
        internal static string getAllLink {
            get {
                return ResourceManager.GetString("getAllLink", resourceCulture);
            }
        }
        
        internal static string getCommand {
            get {
                return ResourceManager.GetString("getCommand", resourceCulture);
            }
        }
        
        internal static string getHelp {
            get {
                return ResourceManager.GetString("getHelp", resourceCulture);
            }
        }
        
        internal static string getLink {
            get {
                return ResourceManager.GetString("getLink", resourceCulture);
            }
        }
        
        internal static string hasLink {
            get {
                return ResourceManager.GetString("hasLink", resourceCulture);
            }
        }
        
        internal static string HELPALL {
            get {
                return ResourceManager.GetString("HELPALL", resourceCulture);
            }
        }
        
        internal static string insertLink {
            get {
                return ResourceManager.GetString("insertLink", resourceCulture);
            }
        }
        
        internal static string removeLink {
            get {
                return ResourceManager.GetString("removeLink", resourceCulture);
            }
        }
        
        internal static string searchDll {
            get {
                return ResourceManager.GetString("searchDll", resourceCulture);
            }
        }
    }
}
