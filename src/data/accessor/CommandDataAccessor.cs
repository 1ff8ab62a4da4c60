/*
 * Reads command definitions from the settings database through one lazily created instance. Each
 * method passes a query from CommandSqlDictionary and a parameter list to
 * SettingDBConnection.selectData, together with a callback that copies the reader's rows into a
 * local variable; that variable is returned after selectData comes back. Single-item lookups
 * return null when no row matches, while list and text results come back empty.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;
using com.rennebex.kybernetes.data.connection;
using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.accessor
{
    public class CommandDataAccessor
    {
        /// <summary>
        /// Created on the first read of getObject and returned by every later read; the getter does
        /// no locking.
        /// </summary>
        private static CommandDataAccessor accessor = null;
        public static CommandDataAccessor getObject
        {
            get
            {
                if (accessor == null)
                {
                    accessor = new CommandDataAccessor();
                }
                return accessor;
            }
        }

        /// <summary>
        /// Private, so getObject is the only way to obtain an instance.
        /// </summary>
        private CommandDataAccessor()
        {
        }

        /// <summary>
        /// コマンド文字列からコマンドの情報を返却 
        /// </summary>
        /// <param name="commandStr"></param>
        /// <returns></returns>
        public CommandData getCommandData(String commandStr)
        {
            // Stays null when no row matches commandStr, because only the callback assigns it.
            CommandData result = null;

            List<Object> arguments = new List<object>();
            arguments.Add(commandStr);

            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getCommand,
                                                arguments, 
                                                delegate(SQLiteDataReader reader)
                                                {
                                                    // Only the first row is read and any further matches
                                                    // are ignored. CmdStr is taken from the input
                                                    // string, not from the database.
                                                    if (reader.HasRows)
                                                    {
                                                        result = new CommandData();
                                                        reader.Read();
                                                        // Columns are copied as text via ToString, so a
                                                        // database null becomes an empty string.
                                                        result.TargetClass = reader["TARGETCLASS"].ToString();
                                                        result.ArgClass = reader["ARGCLASS"].ToString();
                                                        result.CmdStr = commandStr;
                                                    }
                                                });

            return result;
        }

        /// <summary>
        /// ヘルプデータの一覧を返す(要約のみ)
        /// </summary>
        /// <returns></returns>
        public List<HelpData> getAllHelp()
        {
            // 結果返却用のリスト
            List<HelpData> allHelp = new List<HelpData>();

            SettingDBConnection.Connection.selectData(CommandSqlDictionary.HELPALL,
                                              new List<Object>(),
                                              delegate(SQLiteDataReader reader)
                                              {
                                                  // Each row becomes one summary-only HelpData; with
                                                  // no rows the list is returned empty.
                                                  while (reader.Read())
                                                  {
                                                      HelpData addItem = new HelpData(reader["CMDSTR"].ToString(),
                                                                                      reader["SUMMARY"].ToString());
                                                      allHelp.Add(addItem);
                                                  }
                                              }
                                              );
            return allHelp;
        }

        /// <summary>
        /// コマンド名をもとにヘルプ情報を返す
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public HelpData getHelpData(String cmdStr)
        {
            // The command name is the only bound parameter of the help query.
            List<Object> args = new List<Object>();
            args.Add(cmdStr);

            HelpData retVal = null;
            // 該当するコマンドのヘルプ情報を取得
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getHelp,
                                               args, 
                                               delegate(SQLiteDataReader reader)
                                               {
                                                   // Unlike getAllHelp, this also reads the Detail
                                                   // column. Only the first matching row is used, and
                                                   // null is returned when none matches.
                                                   if (reader.HasRows)
                                                   {
                                                       reader.Read();
                                                       retVal = new HelpData(reader["CMDSTR"].ToString(),
                                                                             reader["SUMMARY"].ToString(),
                                                                             reader["Detail"].ToString()
                                                                               );
                                                   }
                                               });
            return retVal;
        }

        /// <summary>
        /// 別名定義取得
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public String getAlies(String cmdStr)
        {
            List<Object> args = new List<Object>();
            args.Add(cmdStr);

            // Starts empty so the first value is added without a leading comma.
            String retStr = string.Empty;
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getLink,
                                               args,
                                               delegate(SQLiteDataReader reader)
                                               {
                                                   while (reader.Read())
                                                   {
                                                       // Values are joined with commas: rows "ls" and "dir"
                                                       // give "ls,dir". Because the test checks for empty
                                                       // text, a first value that is itself empty makes the
                                                       // next value start the string with no comma.
                                                       if (String.IsNullOrEmpty(retStr))
                                                       {
                                                           retStr += reader["link_command"].ToString();
                                                       }
                                                       else
                                                       {
                                                           retStr = retStr + "," + reader["link_command"].ToString();
                                                       }
                                                   }
                                               }
                                               );
            return retStr;
        }

        public List<SimpleDataBean> getDllList()
        {
            List<SimpleDataBean> retData = new List<SimpleDataBean>();

            // This overload takes no parameter list. Each LIB_NAME value is wrapped in a
            // SimpleDataBean, in the order the reader returns the rows.
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.searchDll,
                                                delegate(SQLiteDataReader reader){
                                                    while(reader.Read()){
                                                        retData.Add(new SimpleDataBean(reader["LIB_NAME"].ToString()));
                                                    }
                                                }
                                                );
            return retData;
        }
    }
}
