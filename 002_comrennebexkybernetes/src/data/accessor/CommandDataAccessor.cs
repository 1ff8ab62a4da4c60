/*
 * Reads command metadata from the settings database through the shared
 * SettingDBConnection.Connection. Each method passes a SQL text from CommandSqlDictionary, a
 * positional argument list and a TransitData callback to selectData. The callback reads rows into
 * local variables captured by the lambda, and the method returns those variables once selectData
 * comes back, so a null or empty result means the callback set nothing. A single instance is
 * created lazily through getObject and reused. The class holds no other state, so its methods can
 * be called in any order.
 */
using System.Collections.Generic;
using System.Data.SQLite;

using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;

namespace com.rennebex.kybernetes.data.accessor
{
    public class CommandDataAccessor
    {
        /// <summary>
        /// 自身を保持
        /// </summary>
        private static CommandDataAccessor accessor = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CommandDataAccessor()
        {
        }

        /// <summary>
        /// 用途取得
        /// </summary>
        public static CommandDataAccessor getObject
        {
            get
            {
                // The first access creates the instance and every later access returns that same
                // object; with the constructor private, getObject is the only way to obtain one.
                if (accessor == null)
                {
                    accessor = new CommandDataAccessor();
                }
                return accessor;
            }
        }

        /// <summary>
        /// コマンド情報取得
        /// </summary>
        /// <param name="commandStr"></param>
        /// <returns></returns>
        public CommandData getCommandData(string commandStr)
        {
            // Stays null when the query returns no rows, so callers must check for null before
            // reading TargetClass or ArgClass.
            CommandData result = null;
            
            List<object> arg = new List<object>();
            arg.Add(commandStr);
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getCommand, arg, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    result = new CommandData();
                    // Only the first row is read; any further matching rows are ignored.
                    reader.Read();
                    result.TargetClass = reader["TARGETCLASS"].ToString();
                    result.ArgClass = reader["ARGCLASS"].ToString();
                    // CmdStr is copied from the argument, not read from the row.
                    result.CmdStr = commandStr;
                }
            }));

            return result;
        }

        /// <summary>
        /// リストを返す
        /// </summary>
        /// <returns></returns>
        public List<HelpData> getAllHelp()
        {
            List<HelpData> allHelp = new List<HelpData>();

            SettingDBConnection.Connection.selectData(CommandSqlDictionary.HELPALL, new List<object>(), new TransitData(reader =>
            {
                // Each row becomes one HelpData holding only command and summary; no rows gives an
                // empty list, not null.
                while (reader.Read())
                {
                    HelpData info =
                        new HelpData(
                            reader["CMDSTR"].ToString(),
                            reader["SUMMARY"].ToString()
                            );

                    allHelp.Add(info);
                }
            }));
            return allHelp;
        }

        /// <summary>
        /// ヘルプデータ返呼出し
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public HelpData getHelpData(string cmdStr)
        {
            List<object> args = new List<object>();
            args.Add(cmdStr);
            HelpData retVal = null;            
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getHelp, args, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    // Uses the three-argument HelpData constructor so that Detail is included,
                    // unlike getAllHelp; with no matching row the method returns null.
                    retVal = 
                        new HelpData(reader["CMDSTR"].ToString(), 
                                     reader["SUMMARY"].ToString(),
                                     reader["Detail"].ToString());
                }
            }));


            return retVal;
        }

        /// <summary>
        /// 別名返呼出し
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public string getAlies(string cmdStr)
        {
            List<object> args = new List<object>();
            args.Add(cmdStr);

            string retStr = string.Empty;
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getLink, args, new TransitData(reader =>
            {
                // Joins every link_command value with commas, e.g. rows "x" and "y" give "x,y"; no
                // rows leave string.Empty.
                while (reader.Read())
                {
                    if (string.IsNullOrEmpty(retStr))
                    {
                        retStr += reader["link_command"].ToString();
                    }
                    else
                    {
                        retStr += "," + reader["link_command"].ToString();
                    }
                }
            }));
                

            return retStr;
        }

        /// <summary>
        /// 使用可能DLL取得
        /// </summary>
        public List<SimpleDataBean> getDllList()
        {
            List<SimpleDataBean> retData = new List<SimpleDataBean>();

            // Calls the selectData overload that takes no argument list; each row's LIB_NAME
            // becomes one SimpleDataBean, in row order.
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.searchDll, new TransitData(reader =>
            {
                while (reader.Read())
                {
                    retData.Add(new SimpleDataBean(reader["LIB_NAME"].ToString()));
                }
            }));
            return retData;
        }
            

    }
}
