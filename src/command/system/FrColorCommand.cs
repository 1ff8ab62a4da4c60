using System;

namespace com.rennebex.kybernetes.command.system
{
		class FrColorCommand : AbCommand
		{

				protected override bool execute()
				{
						// The form's result decides success. A false result is reported with the
						// cancellation text.
						return this.form.setPnlForeground();
				}

				protected override string turnMessage()
				{
						return "前景色を変更しました。";
				}

				protected override string turnErrorMessage()
				{
						return "操作がキャンセルされました。";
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
