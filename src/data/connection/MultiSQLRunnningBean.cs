/*
 * Pairs one SQL statement with its parameter list. Both are set once in the constructor and
 * exposed only through getters, but the list is the caller's own object and can still be changed
 * through it.
 */
namespace com.rennebex.kybernetes.data.connection
{
    using System.Collections.Generic;
    using System.Data.SQLite;

    public class MultiSQLRunnningBean
    {
        private string sql;
        public string SQL { get { return this.sql; } }

        private List<object> parameters;
        public List<object> Parameters { get { return this.parameters; }}
        public MultiSQLRunnningBean(string _sql, List<object> _parameters)
        {
            this.sql = _sql;
            this.parameters = _parameters;
        }
    }
}
