/*
 * Maps task rows from the task database to TaskData objects and writes changes back, all through
 * TaskDBConnection.Connection. Reads pass a SQL text from SqlDictionary, a positional argument
 * list and a TransitData callback that fills variables captured by the lambda, which are returned
 * once selectData comes back. Writes hand their argument list to updateData and return its bool.
 * Most list queries share the private getTaskList mapper, while getTask maps its own column set.
 * Dates are sent as yyyy-MM-dd strings and read back through DateComponent with '/' as the
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

using com.rennebex.kybernetes.data.DAO;
using System.Resources;
using com.rennebex.kybernetes.data.connection;

namespace com.rennebex.kybernetes.data.accessor
{
    public class TaskDataAccessor
    {
        /// <summary>
        /// 自身を保持
        /// </summary>
        private static TaskDataAccessor accessor = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private TaskDataAccessor()
        {
        }

        /// <summary>
        /// 用途取得
        /// </summary>
        public static TaskDataAccessor getObject
        {
            get
            {
                // Created on first access and reused by every later call; the private constructor
                // leaves this property as the only way to get an instance.
                if (accessor == null)
                {
                    accessor = new TaskDataAccessor();
                }
                return accessor;
            }
        }

        /// <summary>
        /// 当日表取得処理
        /// </summary>
        /// <returns></returns>
        public List<TaskData> getToDayTaskList()
        {
            // The public list getters differ only in SQL text and arguments; all row mapping is
            // done by getTaskList.
            return getTaskList(SqlDictionary.getTodayList, new List<object>());
        }

        /// <summary>
        /// 日付指定取得
        /// </summary>
        public List<TaskData> getDailyTaskList(DateComponent date)
        {
            List<object> arg = new List<object>();
            // Sent as a yyyy-MM-dd string, the same form insertTask, updateTask and delayTask
            // write.
            arg.Add(date.getDateString("yyyy-MM-dd"));
            return getTaskList(SqlDictionary.getDailyList, arg);
        }

        /// <summary>
        /// 来週リスト取得
        /// </summary>
        public List<TaskData> getPwdTaskList()
        {
            return getTaskList(SqlDictionary.getPwdList, new List<object>());
        }

        /// <summary>
        /// 1件取得
        /// </summary>
        public TaskData getTask(int sortId)
        {
            List<object> arg = new List<object>();
            arg.Add(sortId);
            TaskData result = null;
            TaskDBConnection.Connection.selectData(SqlDictionary.getOneTask, arg,
                new TransitData(reader =>
                {
                    // No matching row leaves result null; otherwise only the first row is read.
                    if (reader.HasRows)
                    {
                        result = new TaskData();
                        reader.Read();
                        // Each integer column goes through ToString and then Convert.ToInt32, so
                        // an empty or non-numeric value throws FormatException inside the
                        // callback.
                        result.TaskID = Convert.ToInt32(reader["TASKID"].ToString());
                        result.SortID = Convert.ToInt32(reader["SORTID"].ToString());
                        result.DoDate = new DateComponent(reader["DODATE"].ToString(), '/');
                        result.TimeArea = reader["TIMEAREA"].ToString();
                        // Unlike getTaskList, this maps CATEGID but not HASCOMMENT, COMMENT or
                        // FRCOLOR, so HasComment, Comment and FrColor are not set here.
                        result.CategID = Convert.ToInt32(reader["CATEGID"].ToString());
                        result.Category = reader["CATEGORY"].ToString();
                        result.Contents = reader["CONTENTS"].ToString();
                        result.ForecastMin = Convert.ToInt32(reader["FORCASTMIN"].ToString());
                        result.StartTime = new TimeComponent(reader["STARTTIME"].ToString());
                        result.EndTime = new TimeComponent(reader["ENDTIME"].ToString());
                        result.IsRepeat = Convert.ToInt32(reader["REPEATFLG"].ToString());
                        result.Project = reader["PROJECT"].ToString();
                        result.Tags = reader["TAGS"].ToString();
                    }
                }));

            return result;
        }


        /// <summary>
        /// タスクリスト取得
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private List<TaskData> getTaskList(string sql,List<object> args)
        {
            List<TaskData> resultList = new List<TaskData>();

            TaskDBConnection.Connection.selectData(sql,args,new TransitData(reader =>
            {
                // Every row becomes a new TaskData, added in the order the reader returns rows; no
                // rows gives an empty list.
                while (reader.Read())
                {
                    TaskData result = new TaskData();
                    result.TaskID = Convert.ToInt32(reader["TASKID"].ToString());
                    result.SortID = Convert.ToInt32(reader["SORTID"].ToString());
                    result.DoDate = new DateComponent(reader["DODATE"].ToString(), '/');
                    result.TimeArea = reader["TIMEAREA"].ToString();
                    result.Category = reader["CATEGORY"].ToString();
                    result.Contents = reader["CONTENTS"].ToString();
                    result.ForecastMin = Convert.ToInt32(reader["FORCASTMIN"].ToString());
                    result.StartTime = new TimeComponent(reader["STARTTIME"].ToString());
                    result.EndTime = new TimeComponent(reader["ENDTIME"].ToString());
                    result.IsRepeat = Convert.ToInt32(reader["REPEATFLG"].ToString());
                    result.HasComment = Convert.ToInt32(reader["HASCOMMENT"].ToString());
                    result.Project = reader["PROJECT"].ToString();
                    result.Tags = reader["TAGS"].ToString();
                    result.Comment = reader["COMMENT"].ToString();
                    // FRCOLOR is converted only when CATEGORY is non-empty, so for a task without
                    // a category FrColor is left unset and an empty FRCOLOR is never parsed.
                    if (result.Category != string.Empty)
                    {
                        result.FrColor = Convert.ToInt32(reader["FRCOLOR"].ToString());
                    }
                    resultList.Add(result);
                }
            }));

            return resultList;

        }

        /// <summary>
        /// タスクIDの最大値を返す
        /// </summary>
        /// <returns></returns>
        public int getMaxTaskID()
        {
            int maxID = 0;
            // With no row the result stays 0; a NULL NEXTID reads as an empty string through
            // ToString and gives 1, otherwise the value is parsed as is.
            TaskDBConnection.Connection.selectData(SqlDictionary.getMaxIDofTask, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    string strID = reader["NEXTID"].ToString();
                    if (string.IsNullOrEmpty(strID))
                    {
                        maxID = 1;
                    }
                    else
                    {
                        maxID = Convert.ToInt32(strID);
                    }
                }
            }));

            return maxID;
        }

        /// <summary>
        /// DoIDの最大値を返す
        /// </summary>
        /// <returns></returns>
        public int getMaxSortID()
        {
            int maxSortID = 0;
            // Same pattern as getMaxTaskID, but the fallback for an empty value is 10, the first
            // number renumAllTasks assigns.
            TaskDBConnection.Connection.selectData(SqlDictionary.getMaxSortID, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    string strID = reader["NEXTSORTID"].ToString();
                    if (string.IsNullOrEmpty(strID))
                    {
                        maxSortID = 10;
                    }
                    else
                    {
                        maxSortID = Convert.ToInt32(strID);
                    }
                }
            }));

            return maxSortID;
        }

        /// <summary>
        /// 指定された日付の実績開始時間の最大値を返す
        /// </summary>
        /// <param name="date">日付</param>
        /// <returns>スタート時間の最大値</returns>
        public TimeComponent getNextStartTime(DateComponent date)
        {
            // A null date returns null without running the query.
            if (date == null)
            {
                return null;
            }

            List<object> arg = new List<object>();
            arg.Add(date.getDateString("yyyy-MM-dd"));
            TimeComponent endDate = null;

            TaskDBConnection.Connection.selectData(SqlDictionary.getNextStartTime, arg, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    // The value comes from the MAXENDTIME column; with no row the method returns
                    // null.
                    endDate = new TimeComponent(reader["MAXENDTIME"].ToString());
                }
            }));

            return endDate;
        }

        /// <summary>
        /// タスク情報をINSERT
        /// </summary>
        public bool insertTask(TaskData data)
        {
            // Arguments are positional, so this order must match the insertTask statement: task
            // ID, sort ID, date, upper-cased time area, category ID, contents, forecast minutes; a
            // null TimeArea makes ToUpper throw.
            List<object> arg = new List<object>();
            arg.Add(data.TaskID);
            arg.Add(data.SortID);
            arg.Add(data.DoDate.getDateString("yyyy-MM-dd"));
            arg.Add(data.TimeArea.ToUpper());
            arg.Add(data.CategID);
            arg.Add(data.Contents);
            arg.Add(data.ForecastMin);

            return TaskDBConnection.Connection.updateData(SqlDictionary.insertTask, arg);
        }

        /// <summary>
        /// タスク情報をUpdate
        /// </summary>
        public bool updateTask(TaskData data)
        {
            List<object> arg = new List<object>();
            // SortID is added last, after the five changed fields; TimeArea is upper-cased here as
            // on insert.
            arg.Add(data.DoDate.getDateString("yyyy-MM-dd"));
            arg.Add(data.TimeArea.ToUpper());
            arg.Add(data.CategID);
            arg.Add(data.Contents);
            arg.Add(data.ForecastMin);
            arg.Add(data.SortID);

            return TaskDBConnection.Connection.updateData(SqlDictionary.updateTask, arg);

        }

        /// <summary>
        /// タスク開始時刻を設定
        /// </summary>
        public bool startTask(int id, TimeComponent startTime)
        {
            List<object> arg = new List<object>();
            // The time is stored as TimeComponent's ToString text, followed by the id.
            arg.Add(startTime.ToString());
            arg.Add(id);

            return TaskDBConnection.Connection.updateData(SqlDictionary.startTask, arg);
        }

        /// <summary>
        /// タスク終了時刻を設定
        /// </summary>
        public bool endTask(int id, TimeComponent endTime)
        {
            List<object> arg = new List<object>();
            arg.Add(endTime.ToString());
            arg.Add(id);

            return TaskDBConnection.Connection.updateData(SqlDictionary.endTask, arg);
        }

        /// <summary>
        /// タスクが繰返し対象か
        /// </summary>
        public bool isRepeatTask(int id)
        {
            // Only a REPEATFLG of exactly 1 counts as repeating; 0, any other number or no row all
            // give false.
            bool retval = false;
            List<object> arg = new List<object>();
            arg.Add(id);

            TaskDBConnection.Connection.selectData(SqlDictionary.isRepeatTask, arg, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    int check = Convert.ToInt32(reader["REPEATFLG"].ToString());
                    if (check == 1)
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }
            }));
            return retval;
        }

        /// <summary>
        /// タスクを繰り返すかどうか設定する
        /// </summary>
        /// <param name="id">TaskID</param>
        /// <param name="isRepeat">繰り返すかどうか</param>
        public bool setRepeatTask(int id, bool isRepeat)
        {
            List<object> arg = new List<object>();

            // Stored as 1 or 0, which matches the check in isRepeatTask.
            int checkValue = isRepeat ? 1 : 0;
            arg.Add(checkValue);
            arg.Add(id);
            return TaskDBConnection.Connection.updateData(SqlDictionary.setRepeatTask, arg);
        }

        /// <summary>
        /// タスクを削除
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public bool deleteTask(int from, int to)
        {
            List<object> arg = new List<object>();
            // The from and to bounds are passed in the same order as in countDeleteTargetTask,
            // which can be called with the same pair to get a row count first.
            arg.Add(from);
            arg.Add(to);
            return TaskDBConnection.Connection.updateData(SqlDictionary.deleteTasks, arg);
        }


        /// <summary>
        /// 残存表をリナンバ
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool renumAllTasks(List<TaskData> data)
        {
            // トランザクションを貼る
            List<MultiSQLRunnningBean> commandList = new List<MultiSQLRunnningBean>();
            // Numbers follow list order in steps of 10, e.g. three tasks get 10, 20 and 30; each
            // update is keyed by the TaskID of that list entry.
            for (int counter = 0; counter < data.Count; counter++)
            {
                int newNum = (counter + 1) * 10;

                string sql = SqlDictionary.changeTaskNo;
                List<object> arg = new List<object>();
                arg.Add(newNum);
                arg.Add(data[counter].TaskID);
                MultiSQLRunnningBean command = new MultiSQLRunnningBean(sql, arg);

                commandList.Add(command);
            }

            // 完了は全件移動
            MultiSQLRunnningBean suppressCommand = new MultiSQLRunnningBean(SqlDictionary.suppressCompleteTask, new List<object>());
            // Added after all the renumbering commands, so it comes last in the list handed to the
            // list overload of updateData.
            commandList.Add(suppressCommand);



            return TaskDBConnection.Connection.updateData(commandList);
        }

        /// <summary>
        /// タスクを繰り下げる
        /// </summary>
        /// <param name="id">対象IDをSortID</param>
        /// <param name="nextDay">繰り越し日付</param>
        /// <returns>更新結果</returns>
        public bool delayTask(int id, DateComponent nextDay)
        {
            List<object> arg = new List<object>();
            // New date first, then id, matching the order the delayTask statement takes.
            arg.Add(nextDay.getDateString("yyyy-MM-dd"));
            arg.Add(id);

            return TaskDBConnection.Connection.updateData(SqlDictionary.delayTask, arg);
        }

        /// <summary>
        /// Taskの項番を入れ替え
        /// </summary>
        /// <param name="targetTaskID"></param>
        /// <param name="after"></param>
        public bool changeNumber(int targetTaskID, int after)
        {
            List<object> arg = new List<object>();
            // Uses the same changeTaskNo SQL and argument order as renumAllTasks, but as a single
            // update: new number first, then TaskID.
            arg.Add(after);
            arg.Add(targetTaskID);

            return TaskDBConnection.Connection.updateData(SqlDictionary.changeTaskNo, arg);
        }

        /// <summary>
        /// 作業区分を変更
        /// </summary>
        /// <param name="targetSortID"></param>
        /// <param name="nextArea"></param>
        /// <returns></returns>
        public bool changeArea(int targetSortID, string nextArea)
        {
            List<object> arg = new List<object>();
            // The new area is passed as given, without the ToUpper used by insertTask and
            // updateTask.
            arg.Add(nextArea);
            arg.Add(targetSortID);
            return TaskDBConnection.Connection.updateData(SqlDictionary.changeAreaOfTask, arg);
        }

        /// <summary>
        /// 開始・終了・所要・経過をクリアする
        /// </summary>
        /// <param name="targetSortID"></param>
        /// <returns></returns>
        public bool clearStartEnd(int targetSortID)
        {
            List<object> arg = new List<object>();
            arg.Add(targetSortID);
            // Only the sort ID is passed to the clearTime statement.
            return TaskDBConnection.Connection.updateData(SqlDictionary.clearTime, arg);
        }

        /// <summary>
        /// 全件取得
        /// </summary>
        /// <returns></returns>
        public List<TaskData> getAllTaskList()
        {
            return getTaskList(SqlDictionary.getAllList, new List<object>());
        }

        /// <summary>
        /// 残存取得
        /// </summary>
        /// <returns></returns>
        public List<TaskData> getRemainTaskList()
        {
            return getTaskList(SqlDictionary.getRemainList, new List<object>());
        }

        /// <summary>
        /// 本日進行中タスク
        /// </summary>
        /// <returns></returns>
        public List<TaskData> getGoingTaskList()
        {
            return getTaskList(SqlDictionary.getGoingList, new List<object>());
        }

        /// <summary>
        /// タスク検索
        /// </summary>
        /// <param name="searchWord">検索キーワード</param>
        public List<TaskData> findTask(string searchWord)
        {
            // Wraps the word in % for a LIKE match anywhere, e.g. "abc" becomes "%abc%"; the same
            // pattern fills all four placeholders, and any % or _ inside the word is passed on
            // unchanged.
            string lockon = '%' + searchWord + '%';
            List<object> args = new List<object>()
            { lockon,lockon,lockon,lockon };
            return getTaskList(SqlDictionary.searchTasks, args);

        }

        /// <summary>
        /// 削除件数取得
        /// </summary>
        /// <returns></returns>
        public int countDeleteTargetTask(int from, int to)
        {
            List<object> args = new List<object>();
            args.Add(from);
            args.Add(to);
            int retVal = 0;
            // Returns 0 when no row comes back.
            TaskDBConnection.Connection.selectData(SqlDictionary.countBeforeDelete, args, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    retVal = Convert.ToInt32(reader["COUNT"].ToString());
                }
            }));

            return retVal;
        }

        /// <summary>
        /// ToDoIDからSortIDを取得する
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public int getSortIDFromTaskID(int taskID)
        {
            List<object> args = new List<object>()
            {
                taskID
            };
            int retVal = 0;
            // When no task matches, 0 is returned.
            TaskDBConnection.Connection.selectData(SqlDictionary.getSortIDFromTaskID, args, new TransitData(reader =>
            {
                if (reader.HasRows)
                {
                    reader.Read();
                    retVal = Convert.ToInt32(reader["SORTID"].ToString());
                }
            }));

            return retVal;

        }

        /// <summary>
        /// プロジェクト更新
        /// </summary>
        /// <param name="targetSortID"></param>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public bool updateProjectofTask(int targetSortID, string projectName)
        {
            // Project name first, then sort ID, the order updateProject takes them.
            List<object> args = new List<object>()
            {
                projectName,targetSortID
            };
            return TaskDBConnection.Connection.updateData(SqlDictionary.updateProject, args);
        }

        /// <summary>
        /// プロジェクトリスト
        /// </summary>
        /// <returns></returns>
        public List<SimpleDataBean> getProjectList()
        {
            List<SimpleDataBean> retList = new List<SimpleDataBean>();
            TaskDBConnection.Connection.selectData(SqlDictionary.findProject, new TransitData(reader =>
            {
                // Rows whose PROJECT is empty or NULL are skipped; each kept name fills both
                // SimpleDataBean arguments.
                while (reader.Read())
                {
                    string projectName = reader["PROJECT"].ToString();
                    if (!string.IsNullOrEmpty(projectName))
                    {
                        SimpleDataBean data = new SimpleDataBean(projectName, projectName);
                        retList.Add(data);
                    }
                }
            }));
            return retList;
        }

        /// <summary>
        /// タグ更新処理
        /// </summary>
        /// <param name="targetSortID"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool updateTagofTask(int targetSortID, string tag)
        {
            // The tag is passed raw, as a %tag% pattern, raw again and then the sort ID, e.g. tag
            // "x" gives "x", "%x%", "x", id.
            string lockon = '%' + tag + '%';
            List<object> args = new List<object>()
            {                tag,lockon,tag,targetSortID    };
            return TaskDBConnection.Connection.updateData(SqlDictionary.addTag, args);
        }

        /// <summary>
        /// タグリスト取得
        /// </summary>
        /// <returns></returns>
        public List<SimpleDataBean> getTagList()
        {
            List<string> wkList = new List<string>();
            TaskDBConnection.Connection.selectData(SqlDictionary.findTags, new TransitData(reader =>
            {
                while (reader.Read())
                {
                    // TAGS holds comma-separated names, e.g. "a,b" adds a and b; an empty or NULL
                    // column adds one empty string, because splitting an empty string yields a
                    // single empty element.
                    string tags = reader["TAGS"].ToString();
                    foreach (string tag in tags.Split(','))
                    {
                        wkList.Add(tag);
                    }
                }
            }));
            // Removes duplicates across tasks so a tag shared by several tasks appears once; names
            // are not trimmed, so "a, b" yields " b", which counts as different from "b".
            string[] distinctTags = wkList.Distinct().ToArray();
            List<SimpleDataBean> retList = new List<SimpleDataBean>();
            foreach (string tag in distinctTags)
            {
                retList.Add(new SimpleDataBean(tag, tag));
            }
            return retList;
        }

        /// <summary>
        /// タグ削除処理
        /// </summary>
        /// <param name="targetSortID"></param>
        /// <returns></returns>
        public bool clearTagOfTask(int targetSortID)
        {
            List<object> args = new List<object>()
            {   targetSortID    };
            // Only the sort ID is passed; no tag value is needed.
            return TaskDBConnection.Connection.updateData(SqlDictionary.clearTags, args);
        }
    }
}
