using System.Collections.Generic;
using System.Windows.Forms;

using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.view
{
	/// <summary>
	/// 候補から選ぶか、直接入力する入力ダイアログ。渡すのは表示中の文字列。
	/// </summary>
	public class DropBoxInputBox : InputBox
	{
		public DropBoxInputBox(string prompt)
			: this(prompt, string.Empty)
		{
		}

		public DropBoxInputBox(string prompt, string defaultData)
			: base(prompt, new ComboBox())
		{
			((ComboBox)this.input).DropDownStyle = ComboBoxStyle.DropDown;
			this.input.Text = defaultData;
		}

		/// <summary>
		/// 候補として各データのValを並べる。
		/// </summary>
		public void setDropData(List<SimpleDataBean> dataList)
		{
			ComboBox box = (ComboBox)this.input;
			string text = box.Text;
			box.Items.Clear();
			foreach (SimpleDataBean data in dataList)
			{
				box.Items.Add(data.Val);
			}
			box.Text = text;
		}
	}
}
