using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.control {
	/// <summary>
	/// 作業完了報告コマンド
	/// </summary>
	class ReportCommand : EndCommand{

		ReportCommandArg param;

		/// <summary>
		/// 作業完了報告を実行
		/// </summary>
		/// <returns>実行結果（成功：true　失敗：false）</returns>
		protected override bool execute() {
			// The argument is cast without a type check, so this command must only be run with a
			// ReportCommandArg.
			param  = (ReportCommandArg)this.argument;
			TaskDataAccessor accessor = TaskDataAccessor.getObject;
			TaskData data = accessor.getTask(param.sortID);

			//task not found.
			if(data == null) {
				errorType = ErrorType.DataNotFound;
				return false;
			}

			//もしスタート時間が未入力ならスタート時間を入力 終了のみ登録対応
			if(data.StartTime == null || !data.StartTime.IsValid){
				// A task with only an end time is allowed: the start is filled from the day's next
				// start time before the end is written.
				accessor.startTask(data.SortID, accessor.getNextStartTime(data.DoDate));
			}

			if(data.EndTime != null && data.EndTime.IsValid) {
				//終了時間更新確認
				if(!YesNoDialog.show("本タスクは既に終了しています。終了時間を更新しますか？")) {
					//キャンセル
					message = "処理を中断しました。";
					// Declining the overwrite returns true, so the cancel message is shown as a
					// normal result, not as an error.
					return true;
				}
			}

			//終了時間更新
			if (accessor.endTask(param.sortID, param.reportTime)) {

				//コメント追加
				string comment = form.showInputBox("お疲れ様でした。本タスクへのコメントをどうぞ。",ImeMode.Hiragana);
				if(!string.IsNullOrEmpty(comment)) {
					CommentData cmtData = new CommentData();
					cmtData.TaskID = data.TaskID;
					cmtData.Comment = comment;
					CommentDataAccessor.getObject.insertComment(cmtData);
				}

				//リピートタスクなら複製
				if (accessor.isRepeatTask(param.sortID)) {
					// For a repeat task the result and message come from repeatCheck instead of
					// the plain finish message.
					return repeatCheck(data, param.sortID);
				}
				else {
					message = "タスク " + param.sortID + " を終了します。";
					return true;
				}
				
			}
			// Reached only when the end-time update fails; the comment prompt and repeat handling
			// are skipped.
			return false;
		}

		/// <summary>
		/// メッセージ作成
		/// </summary>
		/// <returns></returns>
		protected override string turnMessage() {
			return message;
		}
	}
}
