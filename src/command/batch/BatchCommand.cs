/*
 * Runs a batch file of commands. When needSelect is set, the path comes from a file dialog and no
 * arguments are used; otherwise both the path and the arguments come from the argument. Each line
 * is read as Shift_JIS, its %1, %2 and so on are replaced by the arguments, and the line goes to
 * form.cmdForBatch in file order. Any exception while reading or running lines is rethrown wrapped
 * in KybernetesApplicationException.
 */
using System;
using System.Linq;
using System.Text;
using com.rennebex.kybernetes.data.accessor;
using System.IO;
using com.rennebex.kybernetes.control;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.batch
{
    class batchCommand : AbCommand
    {
        private string message = string.Empty;
        private string batchFilePath;

        protected override bool execute()
        {
            var param = (BatchCommandArg)this.argument;
            string[] args;

            //ファイルパス、引数設定
            if (param.needSelect)//一覧から選択
            {
                batchFilePath = form.invokeShellDialog();
                args = new string[] { };
            }
            else
            {
                batchFilePath = param.BatchFilePath;
                args = param.BatchArguments;
            }

            //ファイルパス有効性確認
            if (string.IsNullOrEmpty(batchFilePath))
            {
                // An empty path, as from a dialog that returns none, ends the command as a success
                // with a cancellation message.
                this.message = "処理をキャンセルしました。";
                return true;
            }

            //読込
            string reading = "";
            try
            {
                using (StreamReader sr
                    = new StreamReader(batchFilePath
                                    , Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((reading = sr.ReadLine()) != null)
                    {
                        // Replacement runs from the highest number down, so "%10" is replaced
                        // before "%1" can match its start.
                        for (int i = args.Length - 1; i >= 0; i--)
                        {
                            // With args {"a","b"}, the line "add %1 %2" becomes "add a b".
                            reading = reading.Replace( "%" + (i + 1) ,args[i]);
                        }
                        // A '%' left after replacement, such as "%3" with only two arguments,
                        // stops the batch and returns false. Lines before it have already been
                        // run, and the using block still closes the reader.
                        if (reading.Contains<char>('%'))
                            return false;
                        form.cmdForBatch(reading);
                    }
                }
            }catch(Exception e)
            {
                // Exceptions thrown by cmdForBatch are inside the try as well, so they are wrapped
                // the same way.
                throw new KybernetesApplicationException(e);
            }

            this.message = "バッチ処理が完了しました。";
            return true;
        }

        protected override string turnMessage()
        {
            return this.message;
        }

        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
