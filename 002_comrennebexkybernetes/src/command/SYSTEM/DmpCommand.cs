/*
 * Copies the database file to a path chosen in the form's dump dialog. The source path joins the
 * application base directory with the connection's target file name, and an existing destination
 * is overwritten. A missing destination directory or an access failure sets an explanatory message
 * and returns false; that message is what turnErrorMessage returns. A missing source file is
 * instead rethrown, wrapped in KybernetesApplicationException.
 */
using System;
using System.IO;

using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class DmpCommand : AbCommand
    {
        string message;
        string dbFileName;

        protected override bool execute()
        {
            //dbFileName格納
            dbFileName = AppDomain.CurrentDomain.BaseDirectory
                         + TaskDBConnection.Connection.targetDbFile();

            //出力対象ファイルの格納
            var dumppath = form.invokeDmpDialog();

            try
            {
                File.Copy(this.dbFileName, dumppath, true);
                return true;
            }
            catch (FileNotFoundException fe)
            {
                this.message = "対象ファイルがありません。";
                // The wrapped exception leaves execute, so this case never reaches the return
                // false below.
                throw new KybernetesApplicationException(fe);
            }
            catch (DirectoryNotFoundException)
            {
                this.message = "保存対象ディレクトリがありません。ディレクトリ作成後に出力してください。";
            }
            catch (UnauthorizedAccessException)
            {
                this.message =  "書き込みに失敗しました。保存先の権限、現在使用中でないかどうか等を確認して下さい。";
            }

            return false;
        }

        protected override String turnMessage()
        {
            return "DBのエクスポートに成功しました。";
        }

        protected override String turnErrorMessage()
        {
            return this.message;
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
