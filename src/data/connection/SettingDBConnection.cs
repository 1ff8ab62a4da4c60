/*
 * Provides one lazily created connection whose database file is setting.db, reusing the base
 * DBConnection behaviour. The instance is reached only through Connection, since the constructor
 * is private and the setter discards any value.
 */
namespace com.rennebex.kybernetes.data.connection
{
    using System.Data.SQLite;

    /// <summary>
    /// タスクデータベース接続クラス
    /// </summary>
    internal class SettingDBConnection : DBConnection
    {
        private static SettingDBConnection connection;
        
        private SettingDBConnection() : base() {
            
        }

        /// <summary>
        /// TASKテーブルにアクセスする為のコネクション
        /// </summary>
        public static SettingDBConnection Connection {
            get
            {
                if (connection == null)
                {
                    connection = new SettingDBConnection();
                }
                return SettingDBConnection.connection;
            }
            // The empty setter ignores assignments, so the instance is never replaced.
            private set
            {
            }
        }

        /// <summary>
        /// アタッチ用のDBファイルの取得
        /// </summary>
        /// <returns>プロジェクトsetting.db</returns>
        public override string targetDbFile()
        {
            return "setting.db";
        }
    }
}
