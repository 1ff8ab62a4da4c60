using System;

using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.command.change;

namespace com.rennebex.kybernetes.command.control
{
	class SVCallCommand : AbCommand
	{
		/// <summary>
		/// データを挿入し、処理実行時にIDを取れるようローカル変数取る
		/// </summary>
		private int sortID;

		/// <summary>
		/// デフォルトでは挿入するのは以下一つだけ
		/// ＠ ??:??(Now) - Z
		/// - 割り込み作業 -
		/// 実績 :: (プロジェクトもタグも空)
		/// </summary>
		/// <returns></returns>
		protected override bool execute()
		{
			SVCallCommandArg castedArgument = (SVCallCommandArg)this.argument;

			// タスクを作成して挿入
			TaskData td = new TaskData();
			TaskDataAccessor tda =  TaskDataAccessor.getObject;
			
			//割り込み作業であることをタイトルで表す
			td.Contents = String.IsNullOrEmpty(castedArgument.TaskTitle)? "- 割り込み作業 -":"- "+castedArgument.TaskTitle;
			// The date comes from SettingDataAccessor rather than the system clock.
			td.DoDate = SettingDataAccessor.getObject.getToday();
			// getDefaultTimeArea returns String.Empty when no slot contains the current time, and
			// ToUpper keeps it empty for the check below.
			td.TimeArea = TimeAreaDataAccessor.getObject.getDefaultTimeArea(TimeComponent.justNow()).ToUpper();

			// タイムエリア作成に失敗した場合はZにしておく
			if(String.IsNullOrEmpty(td.TimeArea))
			{
				// Z is the fallback slot when no time area covers the current time.
				td.TimeArea = "Z";
			}

			//タスク管理使わないのでカテゴリは０
			td.CategID = 0;

			td.ForecastMin = 0;

			//タスクID、ソートIDは最大を取る
			td.TaskID = tda.getMaxTaskID();
			// startTask and updateTagofTask address the new row by this SortID, so they must run
			// after insertTask.
			td.SortID = tda.getMaxSortID();
			// This value is kept so the success message can report it.
			sortID = td.SortID;

			//挿入
			tda.insertTask(td);

			//作業開始
			tda.startTask(td.SortID, TimeComponent.justNow());
			//タグの挿入 - 通知状態にしておく
			tda.updateTagofTask(td.SortID, "!!");

			return true;
		}

		/// <summary>
		/// コマンドの成功時に表示するべきメッセージ
		/// </summary>
		/// <returns></returns>
		protected override String turnMessage()
		{
			return "割り込みタスク "+this.sortID+" を追加しました。";
		}

		/// <summary>
		/// コマンドの失敗時に表示するべきメッセージ
		/// </summary>
		/// <returns></returns>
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
