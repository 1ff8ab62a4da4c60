namespace com.rennebex.kybernetes.command.template
{
    /// <summary>
    /// 引数を読まないコマンド（exit, cls, pwd など）の引数。Splitは常に成功する。
    /// </summary>
    public class NoArgCommandArg : CommandArg
    {
        public void split(string arguments)
        {
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
