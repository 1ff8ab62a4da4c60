/*
 * Exports every task to a Shift_JIS CSV file chosen in the form's export dialog. The TaskData
 * header line is written first, then one CSVData line per task, in list order.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    class ExpCommand : AbCommand
    {
        protected override bool execute()
        {
            List<TaskData> dataList = TaskDataAccessor.getObject.getAllTaskList();

            // The path is taken from the dialog before anything is written. The writer opens it
            // with append set to false, so an existing file is overwritten.
            string outputPath = form.invokeExpDialog();

            //write
            using (StreamWriter sw = new StreamWriter(outputPath, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.WriteLine(TaskData.CSVHeader);
                foreach (TaskData oneLine in dataList)
                {
                    sw.WriteLine(oneLine.CSVData);
                }
                sw.Close();
            }

            // Returns true once writing completes; exceptions from the writer are not caught here.
            return true;
        }

        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return "出力しました。";
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return this.DefaultErrorMessage;
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
