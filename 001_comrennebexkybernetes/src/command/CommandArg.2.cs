/*
 * Contract for command argument parsers: split takes the raw argument text, and getSplitResult
 * then reports whether it parsed.
 */
namespace com.rennebex.kybernetes.command
{
    public interface CommandArg
    {
        //======================================================
        //コマンドの[引数]部分が正しく入力されているかどうかの判別
        bool getSplitResult();

        //[引数]部分をSplitする処理
        void split(string arguments);
    }
}
