/*
 * Searches tasks for the given word, reports how many matched and redraws the form with one panel
 * per result. Incomplete tasks are grouped under index headers naming their time area and do date;
 * a header is added only when the area differs from the previous incomplete task's, so areas A, A,
 * B give two headers and A, B, A give three. Completed tasks get a panel but no header and leave
 * the grouping unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.reference
{
    class FindCommand : AbCommand
    {
        string message;

        protected override bool execute()
        {
            FindCommandArg param = (FindCommandArg)argument;

            com.rennebex.kybernetes.data.DateComponent Today = SettingDataAccessor.getObject.getToday();
            List<TaskData> result = TaskDataAccessor.getObject.findTask(param.searchWord);

            if (result.Count <= 0)
            {
                message = "見つかりませんでした。";
            }
            else
            {
                message = result.Count + "件のタスクが見つかりました。";
            }

            form.clearPanel();

            string flagTimeArea = "";
            string strDate ;
            foreach (TaskData data in result)
            {
                // Each result is given the current day from settings before it is checked and
                // drawn.
                data.Today = Today;

                if (!data.isComplete)
                {
                    if (flagTimeArea != data.TimeArea)
                    {
                        strDate = "- " + data.TimeArea + " - on " + data.DoDate.getDateString("yyyy/MM/dd");
                        form.addIndexPanel(strDate);
                    }
                    flagTimeArea = data.TimeArea;
                }

                form.addPanel(data);
            }

            return true;
        }

        protected override string turnMessage()
        {
            return message;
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
