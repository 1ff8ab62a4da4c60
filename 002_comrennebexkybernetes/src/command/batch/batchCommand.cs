/*
 * Runs a script of commands line by line through form.cmdForBatch. The path comes from
 * BatchCommandArg or, when none was given, from the form's shell dialog with no arguments. Each
 * line is read as Shift_JIS, has its numbered placeholders replaced by the arguments, and is then
 * sent to the form. An empty path is treated as a cancellation that still succeeds.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.batch
{
    /// <summary>
    /// batchコマンド
    /// </summary>
    class batchCommand : AbCommand
    {
        String message = string.Empty;

        String batchFilePath;

        protected override bool execute()
        {
            var param = (BatchCommandArg)base.argument;
            string[] arguments;

            if (param.needSelect)
            {
                batchFilePath = form.invokeShellDialog();
                arguments = new string[]{};
            }
            else
            {
                this.batchFilePath = param.BatchFilePath;
                arguments = param.BatchArguments;
            }

            if (String.IsNullOrEmpty(batchFilePath))
            {
                message = "処理をキャンセルしました。";
                // Returning true with the cancel text makes an empty path a normal outcome rather
                // than an error.
                return true;
            }

            String line = "";

            try
            {
                using (StreamReader sr = new StreamReader(this.batchFilePath, Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        for (int i = arguments.Length - 1; i >= 0; i--)
                        {
                            // Placeholders are numbered from one, so arguments[0] replaces %1.
                            // The highest number goes first, so %10 is replaced before %1.
                            line = line.Replace("%" + (i + 1), arguments[i]);
                        }

                        // Any % left after replacement, such as %3 when only two arguments exist,
                        // stops the run with false. Lines before it have already been sent to the
                        // form.
                        if(line.Contains('%'))
                        {
                            return false;
                        }

                        form.cmdForBatch(line);
                    }
                }

            }catch(Exception e){
                // Every exception from reading or dispatching lines, including ones raised inside
                // cmdForBatch, is rethrown wrapped in KybernetesApplicationException.
                throw new KybernetesApplicationException(e);
            }

            message = "バッチ処理が完了しました。";
            return true;
        }

        protected override String turnMessage()
        {
            return message;
        }

        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
