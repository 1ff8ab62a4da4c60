/*
 * Exports every task to a CSV file the user picks. execute loads the full task list, asks the form
 * for a file name, then writes one header line and one line per task in Shift_JIS, replacing any
 * existing file of that name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;
using com.rennebex.kybernetes.view;
using System.IO;

namespace com.rennebex.kybernetes.command.system
{
    /// <summary>
    /// エクスポートコマンドの実装クラス。CSV形式でDBから出力する
    /// </summary>
    class ExpCommand : AbCommand
    {
        protected override bool execute()
        {
            List<TaskData> taskList = TaskDataAccessor.getObject.getAllTaskList();
            String fileName = form.invokeExpDialog();

            // The writer is closed even when a write fails.
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis")))
            {
                // The header is written first so each later line sits under its columns; an empty
                // task list still produces a file with just the header.
                writer.WriteLine(TaskData.CSVHeader);
                foreach (TaskData task in taskList)
                {
                    writer.WriteLine(task.CSVData);
                }
                writer.Close();
            }

            return true;
        }

        protected override string turnMessage()
        {
            return "出力しました。";
        }

        protected override string turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }

    }
}
