using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.template
{
    /// <summary>
    /// 「コマンド 番号 ...」形式の引数の基底クラス。
    /// 2番目の語をタスク番号として読み、読めた場合だけ派生クラスのsplit()で残りを読む。
    /// </summary>
    public abstract class StandardCommandArg : CommandArg
    {
        /// <summary>
        /// 入力全体を空白で区切ったもの。[0]がコマンド、[1]がタスク番号。
        /// </summary>
        protected string[] splitData;

        /// <summary>
        /// 番号が読めればtrue。派生クラスは残りの引数に応じてfalseにする。
        /// </summary>
        protected bool isValid;

        /// <summary>
        /// タスク番号
        /// </summary>
        public int sortID { get; private set; }

        public void split(string arguments)
        {
            this.splitData = arguments.Split(' ');

            int id = 0;
            this.isValid = this.splitData.Length >= 2 && int.TryParse(this.splitData[1], out id);
            if (!this.isValid)
            {
                return;
            }

            this.sortID = id;
            this.split();
        }

        /// <summary>
        /// タスク番号より後の引数を読みます。
        /// </summary>
        protected abstract void split();

        public bool getSplitResult()
        {
            return this.isValid;
        }

        /// <summary>
        /// 番号のタスクが存在するかどうか
        /// </summary>
        public bool dataExists()
        {
            return TaskDataAccessor.getObject.getTask(this.sortID) != null;
        }
    }
}
