using System.Drawing;
using System.Windows.Forms;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// クレジットを表示する。タイトル、説明、バージョン、著作権はAppInfoContainerから取る。
	/// </summary>
	public class Credit : Form
	{
		private Label lblCredit;
		private Button btnClose;

		public Credit()
		{
			this.lblCredit = new Label();
			this.btnClose = new Button();
			this.SuspendLayout();

			this.lblCredit.Location = new Point(12, 12);
			this.lblCredit.Size = new Size(296, 72);
			this.lblCredit.Text = AppInfoContainer.Title + "\n" + AppInfoContainer.Description + "\n"
				+ "Version " + AppInfoContainer.VersionNo + "\n" + AppInfoContainer.CopyRight;

			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(233, 90);
			this.btnClose.Size = new Size(75, 22);
			this.btnClose.Text = "閉じる";

			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(320, 124);
			this.Controls.Add(this.lblCredit);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = "Credit";
			this.ResumeLayout(false);
		}
	}
}
