using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;
using System.Collections.Generic;
namespace com.rennebex.kybernetes.command.reference
{
    public class ListCommand : AbCommand
    {
        private string message;

        protected override bool execute()
        {
            // Filter priority runs all, then remain, then going, then an explicit date, then
            // today; only the first flag that is set applies.
            ListCommandArg arg = (ListCommandArg)argument;

            //対象の引数を判定
            DateComponent targetDate = arg.SearchDate;

            //本日の情報を取得
            DateComponent today = SettingDataAccessor.getObject.getToday();

            //検索するTaskのリストを設定
            TaskDataAccessor tda = TaskDataAccessor.getObject;
            List<TaskData> resultList = new List<TaskData>();
            if(arg.SearchAll)
            {
                resultList = tda.getAllTaskList();
            }
            else if(arg.SearchRemain)
            {
                resultList = tda.getRemainTaskList();
            }
            else if (arg.SearchGoing)
            {
                resultList = tda.getGoingTaskList();
            }
            else if (targetDate != null)
            {
                resultList = tda.getDailyTaskList(targetDate);
            }
            else
            {
                resultList = tda.getToDayTaskList();
            }

            // Over 500 rows the user is asked first; refusing still returns true, so it counts as
            // success and the estimate chain is skipped.
            if (resultList.Count > 500)
            {
                if (!YesNoDialog.show("件数が500件を超えています。表示に時間がかかりますがよろしいでしょうか？"))
                {
                    message = "表示を中止しました。なお大量タスク表示の際はexpの使用をおすすめします。";
                    return true;
                }
            }


            // The estimate runs chained after the list with an empty argument, so it always covers
            // today, not a searched date.
            form.showOnPanel(resultList);
            setChainCommand(new EstimateCommandArg(), new EstimateCommand());

            // Empty message so the command line shows nothing after a normal listing.
            message = string.Empty;
            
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
