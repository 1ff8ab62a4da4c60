using System;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// コマンドの基底クラス。
    /// 引数のSplit結果が正しい場合のみexecuteを実行し、その結果に応じたメッセージを返す。
    /// </summary>
    public abstract class AbCommand
    {
        /// <summary>
        /// Split済みの引数
        /// </summary>
        protected CommandArg argument;

        /// <summary>
        /// コマンドを発行した画面
        /// </summary>
        protected BaseForm form;

        /// <summary>
        /// 失敗時のエラー種別。DefaultErrorMessageの文言を決める。
        /// </summary>
        protected ErrorType errorType = ErrorType.Unexpected;

        private string message;

        private CommandArg chainArg;
        private AbCommand chainCommand;

        /// <summary>
        /// コマンドを実行します。
        /// 後続コマンドはexecuteが成功した時だけ、引数をSplitし直さずに実行する。
        /// </summary>
        /// <param name="arg">Split済みの引数</param>
        /// <param name="form">画面</param>
        public void run(CommandArg arg, BaseForm form)
        {
            this.argument = arg;
            this.form = form;

            if (!arg.getSplitResult())
            {
                this.message = this.turnSplitErrorMessage();
                return;
            }

            if (!this.execute())
            {
                this.message = this.turnErrorMessage();
                return;
            }

            this.message = this.turnMessage();

            if (this.chainCommand != null)
            {
                this.chainCommand.run(this.chainArg, form);
                string chainMessage = this.chainCommand.getMessage();
                if (string.IsNullOrEmpty(this.message))
                {
                    this.message = chainMessage;
                }
                else if (!string.IsNullOrEmpty(chainMessage))
                {
                    this.message += Environment.NewLine + chainMessage;
                }
            }
        }

        /// <summary>
        /// 実行結果のメッセージを取得します。
        /// </summary>
        public string getMessage()
        {
            return this.message;
        }

        /// <summary>
        /// 本コマンドの成功後に実行するコマンドを設定します。
        /// </summary>
        /// <param name="nextArg">後続コマンドの引数（Splitは行わない）</param>
        /// <param name="nextCommand">後続コマンド</param>
        protected void setChainCommand(CommandArg nextArg, AbCommand nextCommand)
        {
            this.chainArg = nextArg;
            this.chainCommand = nextCommand;
        }

        protected string DefaultNormalMessage
        {
            get { return "処理が完了しました。"; }
        }

        protected string DefaultErrorMessage
        {
            get
            {
                if (this.errorType == ErrorType.DataNotFound)
                {
                    return "対象タスクがありません。";
                }
                return "処理途中でエラーが発生しました。";
            }
        }

        protected string DefaultSplitErrorMessage
        {
            get { return "コマンドの引数が正しくありません。"; }
        }

        /// <summary>
        /// 実際にコマンドを実行します。
        /// 本メソッドのオーバーライド実装を行う。
        /// </summary>
        /// <returns>成功時true</returns>
        protected abstract bool execute();

        /// <summary>
        /// コマンドの成功時に表示するべきメッセージ
        /// </summary>
        protected abstract string turnMessage();

        /// <summary>
        /// コマンドの失敗時に表示するべきメッセージ
        /// </summary>
        protected abstract string turnErrorMessage();

        /// <summary>
        /// Split処理にエラーがあった時に出力する文字列を取得します
        /// </summary>
        protected abstract string turnSplitErrorMessage();
    }
}
