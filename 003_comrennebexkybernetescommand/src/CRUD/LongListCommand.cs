/*
 * Shows the task panels for today or for a given date, then runs EstimateCommand.execute on the
 * same argument so the time-area estimate follows the list. An incomplete task gets an index
 * header whenever its time area differs from that of the previous incomplete task. Completed tasks
 * are shown without headers and do not change the tracked area.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.command.reference;

namespace com.rennebex.kybernetes.command.CRUD
{
    class LongListCommand : EstimateCommand
    {
        override protected Boolean execute()
        {
            EstimateCommandArg args = (EstimateCommandArg)argument;
            DateComponent today = SettingDataAccessor.getObject.getToday();

            List<TaskData> resultList;
            if (args.targetDate == null)
            {
                resultList = TaskDataAccessor.getObject.getToDayTaskList();
            }
            else
            {
                resultList = TaskDataAccessor.getObject.getDailyTaskList(args.targetDate);
            }

            form.clearPanel();
            String currentArea = "";
            foreach (TaskData one in resultList)
            {
                // Each task gets the configured today before isComplete is read and its panel is
                // built.
                one.Today = today;
                if (!one.isComplete)
                {
                    if (currentArea != one.TimeArea)
                    {
                        String indexString = "- " + one.TimeArea + " - on " + one.DoDate.getDateString("yyyy/MM/dd");
                        form.addIndexPanel(indexString);
                    }
                    currentArea = one.TimeArea;
                }
                form.addPanel(one);
            }
            // The result comes from EstimateCommand, which loads the task list again on its own.
            return base.execute();
        }

        override protected String turnMessage()
        {
            return "";
        }

        override protected String turnErrorMessage()
        {
            return base.DefaultErrorMessage;
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
        }
}
