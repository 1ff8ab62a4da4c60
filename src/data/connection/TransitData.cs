using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.connection
{
    /// <summary>
    /// SELECTしたデータをリストに転記するための
    /// デリゲート。
    /// SQLiteのReaderを引数に持つ。
    /// </summary>
    /// <param name="reader"></param>
    public delegate void TransitData(SQLiteDataReader reader);
}
