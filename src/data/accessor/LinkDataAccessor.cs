using System.Collections.Generic;
using System.Data.SQLite;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;
namespace com.rennebex.kybernetes.data.accessor
{
    /// <summary>
    /// Lazily created singleton that is not thread-safe; link commands map an alias to a base
    /// command in the settings database.
    /// </summary>
    public class LinkDataAccessor
    {
        private static LinkDataAccessor _object = null;
        private LinkDataAccessor() { }
        public static LinkDataAccessor getObject
        {
            get
            {
                if (_object == null)
                {
                    _object = new LinkDataAccessor();
                }
                return _object;
            }
        }

        public bool addLink(string linkCmd,string BaseCmd)
        {
            // Parameter order must match the placeholders in insertLink: the link command first,
            // then the base command.
            List<object> param = new List<object>();

            param.Add(linkCmd);
            param.Add(BaseCmd);

            return SettingDBConnection.Connection.updateData(CommandSqlDictionary.insertLink, param);
        }

        public bool removeLink(string linkCmd)
        {
            List<object> param = new List<object>();
            param.Add(linkCmd);

            return SettingDBConnection.Connection.updateData(CommandSqlDictionary.removeLink, param);
        }

        public bool hasLink(string linkCmd)
        {
            List<object> param = new List<object>();
            param.Add(linkCmd);

           bool retVal = false;
            
            // Only row existence is checked; the callback assigns the captured local, so the
            // result depends on selectData calling it before returning.
            TransitData t = delegate(SQLiteDataReader reader)
            {
                if (reader.HasRows)
                {
                    retVal =  true;
                }
                else
                {
                    retVal =  false;
                }
            };

            SettingDBConnection.Connection.selectData(CommandSqlDictionary.hasLink, param, t);

            // Stays false if the callback is never called.
            return retVal;
        }

        public List<SimpleDataBean> getAllLink()
        {
            List<SimpleDataBean> result = new List<SimpleDataBean>();

            TransitData td = delegate (SQLiteDataReader reader)
            {
                while (reader.Read())
                {
                    // Each row becomes a pair of link command and base command; a NULL column
                    // becomes an empty string through ToString.
                    result.Add(new SimpleDataBean(reader["LINK_COMMAND"].ToString(),reader["BASE_COMMAND"].ToString()));
                }
            };
            SettingDBConnection.Connection.selectData(CommandSqlDictionary.getAllLink, td);

            return result;
        }
    }
}
