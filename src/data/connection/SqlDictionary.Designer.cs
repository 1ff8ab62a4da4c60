namespace com.rennebex.kybernetes.data.connection {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SqlDictionary {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SqlDictionary() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.rennebex.kybernetes.data.connection.SqlDictionary", typeof(SqlDictionary).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべてのリソース検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        internal static string addTag {
            get {
                return ResourceManager.GetString("addTag", resourceCulture);
            }
        }
        
        internal static string changeAreaOfTask {
            get {
                return ResourceManager.GetString("changeAreaOfTask", resourceCulture);
            }
        }
        
        internal static string changeDebugMode {
            get {
                return ResourceManager.GetString("changeDebugMode", resourceCulture);
            }
        }
        
        internal static string changeErrorMode {
            get {
                return ResourceManager.GetString("changeErrorMode", resourceCulture);
            }
        }
        
        internal static string changeTaskNo {
            get {
                return ResourceManager.GetString("changeTaskNo", resourceCulture);
            }
        }
        
        internal static string changeTraceMode {
            get {
                return ResourceManager.GetString("changeTraceMode", resourceCulture);
            }
        }
        
        internal static string clearCategory {
            get {
                return ResourceManager.GetString("clearCategory", resourceCulture);
            }
        }
        
        internal static string clearMetaComment {
            get {
                return ResourceManager.GetString("clearMetaComment", resourceCulture);
            }
        }
        
        internal static string clearTags {
            get {
                return ResourceManager.GetString("clearTags", resourceCulture);
            }
        }
        
        internal static string clearTaskComment {
            get {
                return ResourceManager.GetString("clearTaskComment", resourceCulture);
            }
        }
        
        internal static string clearTime {
            get {
                return ResourceManager.GetString("clearTime", resourceCulture);
            }
        }
        
        internal static string clearTimeArea {
            get {
                return ResourceManager.GetString("clearTimeArea", resourceCulture);
            }
        }
        
        internal static string clearZombieComment {
            get {
                return ResourceManager.GetString("clearZombieComment", resourceCulture);
            }
        }
        
        internal static string countBeforeDelete {
            get {
                return ResourceManager.GetString("countBeforeDelete", resourceCulture);
            }
        }
        
        internal static string delayTask {
            get {
                return ResourceManager.GetString("delayTask", resourceCulture);
            }
        }
        
        internal static string deleteTasks {
            get {
                return ResourceManager.GetString("deleteTasks", resourceCulture);
            }
        }
        
        internal static string endTask {
            get {
                return ResourceManager.GetString("endTask", resourceCulture);
            }
        }
        
        internal static string findProject {
            get {
                return ResourceManager.GetString("findProject", resourceCulture);
            }
        }
        
        internal static string findTags {
            get {
                return ResourceManager.GetString("findTags", resourceCulture);
            }
        }
        
        internal static string getALLCategory {
            get {
                return ResourceManager.GetString("getALLCategory", resourceCulture);
            }
        }
        
        internal static string getAllList {
            get {
                return ResourceManager.GetString("getAllList", resourceCulture);
            }
        }
        
        internal static string getAllTimeArea {
            get {
                return ResourceManager.GetString("getAllTimeArea", resourceCulture);
            }
        }
        
        internal static string getCategoryFromCategId {
            get {
                return ResourceManager.GetString("getCategoryFromCategId", resourceCulture);
            }
        }
        
        internal static string getCategoryFromCategName {
            get {
                return ResourceManager.GetString("getCategoryFromCategName", resourceCulture);
            }
        }
        
        internal static string getComments {
            get {
                return ResourceManager.GetString("getComments", resourceCulture);
            }
        }
        
        internal static string getDailyList {
            get {
                return ResourceManager.GetString("getDailyList", resourceCulture);
            }
        }
        
        internal static string getDefaultTimeArea {
            get {
                return ResourceManager.GetString("getDefaultTimeArea", resourceCulture);
            }
        }
        
        internal static string getGoingList {
            get {
                return ResourceManager.GetString("getGoingList", resourceCulture);
            }
        }
        
        internal static string getLogMode {
            get {
                return ResourceManager.GetString("getLogMode", resourceCulture);
            }
        }
        
        internal static string getMaxIDofTask {
            get {
                return ResourceManager.GetString("getMaxIDofTask", resourceCulture);
            }
        }
        
        internal static string getMaxSortID {
            get {
                return ResourceManager.GetString("getMaxSortID", resourceCulture);
            }
        }
        
        internal static string getMetaComment {
            get {
                return ResourceManager.GetString("getMetaComment", resourceCulture);
            }
        }
        
        internal static string getNextStartTime {
            get {
                return ResourceManager.GetString("getNextStartTime", resourceCulture);
            }
        }
        
        internal static string getOneTask {
            get {
                return ResourceManager.GetString("getOneTask", resourceCulture);
            }
        }
        
        internal static string getPwdList {
            get {
                return ResourceManager.GetString("getPwdList", resourceCulture);
            }
        }
        
        internal static string getRemainList {
            get {
                return ResourceManager.GetString("getRemainList", resourceCulture);
            }
        }
        
        internal static string getSortIDFromTaskID {
            get {
                return ResourceManager.GetString("getSortIDFromTaskID", resourceCulture);
            }
        }
        
        internal static string getToday {
            get {
                return ResourceManager.GetString("getToday", resourceCulture);
            }
        }
        
        internal static string getTodayList {
            get {
                return ResourceManager.GetString("getTodayList", resourceCulture);
            }
        }
        
        internal static string getTotalDataFromView {
            get {
                return ResourceManager.GetString("getTotalDataFromView", resourceCulture);
            }
        }
        
        internal static string insertCategory {
            get {
                return ResourceManager.GetString("insertCategory", resourceCulture);
            }
        }
        
        internal static string insertComment {
            get {
                return ResourceManager.GetString("insertComment", resourceCulture);
            }
        }
        
        internal static string insertMetaComment {
            get {
                return ResourceManager.GetString("insertMetaComment", resourceCulture);
            }
        }
        
        internal static string insertTask {
            get {
                return ResourceManager.GetString("insertTask", resourceCulture);
            }
        }
        
        internal static string insertTimeArea {
            get {
                return ResourceManager.GetString("insertTimeArea", resourceCulture);
            }
        }
        
        internal static string isRepeatTask {
            get {
                return ResourceManager.GetString("isRepeatTask", resourceCulture);
            }
        }
        
        internal static string searchTasks {
            get {
                return ResourceManager.GetString("searchTasks", resourceCulture);
            }
        }
        
        internal static string setRepeatTask {
            get {
                return ResourceManager.GetString("setRepeatTask", resourceCulture);
            }
        }
        
        internal static string startTask {
            get {
                return ResourceManager.GetString("startTask", resourceCulture);
            }
        }
        
        internal static string suppressCompleteTask {
            get {
                return ResourceManager.GetString("suppressCompleteTask", resourceCulture);
            }
        }
        
        internal static string updateProject {
            get {
                return ResourceManager.GetString("updateProject", resourceCulture);
            }
        }
        
        internal static string updateTask {
            get {
                return ResourceManager.GetString("updateTask", resourceCulture);
            }
        }
        
        internal static string updateToday {
            get {
                return ResourceManager.GetString("updateToday", resourceCulture);
            }
        }
    }
}
