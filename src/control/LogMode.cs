/*
 * Logging levels; declaration order gives Error 0, Trace 1, Debug 2.
 */
namespace com.rennebex.kybernetes.control
{
    /// <summary>
    /// ログのモードを表す列挙型
    /// エラー、リリースログ、デバッグモードよりもっと細かいログを吐く
    /// </summary>
    public enum LogMode
    {
        Error,
        Trace,
        Debug
    }
}
