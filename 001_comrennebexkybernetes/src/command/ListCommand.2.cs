/*
 * Lists tasks for the list command. It picks one query on the task accessor from the parsed flags,
 * asks before showing more than 500 rows, puts the list on the form's panel and then chains an
 * estimate command. On a normal run the message is left empty, so only the cancel path sets any
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.command.reference;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command
{
    public class ListCommand : AbCommand
    {
        private String message;

        protected override bool execute()
        {
            ListCommandArg para = (ListCommandArg)argument;
            DateComponent todate = para.SearchDate;
            DateComponent dc = SettingDataAccessor.getObject.getToday();
            TaskDataAccessor taccess = TaskDataAccessor.getObject;

            List<TaskData> Result;

            // The flags are checked in a fixed order, so when several are set the first one wins:
            // all, then remaining, then ongoing, then a given search date. With no flag and no
            // date, today's list is used.
            if (para.SearchAll)
            {
                Result = taccess.getAllTaskList();
            }
            else if (para.SearchRemain)
            {
                Result = taccess.getRemainTaskList();
            }
            else if (para.SearchGoing)
            {
                Result = taccess.getGoingTaskList();
            }
            else if (null != todate)
            {
                Result = taccess.getDailyTaskList(todate);
            }
            else
            {
                Result = taccess.getToDayTaskList();
            }

            // Exactly 500 rows still display without asking, while 501 or more bring up the yes/no
            // dialog. Declining still returns true and sets only the cancel message; the panel is
            // left untouched and no estimate command is chained.
            if (500 < Result.Count)
            {
                bool yesno = YesNoDialog.show("件数が500件を超えています。表示に時間がかかりますがよろしいでしょうか？");
                if (!yesno)
                {
                    message = "表示を中止しました。なお大量タスク表示の際はexpの使用をおすすめします。";
                    return true;
                }
            }
            form.showOnPanel(Result);

            EstimateCommandArg argReference = new EstimateCommandArg();
            EstimateCommand cmdReference = new EstimateCommand();

            // The estimate command is registered only after the list has been shown, so the cancel
            // path above never reaches it.
            setChainCommand(argReference, cmdReference);

            message = String.Empty;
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
