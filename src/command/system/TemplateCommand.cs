using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.command.change;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.system
{
		/// <summary>
		/// テンプレートを呼び出して、ウィンドウを開く
		/// 選んだタスクを追加してもう一度元に戻る
		/// </summary>
		class TemplateCommand : AbCommand
		{
				protected override bool execute()
				{
						// テンプレートを取得する
						List<TemplateData> listTemplate = TemplateDataAccessor.getObject.getAllTemplate();

						// ダイアログにて、テンプレートの選択を行い、選択されたタスクを返却する
						TaskData templateData = form.showTemplateTaskBox(listTemplate);
				

						// A null result means no template was chosen, and no command is chained.
						if (templateData != null)
						{
								// 値が返ってきていたら、CommandArgを作って、
								AddCommandArgs cmdArg = new AddCommandArgs ();
								// CommandArgに突っ込む
								cmdArg.PreparedTaskData = templateData;
								// 後続コマンドにAddCommandを生成して挿入する
								AddCommand cmd = new AddCommand();
								// The chosen task is handed to an AddCommand through
								// setChainCommand, with its data already filled in.
								this.setChainCommand(cmdArg,cmd);
						}

						// テンプレートウィンドウに乗せられた状態になっているTaskDataは初期化する
						this.form.taskFromTemplate = null;

						// This returns true even when no template was chosen.
						return true;
				}

				protected override String turnMessage()
				{
						return this.DefaultNormalMessage;
				}

				protected override String turnErrorMessage()
				{
						return this.DefaultErrorMessage;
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
