/*
 * Fetches the task list for the argument's target date, or today's when none is set, shows it on
 * the form's panel and returns the base command's result.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.command.reference;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.CRUD
{
	class LongListCommand : EstimateCommand
	{
		protected override bool execute()
		{
			EstimateCommandArg ecArg = (EstimateCommandArg)argument;
		
			SettingDataAccessor.getObject.getToday();
			List<TaskData> currentTaskList;
			// A null target date selects today's tasks, and any other date fetches that day's
			// list.
			if(null == ecArg.targetDate)
			{
				currentTaskList = TaskDataAccessor.getObject.getToDayTaskList();
			}
			else
			{
				currentTaskList = TaskDataAccessor.getObject.getDailyTaskList(ecArg.targetDate);
			}

			form.showOnPanel(currentTaskList);
		
		return base.execute();	
		}

		protected override string turnMessage()
		{
			// A listing produces no success message.
			return "";
		}
		
		protected override string turnErrorMessage()
		{
			return base.DefaultErrorMessage;
		}
		protected override string turnSplitErrorMessage()
		{
			return base.DefaultSplitErrorMessage;
		}

    }
}
