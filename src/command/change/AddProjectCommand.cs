using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.change
{
		class AddProjectCommand : AbCommand
		{

				private string message;

				protected override bool execute()
				{
						// 引数を取得する
						AddProjectCommandArg castedArgument = (AddProjectCommandArg)this.argument;
						string newPrjName;

						// The update succeeds even when no task has the number, so that is checked
						// first.
						if (!castedArgument.dataExists())
						{
								errorType = ErrorType.DataNotFound;
								return false;
						}

						if (castedArgument.useDialog)
						{
								// ダイアログレーヤでプロジェクトリストを取得する
								List<SimpleDataBean> sdbs = TaskDataAccessor.getObject.getProjectList();
								bool inputOk;
								// ダイアログ表示して、データを取得する
								newPrjName = form.showDropBoxInputBox(sdbs, "プロジェクトを入力してください。", out inputOk);
								if (!inputOk)
								{
										this.message = "処理を中断しました。";
										// Cancelling returns true, so the abort is reported as a
										// normal result. turnMessage returns this.message in
										// either case.
										return true;
								}
						}
						else
						{
								newPrjName = castedArgument.prjName;
						}

						// dbアクセスして、プロジェクトを追加するDB操作を行う
						// message is set only after the update succeeds.
						if (!TaskDataAccessor.getObject.updateProjectofTask(castedArgument.sortID, newPrjName))
						{
								return false;
						}
						this.message = "プロジェクトを設定しました。";
						return true;

				}

				protected override String turnMessage()
				{
						return this.message;
				}

				protected override String turnErrorMessage()
				{
						if (String.IsNullOrEmpty(this.message))
						{
								return this.DefaultErrorMessage;
						}
						else
							return this.message;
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
