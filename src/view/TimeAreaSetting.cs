using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// 時間軸設定。一覧で選んだ時間帯を編集し、閉じる時に全件を書き直す（CategorySettingと同じ方式）。
	/// </summary>
	public class TimeAreaSetting : Form
	{
		private List<TimeAreaData> innerAreaList;

		private ListBox AreaListBox;
		private TextBox txtArea;
		private TextBox txtStart;
		private TextBox txtEnd;
		private Button btnAdd;
		private Button btnApply;
		private Button btnClose;

		public TimeAreaSetting()
		{
			this.AreaListBox = new ListBox();
			this.txtArea = new TextBox();
			this.txtStart = new TextBox();
			this.txtEnd = new TextBox();
			this.btnAdd = new Button();
			this.btnApply = new Button();
			this.btnClose = new Button();
			Label lblArea = new Label();
			Label lblTime = new Label();
			this.SuspendLayout();

			this.AreaListBox.ItemHeight = 12;
			this.AreaListBox.Location = new Point(12, 17);
			this.AreaListBox.Size = new Size(260, 148);
			this.AreaListBox.SelectedIndexChanged += new EventHandler(this.AreaListBox_SelectedIndexChanged);

			lblArea.AutoSize = true;
			lblArea.Location = new Point(16, 179);
			lblArea.Text = "時間帯";
			this.txtArea.Location = new Point(80, 176);
			this.txtArea.MaxLength = 1;
			this.txtArea.Size = new Size(30, 19);

			lblTime.AutoSize = true;
			lblTime.Location = new Point(16, 205);
			lblTime.Text = "開始 - 終了";
			this.txtStart.Location = new Point(80, 202);
			this.txtStart.Size = new Size(60, 19);
			this.txtEnd.Location = new Point(150, 202);
			this.txtEnd.Size = new Size(60, 19);

			this.btnAdd.Location = new Point(30, 239);
			this.btnAdd.Size = new Size(75, 22);
			this.btnAdd.Text = "追加";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnApply.Location = new Point(111, 239);
			this.btnApply.Size = new Size(75, 22);
			this.btnApply.Text = "適用";
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			this.btnClose.Location = new Point(196, 239);
			this.btnClose.Size = new Size(75, 22);
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);

			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 274);
			this.ControlBox = false;
			this.Controls.AddRange(new Control[] { this.AreaListBox, lblArea, this.txtArea, lblTime, this.txtStart, this.txtEnd, this.btnAdd, this.btnApply, this.btnClose });
			this.ShowInTaskbar = false;
			this.Text = "Kybernetes Input System";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 渡されたリストはそのまま保持するので、ここでの追加・削除は呼び出し元のリストにも及ぶ。
		/// </summary>
		public void setTimeareaList(List<TimeAreaData> areaList)
		{
			this.innerAreaList = areaList;
			this.AreaListBox.Items.Clear();
			foreach (TimeAreaData data in areaList)
			{
				this.AreaListBox.Items.Add(data.TextForDropDown);
			}
		}

		private void AreaListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			int idx = this.AreaListBox.SelectedIndex;
			if (idx < 0)
			{
				return;
			}
			TimeAreaData data = this.innerAreaList[idx];
			this.txtArea.Text = data.AreaStr;
			this.txtStart.Text = data.StartTime.ToString();
			this.txtEnd.Text = data.EndTime.ToString();
		}

		/// <summary>
		/// 入力欄の内容で時間帯を作る。名前が空か時刻が読めない場合はnull。
		/// </summary>
		private TimeAreaData readInput()
		{
			try
			{
				TimeAreaData data = new TimeAreaData();
				data.AreaStr = this.txtArea.Text.Trim().ToUpper();
				data.StartTime = new TimeComponent(this.txtStart.Text.Trim());
				data.EndTime = new TimeComponent(this.txtEnd.Text.Trim());
				if (data.AreaStr == string.Empty || !data.StartTime.IsValid || !data.EndTime.IsValid)
				{
					return null;
				}
				return data;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		/// <summary>
		/// 既にある名前は追加しない。
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			TimeAreaData data = this.readInput();
			if (data == null || this.innerAreaList.Exists(d => d.AreaStr == data.AreaStr))
			{
				return;
			}
			this.innerAreaList.Add(data);
			this.setTimeareaList(this.innerAreaList);
		}

		/// <summary>
		/// 選択中の時間帯を入力内容で置き換える。時間帯名を空にすると削除する。
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			int idx = this.AreaListBox.SelectedIndex;
			if (idx < 0)
			{
				return;
			}
			if (this.txtArea.Text.Trim() == string.Empty)
			{
				this.innerAreaList.RemoveAt(idx);
			}
			else
			{
				TimeAreaData data = this.readInput();
				if (data == null)
				{
					return;
				}
				this.innerAreaList[idx] = data;
			}
			this.setTimeareaList(this.innerAreaList);
		}

		/// <summary>
		/// 時間帯テーブルを消して一覧の全件を入れ直す。一括で実行する。
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			List<MultiSQLRunnningBean> sendList = new List<MultiSQLRunnningBean>();
			sendList.Add(new MultiSQLRunnningBean(SqlDictionary.clearTimeArea, new List<object>()));
			foreach (TimeAreaData data in this.innerAreaList)
			{
				List<object> param = new List<object>();
				param.Add(data.AreaStr);
				param.Add(data.StartTime.ToString());
				param.Add(data.EndTime.ToString());
				sendList.Add(new MultiSQLRunnningBean(SqlDictionary.insertTimeArea, param));
			}
			TaskDBConnection.Connection.updateData(sendList);

			this.Close();
		}
	}
}
