using System;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.change
{
		/// <summary>
		/// タスクにstartで開くファイルのパスを設定します。
		/// </summary>
		class AddPathCommand : AbCommand
		{

				private string message;

				protected override bool execute()
				{
						// 引数を取得する
						AddPathCommandArg castedArgument = (AddPathCommandArg)this.argument;

						if (!castedArgument.dataExists())
						{
								errorType = ErrorType.DataNotFound;
								return false;
						}

						string path;

						if (castedArgument.useDialog)
						{
								// ダイアログ表示して、パスを取得する
								path = form.showFileInputBox("パスを入力してください。");
								if (path == null)
								{
										this.message = "処理を中断しました。";
										return true;
								}
						}
						else
						{
								path = castedArgument.PathText;
						}

						// dbアクセスして、パスを設定する
						this.message = "タスク " + castedArgument.sortID + " にパスを設定しました。";
						return TaskDataAccessor.getObject.updatePathText(castedArgument.sortID, path);
				}

				protected override String turnMessage()
				{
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
