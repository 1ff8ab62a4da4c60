using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.system
{
		/// <summary>
		/// オーソドックスなHelp Command
		/// ヘルプの内容をDBから取得する
		/// </summary>
		class HelpCommand : AbCommand
		{
				protected override bool execute()
				{
						// 引数を取得する
						HelpCommandArg castedArgument = (HelpCommandArg)this.argument;
						CommandDataAccessor cda = CommandDataAccessor.getObject;

						switch (castedArgument.SubCommandType)
						{

								case HelpCommandType.ALL:
								// No sub-command behaves the same as ALL and lists every command.
								case HelpCommandType.None:
										//全部
										List<HelpData> list = cda.getAllHelp();

										//見せる整形
										List<string> welcomeText = new List<string>();
										welcomeText.Add(string.Empty);
										welcomeText.Add(" HELP " );
										welcomeText.Add(string.Empty);
										welcomeText.Add(" コマンドの一覧及び処理概要を表示します。");
										welcomeText.Add(string.Empty);

										foreach (HelpData hd in list)
										{
												// Each line is two spaces, the command string, four
												// spaces, then its summary. Nothing aligns the
												// columns.
												welcomeText.Add("  " + hd.cmdStr + "    " + hd.cmdSummary);
										}

										// ウィンドウに反映
										form.addMultiText(welcomeText);

										break;

								case HelpCommandType.One:

										// ある１つのヘルプについて
										List<string> addotherText = new List<string>();
										HelpData hdata = cda.getHelpData(castedArgument.HelpCommandStr);
										if (hdata != null)
										{
												// The alias is added as its own line even when it is
												// empty.
												string alies = cda.getAlies(hdata.cmdStr);
												addotherText.Add(string.Empty);
												addotherText.Add(" HELP " + hdata.cmdStr);
												addotherText.Add(string.Empty);
												addotherText.Add(hdata.cmdSummary);
												addotherText.Add(string.Empty);
												addotherText.Add("alies:");
												addotherText.Add(alies);						
												addotherText.Add(string.Empty);
												addotherText.Add(hdata.cmdDetail);
						

												// ウィンドウに反映
												form.addMultiText(addotherText);
										}
										else
										{
												// workしなかったら不明なコマンドに落ちる
												return false;
										}

										break;
						}

						// Any other SubCommandType reaches here and succeeds with no output.
						return true;

				}

				protected override String turnMessage()
				{
						// This is empty because the help text added to the window is the output.
						return String.Empty;
				}

				protected override String turnErrorMessage()
				{
						return "不明なコマンドです。";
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
