using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// ファイルパスの入力ダイアログ。参照ボタンでファイルを選べる。
	/// </summary>
	public class FileInputBox : InputBox
	{
		private Button btnBrowse;
		private OpenFileDialog selFile;

		public FileInputBox(string prompt)
			: base(prompt, string.Empty)
		{
			this.selFile = new OpenFileDialog();
			this.btnBrowse = new Button();
			this.input.Size = new Size(279, 19);
			this.btnBrowse.Location = new Point(297, 32);
			this.btnBrowse.Size = new Size(75, 22);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "参照...";
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			this.Controls.Add(this.btnBrowse);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			if (this.selFile.ShowDialog() == DialogResult.OK)
			{
				this.input.Text = this.selFile.FileName;
			}
		}
	}
}
