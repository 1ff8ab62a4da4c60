using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.system
{
		class TimeAreaSettingCommand : AbCommand
		{
				protected override bool execute()
				{  
						List<TimeAreaData> timeAreaList = TimeAreaDataAccessor.getObject.getAllTimeArea();
						// Success is returned whatever happens in the dialog. turnMessage is
						// empty, so nothing further is printed.
						form.invokeTimeareaSettingDialog(timeAreaList);
						return true;
				}

				protected override String turnMessage()
				{
						return string.Empty;
				}

				protected override String turnErrorMessage()
				{
						return DefaultErrorMessage;
				}

				/// <summary>
				/// Split処理にエラーがあった時に出力する文字列を取得します
				/// </summary>
				/// <returns></returns>
				protected override String turnSplitErrorMessage()
				{
						return DefaultSplitErrorMessage;
				}

		}
}
