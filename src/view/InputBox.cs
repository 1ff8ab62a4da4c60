using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// 一行入力ダイアログ。OKで入力値をOwnerのBaseForm.InputDialogDataに渡して閉じる。
	/// 入力欄のImeModeはフォームに従う。
	/// </summary>
	public class InputBox : Form
	{
		protected Label lblPrompt;
		protected Control input;
		protected Button btnOK;
		protected Button btnCancel;

		public InputBox(string prompt, string defaultData)
			: this(prompt, new TextBox())
		{
			this.input.Text = defaultData;
		}

		/// <summary>
		/// 入力欄を差し替えて作る。入力欄はプロンプトの下に全幅で置く。
		/// </summary>
		protected InputBox(string prompt, Control inputControl)
		{
			this.lblPrompt = new Label();
			this.input = inputControl;
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new Point(12, 12);
			this.lblPrompt.Text = prompt;

			this.input.Location = new Point(12, 34);
			this.input.Size = new Size(360, 19);
			this.input.TabIndex = 0;

			this.btnOK.Location = new Point(216, 66);
			this.btnOK.Size = new Size(75, 22);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(297, 66);
			this.btnCancel.Size = new Size(75, 22);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(384, 100);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.input);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = "Kybernetes Input System";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 入力値をOwnerに渡す。空文字もそのまま渡す。
		/// </summary>
		protected virtual void setResult()
		{
			((BaseForm)this.Owner).InputDialogData = this.input.Text;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.setResult();
			this.DialogResult = DialogResult.OK;
		}
	}
}
