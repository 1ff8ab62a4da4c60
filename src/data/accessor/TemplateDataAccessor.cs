/*
 * Stores and lists task templates in the task database through one lazily created instance.
 * addTemplate copies a template from an existing task row, and getAllTemplate reads every template
 * together with its category name.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.data.accessor
{
    public class TemplateDataAccessor
    {

        #region シングルトン設定
        private static TemplateDataAccessor _innerObj = null;

        public static TemplateDataAccessor getObject
        {
            get
            {
                if (_innerObj == null)
                {
                    _innerObj = new TemplateDataAccessor();
                }
                return _innerObj;
            }
        }

        private TemplateDataAccessor()
        {
        }
        #endregion

        public void addTemplate(TaskData data)
        {
            // ベースはデータのIDで指定する（テンプレートに変な値が入ることを保護するため）
            // また、コピーを自動で行うのでベースにないものは作らない
            String sql = "INSERT INTO " +
                         "TBL_TEMPLATE(" +
                             "CATEGID," +
                             "CONTENTS," +
                             "FORCASTMIN," +
                             "PROJECT," +
                             "TAGS) " +
                             "SELECT " +
                                "CATEGID," +
                                "CONTENTS," +
                                "FORCASTMIN," +
                                "PROJECT," +
                                "TAGS " +
                             "FROM TBL_TASKS WHERE TASKID=?";

            // Only data.TaskID is used, bound to the ? placeholder. The copied columns come from
            // the stored task row, so if no row has that ID nothing is inserted. TEMPLATEID is not
            // supplied by this statement.
            TaskDBConnection.Connection.updateData(sql, new List<Object>() { data.TaskID });
        }

        public List<TemplateData> getAllTemplate()
        {
            // 全てのテンプレートを保持したリスト
            List<TemplateData> retList = new List<TemplateData>();

            // This overload takes no parameters. The inner join on CATEGID leaves out any template
            // whose category has no row in TBL_CATEGORY.
            TaskDBConnection.Connection.selectData(
                "SELECT TEMPLATEID,T.CATEGID,CATEGORY,CONTENTS,FORCASTMIN,PROJECT,TAGS FROM TBL_TEMPLATE T,TBL_CATEGORY c WHERE T.CATEGID = C.CATEGID",
                delegate(SQLiteDataReader reader)
                {
                    while (reader.Read())
                    {
                    TemplateData addTemplate = new TemplateData();
                    // Numeric columns are turned into text and parsed with Convert.ToInt32, so a
                    // non-numeric value throws a FormatException. A database null becomes empty
                    // text, which also throws.
                    addTemplate.TemplateId = Convert.ToInt32(reader["TEMPLATEID"].ToString());
                    addTemplate.CategID = Convert.ToInt32(reader["CATEGID"].ToString());
                    addTemplate.Category = reader["CATEGORY"].ToString();
                    addTemplate.Contents = reader["CONTENTS"].ToString();
                    addTemplate.ForecastMin = Convert.ToInt32(reader["FORCASTMIN"].ToString());
                    addTemplate.Project = reader["PROJECT"].ToString();
                    addTemplate.Tags = reader["TAGS"].ToString();
                    retList.Add(addTemplate);
                    }
                }
                );
            return retList;
        }
    }
}
