/*
 * Exports the task database by copying its file to the path returned by the form's dump dialog.
 * The source path is the application base directory joined with the connection's target file name.
 * A missing source file is rethrown wrapped in KybernetesApplicationException. A missing target
 * directory or denied access instead sets message and returns false, and turnErrorMessage shows
 * that message.
 */
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.control;
using System;
using System.IO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class DmpCommand : AbCommand
    {
        private string message;
        protected override bool execute()
        {
            //移送元DBのパスを指定
            string sourcefile = AppDomain.CurrentDomain.BaseDirectory
                            + TaskDBConnection.Connection.targetDbFile();

            //移送先を指定
            string dumpPath = form.invokeDmpDialog();

            //データ移送
            try
            {
                // With overwrite set to true, an existing file at the chosen path is replaced
                // instead of causing an error.
                File.Copy(sourcefile, dumpPath, true);
                return true;
            }
            catch (FileNotFoundException fe)
            {
                this.message = "対象ファイルがありません。";
                throw new KybernetesApplicationException(fe);
            }
            catch (DirectoryNotFoundException)
            {
                this.message = "保存対象ディレクトリがありません。ディレクトリ作成後に出力してください。";
            }
            catch (UnauthorizedAccessException)
            {
                this.message = "書き込みに失敗しました。保存先の権限、現在使用中でないかどうか等を確認して下さい。";
            }
            return false;
        }

        protected override string turnMessage()
        {
            return "DBのエクスポートに成功しました。";
        }

        protected override string turnErrorMessage()
        {
            return this.message;
        }

        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
