using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.SQLite;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;

namespace com.rennebex.kybernetes.data.accessor
{
    /// <summary>
    /// Single shared instance; every query goes through TaskDBConnection.
    /// </summary>
    public class CommentDataAccessor
    {
        private static CommentDataAccessor accessor;

        private CommentDataAccessor()
        {
        }

        public static CommentDataAccessor getObject
        {
            get
            {
                if (accessor == null)
                {
                    accessor = new CommentDataAccessor();

                }

                return accessor;
            }
        }


        //-------------------------------------------------------------------
        //
        //  SELECT
        //
        //-------------------------------------------------------------------

        private List<CommentData> getCommentInner(string sql, List<object> paramList)
        {
            // Every query used here must return the columns ID, TASKID, CREATETIME and COMMENT.
            List<CommentData> result = new List<CommentData>();

            TaskDBConnection.Connection.selectData(sql, paramList, delegate(SQLiteDataReader reader)
            {
                while (reader.Read())
                {

                    CommentData data = new CommentData();

                    data.CommentID = Convert.ToInt32(reader["ID"].ToString());

                    // A NULL TASKID reads back as an empty string, which Convert.ToInt32 would
                    // reject. It is mapped to 0 instead.
                    if (String.IsNullOrEmpty(reader["TASKID"].ToString()))
                    {
                        data.TaskID = 0;
                    }
                    else
                    {
                        data.TaskID = Convert.ToInt32(reader["TASKID"].ToString());
                    }
                    // CREATETIME is stored as text and parsed with the current culture.
                    data.CreateDate = Convert.ToDateTime(reader["CREATETIME"].ToString());
                    data.Comment = reader["COMMENT"].ToString();

                    result.Add(data);

                }

            });

            return result;

        }

        public List<CommentData> getComment(Int32 id)
        {
            List<object> queryParam = new List<object> { id };

            return getCommentInner(SqlDictionary.getComments, queryParam);
        }

        public List<CommentData> getComment()
        {
            return getCommentInner(SqlDictionary.getMetaComment, new List<object>());
        }


        public Boolean insertComment(CommentData data)
        {
            List<object> queryParam = new List<object>();
            // TaskID must come before Comment to match the placeholder order in insertComment.
            queryParam.Add(data.TaskID);
            queryParam.Add(data.Comment);

            return TaskDBConnection.Connection.updateData(SqlDictionary.insertComment, queryParam);
        }

        public Boolean insertMetaComment(string comment)
        {
            List<object> queryParam = new List<object> { comment };

            return TaskDBConnection.Connection.updateData(SqlDictionary.insertMetaComment, queryParam);
        }

        // タスクに属さないコメントの消去。
        public Boolean deleteCommentWithTask()
        {
            // Returns false only when SQLite reports an error.
            return TaskDBConnection.Connection.updateData(SqlDictionary.clearZombieComment);
        }


        public Boolean deleteDailyComment(DateComponent date)
        {

            // The date is passed as text in yyyy-MM-dd form, so it must match the stored textual
            // format for the comparison to hit.
            List<object> queryParam = new List<object> { date.getDateString("yyyy-MM-dd") };

            return TaskDBConnection.Connection.updateData(SqlDictionary.clearMetaComment, queryParam);
        }

        public Boolean deleteTaskComment(int taskID)
        {
            List<object> queryParam = new List<object> { taskID };

            return TaskDBConnection.Connection.updateData(SqlDictionary.clearTaskComment, queryParam);
        }

    }
}
