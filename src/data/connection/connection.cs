using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;


using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.data.connection
{
    /// <summary>
    /// Every call opens and closes its own connection to the file named by targetDbFile. No
    /// connection is held between calls.
    /// </summary>
    public abstract class DBConnection
    {

        public abstract string targetDbFile();

        /// <summary>
        /// 検索を行います
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">パラメータ</param>
        /// <param name="transition">取得結果の受け取り処理</param>
        public void selectData(string sql, List<object> parameters, TransitData transition)
        {
            // Only the SQL text is logged, never the parameter values.
            KybernetesLogger.Log.debug("SQL:" + sql);

            try
            {
                using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + targetDbFile()))
                {
                    cn.Open();

                    using (SQLiteCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = sql;

                        // Parameters are unnamed and added in list order, so they bind by
                        // position. The list order must match the placeholder order in sql.
                        foreach (object param in parameters)
                        {
                            SQLiteParameter tmpParam = cmd.CreateParameter();
                            tmpParam.Value = param;
                            cmd.Parameters.Add(tmpParam);
                        }

                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // The reader is disposed as soon as the callback returns, so the
                            // callback must copy out everything it needs.
                            transition(reader);
                        }
                    }
                    cn.Close();
                }
            }
            catch (SQLiteException e)
            {
                // Query failures are rethrown wrapped. The update methods instead log and return
                // false.
                throw new KybernetesApplicationException(e);
            }
        }

        public void selectData(string sql, TransitData transition)
        {
            selectData(sql, new List<object>(), transition);
        }

        /// <summary>
        /// データを更新します。
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">パラメータ</param>
        public bool updateData(string sql, List<object> parameters)
        {

            KybernetesLogger.Log.debug("SQL:" + sql);

            try
            {

                using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + targetDbFile()))
                {
                    cn.Open();

                    // Commit is reached only if ExecuteNonQuery succeeds. An exception disposes
                    // the transaction uncommitted, which rolls it back.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = cn.CreateCommand())
                        {
                            cmd.CommandText = sql;

                            foreach (object param in parameters)
                            {
                                SQLiteParameter tmpParam = cmd.CreateParameter();
                                tmpParam.Value = param;
                                cmd.Parameters.Add(tmpParam);
                            }

                            // The affected row count is not checked, so a statement matching zero
                            // rows still returns true.
                            int resultCount = cmd.ExecuteNonQuery();
                        }

                        tran.Commit();

                    }
                    cn.Close();

                }
                return true;
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is caught here; any other exception propagates to the
                // caller.
                KybernetesLogger.Log.error(e.StackTrace);
                return false;
            }
        }

        public bool updateData(string sql)
        {
            return updateData(sql, new List<object>());
        }

        // メンテナンス用開放メソッド
        public bool maintainanceData()
        {
            try
            {

                using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + targetDbFile()))
                {
                    // VACUUM cannot run inside a transaction, so it is executed directly without
                    // one.
                    cn.Open();
                    using (SQLiteCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "VACUUM";
                        cmd.ExecuteScalar();
                    }
                }
                return true;
            }
            catch (SQLiteException e)
            {
                KybernetesLogger.Log.error(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// All statements share one transaction and run in list order. If any statement throws,
        /// none of them are kept. An empty list commits nothing and returns true.
        /// </summary>
        public bool updateData(List<MultiSQLRunnningBean> updateList)
        {
            try
            {

                using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + targetDbFile()))
                {
                    cn.Open();

                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {

                        foreach (MultiSQLRunnningBean bean in updateList)
                        {

                            KybernetesLogger.Log.debug("SQL:" + bean.SQL);

                            using (SQLiteCommand cmd = cn.CreateCommand())
                            {

                                cmd.CommandText = bean.SQL;

                                foreach (object param in bean.Parameters)
                                {
                                    SQLiteParameter tmpParam = cmd.CreateParameter();
                                    tmpParam.Value = param;
                                    cmd.Parameters.Add(tmpParam);
                                }

                                int resultCount = cmd.ExecuteNonQuery();
                            }
                        }

                        tran.Commit();
                    }
                    cn.Close();
                }
                return true;
            }
            catch (SQLiteException e)
            {
                KybernetesLogger.Log.error(e.StackTrace);
                return false;
            }
        }
    }



    /// <summary>timed-taskのデータ領域に対する接続</summary>
    public class TaskDBConnection : DBConnection
    {
        private static TaskDBConnection connection;

        public override string targetDbFile()
        {
            // Relative path, resolved against the process working directory.
            return "user.db";
        }

        private TaskDBConnection()
        {
        }

        public static TaskDBConnection Connection
        {
            get
            {
                // Created on first access and reused afterwards.
                if (connection == null)
                {
                    connection = new TaskDBConnection();
                }

                return connection;
            }
            private set
            {
            }
        }
    }
}
