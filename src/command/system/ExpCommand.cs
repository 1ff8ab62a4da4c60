/*
 * Exports every task as CSV. The task list comes from TaskDataAccessor and the target path from
 * the form's export dialog. The file is overwritten in Shift_JIS, with TaskData.CSVHeader on the
 * first line and one CSVData line per task.
 */
using System;
using System.IO;
using System.Text;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class ExpCommand :AbCommand
    {
        protected override bool execute()
        {
            var tasklist = TaskDataAccessor.getObject.getAllTaskList();
            var expfile = form.invokeExpDialog();

            // Exceptions from opening or writing the file are not caught here, so they leave
            // execute.
            using (var sw = new StreamWriter(expfile, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.WriteLine(TaskData.CSVHeader);
                tasklist.ForEach(t => sw.WriteLine(t.CSVData));
            }

            return true;
        }

        
        protected override String turnMessage()
        {
            return @"出力しました。";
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
