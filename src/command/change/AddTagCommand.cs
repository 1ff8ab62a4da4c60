using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.change
{
		class AddTagCommand : AbCommand
		{

				/// <summary>
				/// エラーメッセージ
				/// </summary>
				private string message;

				/// <summary>
				/// AddTagコマンドの職務を遂行します
				/// </summary>
				/// <returns></returns>
				protected override bool execute()
				{

						// 引数を取得する
						AddTagCommandArg castedArgument = (AddTagCommandArg)this.argument;
						TaskDataAccessor tda = TaskDataAccessor.getObject;

						// The update succeeds even when no task has the number, so that is checked
						// first.
						if (!castedArgument.dataExists())
						{
								errorType = ErrorType.DataNotFound;
								return false;
						}

						string newTagName;

						if (castedArgument.useDialog)
						{

								bool inputOk = false;
								List<SimpleDataBean> sdbs = tda.getTagList();
								
								newTagName = form.showDropBoxInputBox(sdbs, "タグを入力してください。", out inputOk);
								if (!inputOk)
								{
										this.message = "処理を中断しました。";
										// Cancelling the dialog or entering an empty name returns
										// false, and the tags are left unchanged.
										return false;
								}

								if(string.IsNullOrEmpty(newTagName))
								{
										this.message = "処理を中断しました。";
										return false;
								}
								
						}
						else
						{
								// A tag name from the argument is passed on without the empty
								// check applied to dialog input.
								newTagName = castedArgument.tagName;
						}

						// dbアクセスして、タグを追加するDB操作を行う
						this.message = "タグを追加しました。";
						// message is set before the update, so turnMessage reports it on success.
						return tda.updateTagofTask(castedArgument.sortID, newTagName);

				}

				protected override String turnMessage()
				{
						// DefaultNormalMessage is used when message was never set.
						if (String.IsNullOrEmpty(this.message))
						{
								return this.DefaultNormalMessage;
						}
						else
								return this.message;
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
