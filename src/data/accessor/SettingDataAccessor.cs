/*
 * Reads and writes settings through the shared task database connection: the stored today date and
 * the log mode. A single instance is created lazily on first access to getObject and then reused.
 * Reads start from a default and overwrite it only when the query returns a row, so an empty
 * result still yields a value. Writes return the connection's success flag.
 */
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.accessor
{
    /// <summary>
    /// 設定情報のDataAccessorクラス。
    /// </summary>
    public class SettingDataAccessor
    {
        private static SettingDataAccessor innerObject;
        private SettingDataAccessor() { }
        public static SettingDataAccessor getObject
        {
            get
            {
                // The instance is built on first use and reused afterwards. The constructor is
                // private, so this getter is the only way to obtain one.
                if (innerObject == null)
                    innerObject = new SettingDataAccessor();
                return innerObject;
            }
        }

        /// <summary>
        /// TODAY日付の取得を行う
        /// </summary>
        /// <returns>TODAY日付</returns>
        public DateComponent getToday()
        {
            // Falls back to the machine's current date when the query returns no rows. A stored
            // value is parsed as a date separated by slashes.
            DateComponent todayData = new DateComponent(DateTime.Now);

            //SQLを実行
            TaskDBConnection.Connection.selectData(SqlDictionary.getToday, (reader) =>
            {
                // Only the first row is read.
                if (reader.HasRows)
                {
                    // データアクセス
                    reader.Read();
                    todayData = new DateComponent(reader["TODAY"].ToString(), '/');
                }
            });

            //データを取得した場合はその値を返す。
            return todayData;
        }

        /// <summary>
        /// 今日を更新
        /// </summary>
        /// <param name="dateComp">今日の日付</param>
        /// <returns>成功、失敗の真偽値</returns>
        public bool setToday(DateComponent dateComp)
        {
            List<object> parameters = new List<object>();
            // The date goes to the update as a single string parameter in yyyy-MM-dd form.
            parameters.Add(dateComp.getDateString("yyyy-MM-dd"));
            return TaskDBConnection.Connection.updateData(SqlDictionary.updateToday, parameters);
        }

        /// <summary>
        /// ログモードを取得する。
        /// </summary>
        /// <returns>設定されているログモード(初期値 error)</returns>
        public LogMode getLogMode()
        {
            LogMode retVal = LogMode.Error;

            //SQLを実行
            TaskDBConnection.Connection.selectData(SqlDictionary.getLogMode, (reader) =>
            {
                if (reader.HasRows)
                {
                    // データアクセス
                    reader.Read();
                    //Trace, Debug だけ上書きする。

                    string logModeStr = reader["LOGMODE"].ToString();
                    // Matching ignores case. Only trace and debug replace the Error default, so
                    // any other stored value, including error, yields Error.
                    if (string.Equals(logModeStr.ToLower(), "trace"))
                    {
                        retVal = LogMode.Trace;
                    }
                    else if (string.Equals(logModeStr.ToLower(), "debug"))
                    {
                        retVal = LogMode.Debug;
                    }
                }
            });

            //データを取得した場合はその値を返す。
            return retVal;

        }

        /// <summary>
        /// メタテーブルのログモードをTRACEに変更する。
        /// </summary>
        /// <returns></returns>
        public bool changeLogModeToTrace()
        {
            // Each mode change runs a fixed statement with no parameters and returns the
            // connection's success flag.
            return TaskDBConnection.Connection.updateData(SqlDictionary.changeTraceMode);
        }

        /// <summary>
        /// メタテーブルのログモードをERRORに変更する。
        /// </summary>
        /// <returns></returns>
        public bool changeLogModeToError()
        {
            return TaskDBConnection.Connection.updateData(SqlDictionary.changeErrorMode);
        }

        /// <summary>
        /// メタテーブルのログモードをDEBUGに変更する。
        /// </summary>
        /// <returns></returns>
        public bool changeLogModeToDebug()
        {
            return TaskDBConnection.Connection.updateData(SqlDictionary.changeDebugMode);
        }
    }
}
