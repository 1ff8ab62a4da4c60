using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;
using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.accessor
{
    public class CategoryDataAccessor
    {
        private static CategoryDataAccessor accessor;
        
        /// <summary>
        /// Lazily created single instance; creation is not synchronised.
        /// </summary>
        public static CategoryDataAccessor getObject
        {
            get
            {
                if (accessor == null) accessor = new CategoryDataAccessor();
                return accessor;
            }
        }

        private CategoryDataAccessor() { }

        /// <summary>
        /// カテゴリ名から取得
        /// </summary>
        /// <param name="categName">カテゴリ名</param>
        public CategoryData getCategoryFromName(String categName)
        {
            CategoryData result=null;
            List<Object>list = new List<object>();
            list.Add(categName);

            // Only the first matching row is read, so a duplicate name returns whichever row
            // SQLite yields first. Returns null when there is no match.
            TaskDBConnection.Connection.selectData(SqlDictionary.getCategoryFromCategName,list,(SQLiteDataReader reader) =>
            {
                if (reader.HasRows)
                {
                    result=new CategoryData();

                    reader.Read();

                    // The column values are converted through strings, so a NULL column gives an
                    // empty string and Convert.ToInt32 throws.
                    result.CategId=Convert.ToInt32(reader["CategID"].ToString());
                    result.Category = reader["Category"].ToString();
                    result.BGColor = Convert.ToInt32(reader["BGCOLOR"].ToString());
                    result.FRColor = Convert.ToInt32(reader["FRCOLOR"].ToString());
                }
            });

            return result;
        }

        /// <summary>
        /// IDから取得
        /// </summary>
        /// <param name="id">カテゴリID</param>
        public CategoryData getCategoryFromID(int id)
        {
            CategoryData result = null;
            List<Object> list = new List<object>();
            list.Add(id);

            TaskDBConnection.Connection.selectData(SqlDictionary.getCategoryFromCategId, list, (SQLiteDataReader reader) =>
            {
                if (reader.HasRows)
                {
                    result = new CategoryData();

                    reader.Read();

                    result.CategId = Convert.ToInt32(reader["CategID"].ToString());
                    result.Category = reader["Category"].ToString();
                    result.BGColor = Convert.ToInt32(reader["BGCOLOR"].ToString());
                    result.FRColor = Convert.ToInt32(reader["FRCOLOR"].ToString());
                }
            });

            return result;
        }


        /// <summary>
        /// 全件取得
        /// </summary>
        public List<CategoryData> getAllCategory()
        {
            // Returns an empty list, never null, when no categories exist.
            List<CategoryData> result = new List<CategoryData>();

            TaskDBConnection.Connection.selectData(SqlDictionary.getALLCategory, (SQLiteDataReader reader) =>
            {
                while(reader.Read())
                {
                    CategoryData data = new CategoryData();

                    data.CategId = Convert.ToInt32(reader["CategID"].ToString());
                    data.Category = reader["Category"].ToString();
                    data.BGColor = Convert.ToInt32(reader["BGCOLOR"].ToString());
                    data.FRColor = Convert.ToInt32(reader["FRCOLOR"].ToString());

                    result.Add(data);
                }
                
            });

            return result;
        }

    }
    
}
