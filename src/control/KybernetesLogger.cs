/*
 * Writes timestamped log lines to kybernetes.log in the application's base directory, filtered by
 * the level set through CurrentLogMode. Error mode writes only error calls, Trace adds trace
 * calls, and Debug writes all three. Each line reopens the file in append mode with Shift_JIS
 * encoding and closes it again, and any failure while writing is swallowed.
 */
namespace com.rennebex.kybernetes.control
{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using System.Diagnostics;
  using System.Text;

  public class KybernetesLogger
  {
    // ログファイルパス
    private string logpath;

    // ログファイル出力時に使うStreamWriter
    private StreamWriter writer;

    // 自身のインスタンスを格納する
    private static KybernetesLogger innerObject;

    /// <summary>
    /// ログのレベル
    /// </summary>
    public static LogMode CurrentLogMode
    {
      // Write-only from outside: callers set the level, and only this class reads it.
      private get;
      set;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private KybernetesLogger()
    {
      // BaseDirectory ends with a directory separator, so the file name is appended directly.
      this.logpath = AppDomain.CurrentDomain.BaseDirectory + "kybernetes.log";
    }

    /// <summary>
    /// ロガーオブジェクトを取得します。
    /// </summary>
    /// <returns>ロガーオブジェクト</returns>
    public static KybernetesLogger Log
    {
      get
      {
        if (innerObject == null)
        {
          innerObject = new KybernetesLogger();
        }

        return innerObject;
      }
    }

    /// <summary>
    /// エラーログを出力します。
    /// </summary>
    /// <param name="logContents">ログの内容</param>
    public void error(String logContents)
    {
      switch (CurrentLogMode)
      {
        case LogMode.Error:
        case LogMode.Trace:
        case LogMode.Debug:
          this.sendLog(logContents);
          break;
      }
    }

    /// <summary>
    /// トレースログを出力します。
    /// </summary>
    /// <param name="logContents">ログの内容</param>
    public void trace(String logContents)
    {
      switch (CurrentLogMode)
      {
        case LogMode.Error:
          break;
        case LogMode.Trace:
        case LogMode.Debug:
          this.sendLog(logContents);
          break;
      }
    }

    /// <summary>
    /// デバッグログを出力します。
    /// </summary>
    /// <param name="logContents">ログの内容</param>
    public void debug(String logContents)
    {
      switch (CurrentLogMode)
      {
        case LogMode.Error:
          break;
        case LogMode.Trace:
          break;
        case LogMode.Debug:
          this.sendLog(logContents);
          break;
      }
    }
    
    /// <summary>
    /// ログをファイルに出力します。
    /// </summary>
    /// <param name="logContents">ログの内容</param>
    private void sendLog(String logContents)
    {
      StringBuilder builder = new StringBuilder();
      // Each line is the timestamp with milliseconds, three hyphens, then the message.
      builder.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff")).Append("---");
      builder.Append(logContents);
      try
      {
        // Opening per call keeps no handle open between lines; the true argument appends instead
        // of overwriting.
        this.writer = new StreamWriter(this.logpath,true,Encoding.GetEncoding("shift_jis"));
        this.writer.WriteLine(builder.ToString());
      }
      catch (Exception)
      {
      }
      finally
      {
        // Closing flushes the line to disk; the null check covers a first call whose open fails
        // before any writer exists.
        if (this.writer != null)
        {
          this.writer.Close();
        }
      }
    }
  }
}
