using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// テンプレートの選択ダイアログ。OKで選んだテンプレートのタスクをOwnerのtaskFromTemplateに渡す。
	/// </summary>
	public class TemplateBox : InputBox
	{
		private List<TemplateData> templateList = new List<TemplateData>();

		public TemplateBox()
			: base("テンプレートを選択してください。", new ListBox())
		{
			this.input.Size = new Size(360, 148);
			this.btnOK.Top = this.btnCancel.Top = 190;
			this.ClientSize = new Size(384, 224);
		}

		public void setTemplateData(List<TemplateData> dataList)
		{
			ListBox box = (ListBox)this.input;
			this.templateList = dataList;
			box.Items.Clear();
			foreach (TemplateData data in dataList)
			{
				box.Items.Add("[" + data.Category + "] " + data.Contents + " (" + data.ForecastMin + "分)");
			}
			if (box.Items.Count > 0)
			{
				box.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 何も選ばれていなければnullを渡す。
		/// </summary>
		protected override void setResult()
		{
			int idx = ((ListBox)this.input).SelectedIndex;
			((BaseForm)this.Owner).taskFromTemplate = idx < 0 ? null : this.templateList[idx].getTaskDataFromTemplate();
		}
	}
}
