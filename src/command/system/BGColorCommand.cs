using System.Windows.Forms;

namespace com.rennebex.kybernetes.command.system {
	/// <summary>
	/// バックグラウンド色更新
	/// </summary>
	class BGColorCommand : AbCommand {

		/// <summary>
		/// 背景色の変更を行う
		/// </summary>
		/// <returns></returns>
		protected override bool execute() {
			// Returns false when the colour dialog is cancelled, which is shown as the cancelled
			// message rather than a failure.
			return form.setPnlBackground();
		}

		protected override string turnMessage() {
			return "背景色を変更しました。";
		}

		protected override string turnErrorMessage() {
			return "操作がキャンセルされました。";
		}

		protected override string turnSplitErrorMessage() {
			return DefaultSplitErrorMessage;
		}
	}
}
