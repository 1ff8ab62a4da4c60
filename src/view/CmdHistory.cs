using System.Collections.Generic;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// 入力したコマンドの履歴。位置は最後（最新の次）から始まり、Upで古い方へ、Downで新しい方へ進む。
	/// </summary>
	public class CmdHistory
	{
		private List<string> commands = new List<string>();
		private int position = 0;

		/// <summary>
		/// 履歴に積み、位置を最後にリセットする。
		/// </summary>
		public void stackCmd(string command)
		{
			this.commands.Add(command);
			this.resetPosition();
		}

		/// <summary>
		/// ポジションを最後にリセットする
		/// </summary>
		public void resetPosition()
		{
			this.position = this.commands.Count;
		}

		/// <summary>
		/// ひとつ前のコマンド。最古で止まり、履歴が無ければ空文字。
		/// </summary>
		public string prevCommand()
		{
			if (this.position > 0)
			{
				this.position--;
			}
			return this.current();
		}

		/// <summary>
		/// ひとつ後のコマンド。最新を越えると空文字。
		/// </summary>
		public string nextCommand()
		{
			if (this.position < this.commands.Count)
			{
				this.position++;
			}
			return this.current();
		}

		private string current()
		{
			if (this.position < this.commands.Count)
			{
				return this.commands[this.position];
			}
			return string.Empty;
		}
	}
}
