/*
 * Provides one shared connection object, created on first access, whose target database file is
 * user.db. The selectData and updateData methods used on it elsewhere come from DBConnection.
 */
namespace com.rennebex.kybernetes.data.connection{
  using System.Data.SQLite;

  /// <summary>
  /// ユーザ情報を管理するSQLiteDBへの接続情報を管理するクラス
  /// </summary>
  public class TaskDBConnection : DBConnection
  {

    /// <summary>
    /// 内部保持用のTaskDBConnectionオブジェクト
    /// </summary>
    private static TaskDBConnection connection;
    
    /// <summary>
    /// 検索対象のデータベースファイル名を返却します。
    /// </summary>
    /// <returns>user.db</returns>
    public override string targetDbFile()
    {
      return "user.db";
    }

    /// <summary>
    /// シングルトンを実現するためのプライベートコンストラクタです。
    /// </summary>
    private TaskDBConnection()
    {
    }

    /// <summary>
    /// TaskDBConnectionのシングルトンオブジェクト
    /// </summary>
    /// <returns>TaskDBConnection</returns>
    public static TaskDBConnection Connection
    {
      get
      {
        if(connection == null)
        {
          connection = new TaskDBConnection();
        }
        return connection;
      }
      // The empty private setter ignores assignments, so the lazy getter is the only place the
      // instance is created.
      private set
      {
      }
    }
  }
}
