using System;

namespace com.rennebex.kybernetes.command.system
{
		class ExitCommand : AbCommand
		{

				protected override bool execute()
				{
						// This only sets the flag; closing is left to the form. execute never
						// fails, so there is no error text.
						form.ExitSwitch = true;
						return true;
				}

				protected override string turnMessage()
				{
						return "bye.";
				}

				protected override string turnErrorMessage()
				{
						return null;
				}

				/// <summary>
				/// Split処理にエラーがあった時に出力する文字列を取得します
				/// </summary>
				/// <returns></returns>
				protected override String turnSplitErrorMessage()
				{
						return null;
				}
		}
}
