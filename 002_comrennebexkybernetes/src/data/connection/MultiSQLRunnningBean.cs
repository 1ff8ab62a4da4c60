namespace com.rennebex.kybernetes.data.connection
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// 一括実行用のBean
  /// </summary>
  public class MultiSQLRunnningBean
  {
    /// <summary>
    /// SQL文を取得します。
    /// </summary>
    /// <returns>SQL文</returns>
    public String SQL
    {
      get
      {
        return this.sql;
      }
    }

    /// <summary>
    /// パラメータを取得します。
    /// </summary>
    /// <returns>パラメータ</returns>
    public List<Object> Parameters
    {
      get
      {
        return this.parameters;
      }
    }

    private String sql;

    private List<Object> parameters;

    /// <summary>
    /// SQL文とパラメータを指定して、Beanを生成します。
    /// </summary>
    /// <param name="_sql">SQL文</param>
    /// <param name="_parameters">パラメータ</param>
    public MultiSQLRunnningBean(String _sql, List<Object> _parameters)
    {
      // The parameter list is kept by reference, so later changes by the caller are seen when it
      // runs.
      this.sql = _sql;
      this.parameters = _parameters;
    }
  }
}
