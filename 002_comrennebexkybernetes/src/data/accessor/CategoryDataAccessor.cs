/*
 * Reads category rows through the shared TaskDBConnection and maps each row's ID, name and ARGB
 * color integers into CategoryData objects. Each lookup by name or ID runs a parameterized query
 * from SqlDictionary and fills a local result inside the reader callback. The method returns
 * whatever that callback left there once selectData finishes.
 */
namespace com.rennebex.kybernetes.data.accessor
{
  using System;
  using System.Collections.Generic;
  using System.Data.SQLite;

  using com.rennebex.kybernetes.data.DAO;
  using com.rennebex.kybernetes.data.connection;

  public class CategoryDataAccessor
  {
    /// <summary>
    /// Shared instance, created on the first read of getObject and reused after that.
    /// </summary>
    private static CategoryDataAccessor accessor;

    public static CategoryDataAccessor getObject
    {
      get
      {
        if (accessor == null)
        {
          accessor = new CategoryDataAccessor();
        }
        return accessor;
      }
    }

    private CategoryDataAccessor()
    {
    }

    public CategoryData getCategoryFromName(string categName)
    {
      // Stays null when the query returns no rows, so callers get null for an unknown name.
      CategoryData result = null;
      List<Object> param = new List<object>();
      param.Add(categName);
      TaskDBConnection.Connection.selectData(SqlDictionary.getCategoryFromCategName, param, reader =>
      {
        if (reader.HasRows)
        {
          result = new CategoryData();
          // Only the first matching row is read; any further rows with the same name are ignored.
          reader.Read();
          // Columns are read through ToString and Convert.ToInt32, so a stored color such as
          // -16777216 (opaque black) comes back as the same signed ARGB integer.
          result.CategId = Convert.ToInt32(reader["CategID"].ToString());
          result.BGColor = Convert.ToInt32(reader["BGCOLOR"].ToString());
          result.FRColor = Convert.ToInt32(reader["FRCOLOR"].ToString());
        }
      });
      return result;
    }

    public CategoryData getCategoryFromID(int id)
    {
      CategoryData result = null;
      List<Object> param = new List<object>();
      param.Add(id);
      TaskDBConnection.Connection.selectData(SqlDictionary.getCategoryFromCategId, param, reader =>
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

    public List<CategoryData> getAllCategory()
    {
      // Starts empty, so a table with no rows yields an empty list rather than null.
      List<CategoryData> result = new List<CategoryData>();
      TaskDBConnection.Connection.selectData(SqlDictionary.getALLCategory, reader =>
      {
        while (reader.Read())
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
