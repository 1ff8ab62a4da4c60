/*
 * Copies an existing task as a new one. The task found by sort number gets a TaskID and SortID
 * from the accessor's getMaxTaskID and getMaxSortID and is inserted again. Its forecast minutes
 * are reset to 0 unless the p option was given.
 */
using System;
using System.Windows.Forms;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command.change
{
    class DuplicateCommand : AbCommand
    {
        private String message;
        protected override bool execute()
        {
            DuplicateCommandArg param = (DuplicateCommandArg)argument;

            TaskDataAccessor accessor = TaskDataAccessor.getObject;
            TaskData target = accessor.getTask(param.sortID);
            if(null == target)
            {
                errorType = ErrorType.DataNotFound;
                return false;
            }
            else
            {
                // The loaded object itself is changed and inserted, so the copy keeps every other
                // field of the source, such as Contents and Category.
                target.TaskID = accessor.getMaxTaskID();
                target.SortID = accessor.getMaxSortID();
                if (!param.poption)
                {
                    // 実績見積もりがoptionの場合はリセットをしない
                    target.ForecastMin = 0; // 予測時間をクリアしておく（前回の実績で埋まっている可能性があるため）
                }
                // On success the message quotes the new sort number, not the number the user
                // typed.
                if (accessor.insertTask(target))
                {
                    message = "タスク「" + target.Contents + "」を番号" + target.SortID + "で複製しました。";
                    return true;
                }
                else
                {
                    return false;
                }
            }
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
