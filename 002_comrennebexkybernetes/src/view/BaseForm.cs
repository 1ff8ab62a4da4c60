/*
 * A console-style main window: a task list panel on top, and below it a text console with a
 * command box beside tabs for estimate and total text. A command typed into the input box runs
 * through doCommand. That echoes it, raises onCmdDispatch through wkOnCmdDispatch, prints the
 * handler's Result, writes a new prompt and stores the command in history. Task rows are stacked
 * in pnlTask using lastRow as a running vertical position: showOnPanel first calls clearPanel,
 * which resets it, and addPanel and addIndexPanel then advance it. Colors picked in the color
 * dialogs restyle the controls, and the chosen fore color is passed to rows built afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using System.Drawing;

namespace com.rennebex.kybernetes.view
{
	public class BaseForm : Form
	{
		// ===========================================
		// 定数
		// ===========================================
		private const uint FLASHW_ALL = 3;

		// ===========================================
		// 変数
		// ===========================================
		/// <summary>
		/// コンテナ
		/// </summary>
		private System.ComponentModel.IContainer components;
		// 画面コントロール
		private System.Windows.Forms.Panel pnlTask;
		/// <summary>
		/// Command line of the console; nearly every mouse, splitter and tab handler returns focus
		/// here so typing can continue.
		/// </summary>
		private System.Windows.Forms.TextBox txtInput;
		/// <summary>
		/// Only the selected file name is returned by invokeExpDialog; nothing is written here.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog expData;
		private System.Windows.Forms.SaveFileDialog dmpData;
		private System.Windows.Forms.OpenFileDialog selSh;
		/// <summary>
		/// Shown by setPnlBackground; FRColorDlg is preset to White so its first offer matches the
		/// initial fore colors.
		/// </summary>
		private System.Windows.Forms.ColorDialog BGColorDlg;
		private System.Windows.Forms.ColorDialog FRColorDlg;
		private System.Windows.Forms.SplitContainer splBase;
		private System.Windows.Forms.SplitContainer splConsole;
		/// <summary>
		/// Filled by showOnEstConsole with per-segment colored text on the "estimate" tab.
		/// </summary>
		private System.Windows.Forms.RichTextBox rEstConsole;
		/// <summary>
		/// A plain multiline TextBox rather than a RichTextBox, holding echoed commands, results
		/// and the "&gt; " prompts.
		/// </summary>
		private System.Windows.Forms.TextBox rConsole;
		private System.Windows.Forms.TabControl tabInfo;
		private System.Windows.Forms.TabPage tab1;
		private System.Windows.Forms.TabPage tab2;
		/// <summary>
		/// Filled by showOnTotalConsole on the "total" tab.
		/// </summary>
		private System.Windows.Forms.RichTextBox rTotalConsole;
		// 入力コマンド履歴
		private CmdHistory history;
		// 終了フラグ
		private bool exitSwitch;
		// 最終行
		private int lastRow = 17;
		// フォアカラーの格納
		private Color frColor = Color.White;
		// ===========================================
		// 外部参照
		// ===========================================
		[DllImport("user32.dll")]
		private static extern int FlashWindowEx(ref FLASHWINFO pwfi);

		// ===========================================
		// デリゲートイベント引数.
		// ===========================================
		public delegate void CmdDispatchEventHandler(object sender, CmdDispatchEventArg e);

		// ===========================================
		// デリゲートイベント
		// ===========================================
		public event CmdDispatchEventHandler onCmdDispatch;

		// ===========================================
		// 構造体
		// ===========================================
		private struct FLASHWINFO
		{
			/// <summary>
			/// Must hold the byte size of this struct; showAlert sets it with Marshal.SizeOf before
			/// the call.
			/// </summary>
			public uint cbSize;
			public IntPtr hwnd;
			public uint dwFlags;
			/// <summary>
			/// Number of flashes; showAlert uses 5.
			/// </summary>
			public uint uCount;
			public uint dwTimeout;
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) 
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コンポーネント初期化.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
			this.pnlTask = new System.Windows.Forms.Panel();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.expData = new System.Windows.Forms.SaveFileDialog();
			this.dmpData = new System.Windows.Forms.SaveFileDialog();
			this.selSh = new System.Windows.Forms.OpenFileDialog();
			this.BGColorDlg = new System.Windows.Forms.ColorDialog();
			this.FRColorDlg = new System.Windows.Forms.ColorDialog();
			this.splBase = new System.Windows.Forms.SplitContainer();
			this.splConsole = new System.Windows.Forms.SplitContainer();
			this.rConsole = new System.Windows.Forms.TextBox();
			this.tabInfo = new System.Windows.Forms.TabControl();
			this.tab1 = new System.Windows.Forms.TabPage();
			this.rEstConsole = new System.Windows.Forms.RichTextBox();
			this.tab2 = new System.Windows.Forms.TabPage();
			this.rTotalConsole = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.splBase)).BeginInit();
			this.splBase.Panel1.SuspendLayout();
			this.splBase.Panel2.SuspendLayout();
			this.splBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splConsole)).BeginInit();
			this.splConsole.Panel1.SuspendLayout();
			this.splConsole.Panel2.SuspendLayout();
			this.splConsole.SuspendLayout();
			this.tabInfo.SuspendLayout();
			this.tab1.SuspendLayout();
			this.tab2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTask
			// 
			this.pnlTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTask.AutoScroll = true;
			this.pnlTask.BackColor = System.Drawing.Color.Black;
			this.pnlTask.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.pnlTask.ForeColor = System.Drawing.Color.White;
			this.pnlTask.Location = new System.Drawing.Point(3, 3);
			this.pnlTask.Name = "pnlTask";
			this.pnlTask.Size = new System.Drawing.Size(836, 479);
			this.pnlTask.TabIndex = 0;
			// 
			// txtInput
			// 
			this.txtInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtInput.BackColor = System.Drawing.Color.Black;
			this.txtInput.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtInput.ForeColor = System.Drawing.Color.White;
			this.txtInput.Location = new System.Drawing.Point(1, 255);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(450, 19);
			this.txtInput.TabIndex = 1;
			this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
			// 
			// expData
			// 
			this.expData.DefaultExt = "csv";
			this.expData.Filter = "CSV ファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
			// 
			// dmpData
			// 
			this.dmpData.DefaultExt = "db";
			this.dmpData.Filter = "SQLite DB ファイル(*.db)|*.db|すべてのファイル(*.*)|*.*";
			// 
			// selSh
			// 
			this.selSh.DefaultExt = "kysh";
			this.selSh.FileName = "batch.kysh";
			this.selSh.Filter = "Kybernetes shell(*.kysh)|*.kysh|すべてのファイル(*.*)|*.*";
			this.selSh.Title = "スクリプトの選択";
			// 
			// FRColorDlg
			// 
			this.FRColorDlg.Color = System.Drawing.Color.White;
			// 
			// splBase
			// 
			this.splBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.splBase.Location = new System.Drawing.Point(0, 0);
			this.splBase.Name = "splBase";
			this.splBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splBase.Panel1
			// 
			this.splBase.Panel1.Controls.Add(this.pnlTask);
			// 
			// splBase.Panel2
			// 
			this.splBase.Panel2.Controls.Add(this.splConsole);
			this.splBase.Size = new System.Drawing.Size(840, 761);
			this.splBase.SplitterDistance = 481;
			this.splBase.TabIndex = 0;
			this.splBase.TabStop = false;
			this.splBase.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splBase_SplitterMoved);
			// 
			// splConsole
			// 
			this.splConsole.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.splConsole.Location = new System.Drawing.Point(0, 0);
			this.splConsole.Name = "splConsole";
			// 
			// splConsole.Panel1
			// 
			this.splConsole.Panel1.Controls.Add(this.rConsole);
			this.splConsole.Panel1.Controls.Add(this.txtInput);
			// 
			// splConsole.Panel2
			// 
			this.splConsole.Panel2.Controls.Add(this.tabInfo);
			this.splConsole.Size = new System.Drawing.Size(836, 275);
			this.splConsole.SplitterDistance = 447;
			this.splConsole.TabIndex = 1;
			this.splConsole.TabStop = false;
			this.splConsole.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splConsole_SplitterMoved);
			// 
			// rConsole
			// 
			this.rConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rConsole.BackColor = System.Drawing.Color.Black;
			this.rConsole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rConsole.ForeColor = System.Drawing.Color.White;
			this.rConsole.Location = new System.Drawing.Point(3, 3);
			this.rConsole.Multiline = true;
			this.rConsole.Name = "rConsole";
			this.rConsole.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.rConsole.Size = new System.Drawing.Size(441, 250);
			this.rConsole.TabIndex = 0;
			this.rConsole.TabStop = false;
			this.rConsole.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rConsole_MouseUp);
			// 
			// tabInfo
			// 
			this.tabInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabInfo.Controls.Add(this.tab1);
			this.tabInfo.Controls.Add(this.tab2);
			this.tabInfo.Location = new System.Drawing.Point(0, 0);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.SelectedIndex = 0;
			this.tabInfo.Size = new System.Drawing.Size(389, 275);
			this.tabInfo.TabIndex = 1;
			this.tabInfo.TabStop = false;
			this.tabInfo.SelectedIndexChanged += new System.EventHandler(this.tabInfo_SelectedIndexChanged);
			this.tabInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabInfo_MouseUp);
			// 
			// tab1
			// 
			this.tab1.CausesValidation = false;
			this.tab1.Controls.Add(this.rEstConsole);
			this.tab1.Location = new System.Drawing.Point(4, 22);
			this.tab1.Name = "tab1";
			this.tab1.Padding = new System.Windows.Forms.Padding(3);
			this.tab1.Size = new System.Drawing.Size(381, 249);
			this.tab1.TabIndex = 0;
			this.tab1.Text = "estimate";
			this.tab1.UseVisualStyleBackColor = true;
			// 
			// rEstConsole
			// 
			this.rEstConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rEstConsole.BackColor = System.Drawing.Color.Black;
			this.rEstConsole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rEstConsole.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rEstConsole.ForeColor = System.Drawing.Color.White;
			this.rEstConsole.Location = new System.Drawing.Point(0, 0);
			this.rEstConsole.Name = "rEstConsole";
			this.rEstConsole.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rEstConsole.Size = new System.Drawing.Size(380, 249);
			this.rEstConsole.TabIndex = 0;
			this.rEstConsole.TabStop = false;
			this.rEstConsole.Text = "";
			this.rEstConsole.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rSubConsole_MouseUp);
			// 
			// tab2
			// 
			this.tab2.Controls.Add(this.rTotalConsole);
			this.tab2.Location = new System.Drawing.Point(4, 22);
			this.tab2.Name = "tab2";
			this.tab2.Padding = new System.Windows.Forms.Padding(3);
			this.tab2.Size = new System.Drawing.Size(381, 249);
			this.tab2.TabIndex = 1;
			this.tab2.Text = "total";
			this.tab2.UseVisualStyleBackColor = true;
			// 
			// rTotalConsole
			// 
			this.rTotalConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rTotalConsole.BackColor = System.Drawing.Color.Black;
			this.rTotalConsole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rTotalConsole.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rTotalConsole.ForeColor = System.Drawing.Color.White;
			this.rTotalConsole.Location = new System.Drawing.Point(0, 0);
			this.rTotalConsole.Name = "rTotalConsole";
			this.rTotalConsole.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rTotalConsole.Size = new System.Drawing.Size(380, 249);
			this.rTotalConsole.TabIndex = 0;
			this.rTotalConsole.TabStop = false;
			this.rTotalConsole.Text = "";
			this.rTotalConsole.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rForcastConsole_MouseUp);
			// 
			// BaseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(844, 763);
			this.Controls.Add(this.splBase);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm";
			this.Text = "Kybernetes v1.0.0";
			this.splBase.Panel1.ResumeLayout(false);
			this.splBase.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splBase)).EndInit();
			this.splBase.ResumeLayout(false);
			this.splConsole.Panel1.ResumeLayout(false);
			this.splConsole.Panel1.PerformLayout();
			this.splConsole.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splConsole)).EndInit();
			this.splConsole.ResumeLayout(false);
			this.tabInfo.ResumeLayout(false);
			this.tab1.ResumeLayout(false);
			this.tab2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public BaseForm()
		{
			// Must run first, because the banner below writes into rConsole, which only exists
			// after this call.
			InitializeComponent();
			// =====
			// 画面情報の初期化
			List<string> dspList = new List<string>();
			// The banner goes through addMultiText, so each line is also traced, followed by one
			// blank line and then a "> " prompt with no newline.
			dspList.Add("#####################################################");
			dspList.Add("# " + AppInfoContainer.Title + " " + AppInfoContainer.Description);
			dspList.Add("# Version " + AppInfoContainer.VersionNo);
			dspList.Add("# " + AppInfoContainer.CopyRight);
			dspList.Add("# ");
			dspList.Add("#####################################################");
			addMultiText(dspList);
			addPrompt();
			// 入力コマンド保持オブジェクト
			history = new CmdHistory();

			// ウィンドウネームの変更
			this.Text = AppInfoContainer.Title + " " + AppInfoContainer.Description;
			// =======================
			// プロパティの初期化
			Echo = true;

			// 入力フィールドにフォーカス
			txtInput.Focus();
		}

		/// <summary>
		/// カテゴリ表設定ダイアログ呼出し
		/// </summary>
		/// <param name="arg"></param>
		public void invokeCategSettingDialog(List<CategoryData> arg)
		{
			// カテゴリ設定画面を生成
			CategorySetting dialog = new CategorySetting();
			dialog.StartPosition = FormStartPosition.CenterParent;
			// カテゴリリスト送信
			dialog.setCategoryList(arg);
			// The dialog is modal, and a form shown with ShowDialog is not disposed when it
			// closes, hence the explicit Dispose afterwards.
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>
		/// 時間範囲表設定ダイアログ呼出し
		/// </summary>
		/// <param name="arg"></param>
		public void invokeTimeareaSettingDialog(List<TimeAreaData> arg)
		{
			// 時間範囲設定画面を生成
			TimeAreaSetting dialog = new TimeAreaSetting();
			dialog.StartPosition = FormStartPosition.CenterParent;
			// リスト送信
			dialog.setTimeareaList(arg);
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>
		/// クレジットダイアログ呼出し
		/// </summary>
		public void invokeCreditDialog()
		{
			// 情報
			Credit dialog = new Credit();
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>
		/// エクスポートファイル選択ダイアログ起動.
		/// </summary>
		public string invokeExpDialog()
		{
			// エクスポートするファイルを選択
			DialogResult ret = expData.ShowDialog();
			// Cancel or closing the dialog yields string.Empty, not null as the showInputBox
			// family returns.
			if (ret == DialogResult.OK)
			{
				return expData.FileName;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// ダンプファイル選択ダイアログ起動.
		/// </summary>
		public string invokeDmpDialog()
		{
			// ダンプファイルを選択
			DialogResult ret = dmpData.ShowDialog();
			if (ret == DialogResult.OK)
			{
				return dmpData.FileName;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// スクリプトファイル選択ダイアログ起動.
		/// </summary>
		public string invokeShellDialog()
		{
			// スクリプトファイルを選択
			DialogResult ret = selSh.ShowDialog();
			if (ret == DialogResult.OK)
			{
				return selSh.FileName;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// 文字追加
		/// </summary>
		public void addText(string args)
		{
			// Each call adds one line and sends the same text to the trace log; a null argument
			// appends only a line break.
			rConsole.AppendText(args + Environment.NewLine);
			// トレースログ
			KybernetesLogger.Log.trace(args);
		}

		/// <summary>
		/// 複数行追加
		/// </summary>
		/// <param name="messages"></param>
		public void addMultiText(List<string> messages)
		{
			// Rows go through addText one by one so each is logged; the extra line break
			// afterwards leaves a blank line before the prompt.
			foreach (string row in messages) { 
				addText(row);
			}
			// 改行追加
			rConsole.AppendText(Environment.NewLine);
		}

		/// <summary>
		/// プロンプト追加
		/// </summary>
		private void addPrompt()
		{
			// No newline is added, so the next echoed command lands on the same line after "> ".
			rConsole.AppendText("> ");
		}

		/// <summary>
		/// パネルサイズ取得
		/// </summary>
		/// <returns></returns>
		public int getPanelSize()
		{
			return pnlTask.Width;
		}

		/// <summary>
		/// 文字を消す
		/// </summary>
		public void clearText()
		{
			// Clears only the three text areas; task rows in pnlTask are untouched.
			rConsole.Clear();
			// 予定表示のテキストエリアも消しちゃいます
			rTotalConsole.Clear();
			rEstConsole.Clear();
		}

		#region Form拡張
		/// <summary>
		/// Write-only flag checked at the end of doCommand, so a command handler that sets it
		/// closes the form only after that command's output, prompt and history entry are done.
		/// </summary>
		public bool ExitSwitch 
		{
			set
			{
				exitSwitch = value;
			}
		}

		/// <summary>
		/// タスクリストにパネルを追加する.
		/// </summary>
		/// <param name="params"></param>
		public void addPanel(TaskData data)
		{
			// パネルオブジェクト
			PanelController panelCtl = new PanelController(this);

			// 生成
			Panel newPanel = panelCtl.createRow(lastRow, data);

			// The panel's old lastRow was given to createRow; the cursor then moves down by the
			// new row's height less one, e.g. from 17 with a 20-pixel row to 36.
			pnlTask.Controls.Add(newPanel);
			lastRow = lastRow + newPanel.Height - 1;
		}

		/// <summary>
		/// タスクリストにパネルを追加する.
		/// </summary>
		/// <param name="params"></param>
		public void addIndexPanel(string timeArea)
		{
			// パネルオブジェクト
			IndexPanelController indexPanelCtl = new IndexPanelController();

			// 生成
			Panel newPanel = indexPanelCtl.createRow(timeArea, pnlTask.Width, lastRow, frColor);

			// Same cursor step as addPanel, using the panel width and current fore color for the
			// header row.
			pnlTask.Controls.Add(newPanel);
			lastRow = lastRow + newPanel.Height - 1;
		}

		// テキストに追加する.
		public void AddIDToText(string data)
		{
			// 送信されたIDをテキストボックスに登録し、フォーカスを戻す
			txtInput.Text += data + " ";
			// The text gets a trailing space so further IDs stay separated, and the caret is moved
			// to the end so typing appends.
			txtInput.Focus();
			// 文末にカーソルを持ってくる
			txtInput.Select(txtInput.Text.Length, 0);
		}

		/// <summary>
		/// パネルを解放する.
		/// </summary>
		public void clearPanel()
		{
			// スクロール位置のクリア.
			pnlTask.AutoScrollPosition = new Point(0, 0);
			// コントロールを下から順に消す
			int delIdx = pnlTask.Controls.Count;
			// Walks from the last row backwards, disposing each row's children and then the row.
			// Disposing a control removes it from its parent's collection, so counting down keeps
			// the remaining indices valid.
			for (int idx = delIdx; idx > 0; idx--)
			{
				// 全行
				Control row = pnlTask.Controls[idx - 1];
				// 子がいなくなるまで取り続ける
				for (int ch = row.Controls.Count; ch > 0; ch--)
				{
					// 一行の子コントロールを消す
					row.Controls[ch - 1].Dispose();
				}
				// 行を消す
				row.Dispose();
			}
			// Drops anything left, adds a caption row at the bottom with the current fore color,
			// and returns lastRow to 17, the same start value the field has at construction.
			pnlTask.Controls.Clear();
			// 画面下部のカバー部分を表示
			pnlTask.Controls.Add(new CaptionPanelController().createRow(pnlTask.Width, frColor));
			// 最終行カーソルを初期化
			lastRow = 17;
		}
		#endregion

		#region 時分秒表示
		public void showTimer(int second)
		{
			ClockForm clock;
			// The argument is multiplied by 60 before ClockForm receives it, e.g. 25 becomes 1500.
			// Zero or a negative value uses the constructor without a count. The clock is modeless
			// and owned by this form.
			if (second > 0)
			{
				// PDCAタイマーにて起動する
				clock = new ClockForm(second * 60);
			}
			else {
				clock = new ClockForm();
			}
			// 親を登録してフォーカスを戻すイベント登録
			clock.Owner = this;
			// モードレスで表示
			clock.Show();
		}
		/// <summary>
		/// Same as the other overload, but passes a title to the clock in both branches.
		/// </summary>
		public void showTimer(int second, string title)
		{
			ClockForm clock;
			if (second > 0)
			{
				// PDCAタイマーにて起動する
				clock = new ClockForm(second * 60, title);
			}
			else
			{
				clock = new ClockForm(title);
			}
			// 親を登録してフォーカスを戻すイベント登録
			clock.Owner = this;
			// モードレスで表示
			clock.Show();
		}
		#endregion

		#region showAlert
		/// <summary>
		/// アラート表示
		/// </summary>
		public void showAlert()
		{
			// FlashWindowEx reads a FLASHWINFO whose size field must be filled in first. Reading
			// Handle creates the window handle if needed.
			FLASHWINFO fInfo = new FLASHWINFO();
			fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
			fInfo.hwnd = Handle;
			// FLASHW_ALL flashes both the caption and the taskbar button.
			fInfo.dwFlags = FLASHW_ALL;
			fInfo.uCount = 5;
			// A zero timeout makes Windows use the default cursor blink rate between flashes.
			fInfo.dwTimeout = 0;

			FlashWindowEx(ref fInfo);
		}
		#endregion

		/// <summary>
		/// 入力プロパティ.
		/// </summary>
		public bool Echo { get; set; }

		#region KeyEvent
		/// <summary>
		/// Page Down and Page Up move the task panel by its height less 25 pixels, e.g. 479 gives
		/// 454. With Ctrl they move by 25 pixels only.
		/// </summary>
		private void txtInput_KeyDown(object sender, KeyEventArgs e)
		{
			int scrollPt;
			int miniTaskHeight = pnlTask.Height - 25;

			// 状態でイベントの分岐
			switch (e.KeyCode)
			{
				// Enter
				case Keys.Enter:
					// Suppressing the key keeps the Enter from reaching the TextBox itself.
					e.SuppressKeyPress = true;
					// 全コマンドを実行
					doCommand();
					break;
				// Space
				case Keys.Space:
					// IME切りかえ
					if (e.Control)
					{
						e.SuppressKeyPress = true;
						// Ctrl+Space toggles IME: only Off goes to On, and any other mode goes to
						// Off.
						if (txtInput.ImeMode == ImeMode.Off)
						{
							txtInput.ImeMode = ImeMode.On;
						}
						else
						{
							txtInput.ImeMode = ImeMode.Off;
						}
					}
					break;
				// Esc
				case Keys.Escape:
					// The history cursor is reset as well, so the next Up starts again from the
					// newest command.
					e.SuppressKeyPress = true;
					// ポジションを最後にリセットする
					history.resetPosition();
					// 文字列一掃
					txtInput.Clear();
					break;
				// Arrow
				case Keys.Up:
					e.SuppressKeyPress = true;
					// The recalled command replaces the whole input, with the caret placed at its
					// end.
					txtInput.Text = history.prevCommand();
					// 文末にカーソルを持ってくる
					txtInput.Select(txtInput.Text.Length, 0);
					break;
				case Keys.Down:
					e.SuppressKeyPress = true;
					txtInput.Text = history.nextCommand();
					// 文末にカーソルを持ってくる
					txtInput.Select(txtInput.Text.Length, 0);
					break;
				// スクロール
				case Keys.Next:
					// AutoScrollPosition reads back negative offsets but is set with positive
					// ones, so Math.Abs turns the current offset into the value to add to.
					scrollPt = Math.Abs(pnlTask.AutoScrollPosition.Y);
					// 下にスクロール
					if (e.Control)
					{
						pnlTask.AutoScrollPosition = new Point(0, scrollPt + 25);
					}
					else
					{
						pnlTask.AutoScrollPosition = new Point(0, scrollPt + miniTaskHeight);
					}
					break;
				case Keys.Prior:
					// Same conversion as for Page Down, but the step is subtracted to scroll up.
					scrollPt = Math.Abs(pnlTask.AutoScrollPosition.Y);
					// 上にスクロール
					if (e.Control)
					{
						pnlTask.AutoScrollPosition = new Point(0, scrollPt - 25);
					}
					else
					{
						pnlTask.AutoScrollPosition = new Point(0, scrollPt - miniTaskHeight);
					}
					break;

			}
		}
		#endregion

		#region コマンド実行処理
		/// <summary>
		/// The order matters. The raw text is echoed, the trimmed text is dispatched, and a
		/// non-empty result is printed. Then the prompt is written, the untrimmed text is stored in
		/// history unless it is empty, and the box is cleared. If a handler set ExitSwitch, the
		/// form closes.
		/// </summary>
		private void doCommand()
		{
			// フォーカスをコンソールに
			rConsole.Focus();
			// エコーバック
			if (Echo) {
				addText(txtInput.Text);
			}
			// トレースログ
			KybernetesLogger.Log.trace("[dispatch]" + txtInput.Text);
			// 実行処理
			string result = wkOnCmdDispatch(txtInput.Text.Trim());
			// 結果を表示
			if (!string.IsNullOrEmpty(result))
			{
				// Null or empty results print nothing, so the new prompt follows the echo
				// directly.
				addText(result);
			}
			
			// プロンプト表示
			addPrompt();
			// 履歴はブランク以外
			if (!string.IsNullOrEmpty(txtInput.Text)) {
				// 履歴コマンド操作
				history.stackCmd(txtInput.Text);
			}
			
			// Clearing after stacking history matters, since history.stackCmd reads txtInput.Text.
			txtInput.Clear();
			// IME自動切り替えがうまく動かないのでここで切り替え
			txtInput.ImeMode = ImeMode.Off;

			// 終了処理
			if (exitSwitch)
			{
				// Close runs before the final Focus call.
				Close();
			}
			// フォーカスを入力フィールドに
			txtInput.Focus();
		}
		#endregion

		#region showInputBox
		/// <summary>
		/// 文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <returns></returns>
		public string showInputBox(string prompt)
		{
			// Every showInputBox overload funnels into the three-argument one, defaulting to an
			// empty default text and ImeMode.Off.
			return showInputBox(prompt, string.Empty);
		}
		/// <summary>
		/// 文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <param name="defaultData"></param>
		/// <returns></returns>
		public string showInputBox(string prompt, string defaultData)
		{
			return showInputBox(prompt, defaultData, ImeMode.Off);
		}
		/// <summary>
		/// 文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <param name="defaultData"></param>
		/// <returns></returns>
		public string showInputBox(string prompt, string defaultData, ImeMode imeMode)
		{
			InputBox inBox = new InputBox(prompt, defaultData);
			// 位置は親の中央
			inBox.StartPosition = FormStartPosition.CenterParent;
			// IMEモード
			inBox.ImeMode = imeMode;
			// モーダルなダイアログ
			inBox.Owner = this;

			// The dialog is disposed before the result is read, because the text comes from this
			// form's InputDialogData and not from the dialog. A non-OK result returns null.
			DialogResult ret = inBox.ShowDialog();
			inBox.Dispose();
			if (ret == DialogResult.OK)
			{
				return InputDialogData;
			}
			else {
				return null;
			}
		}

		/// <summary>
		/// 文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <param name="defaultData"></param>
		/// <returns></returns>
		public string showInputBox(string prompt, ImeMode imeMode)
		{
			return showInputBox(prompt, string.Empty, imeMode);
		}
  

		/// <summary>
		/// プロンプトなしの文字列入力ダイアログの起動.
		/// </summary>
		/// <returns></returns>
		public string showInputBox()
		{
			return showInputBox("");
		}

		/// <summary>
		/// 文字列入力ダイアログで入力された文字列.
		/// </summary>
		public string InputDialogData { private get; set; }
		#endregion

		#region showDropBoxInputBox
		/// <summary>
		/// ドロップボックス付き文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <returns></returns>
		public string showDropBoxInputBox(List<SimpleDataBean> list, string prompt)
		{
			// Same flow as showInputBox: the drop list is loaded before the modal display, and on
			// OK the text is taken from InputDialogData.
			DropBoxInputBox ibox = new DropBoxInputBox(prompt);
			// 位置は親の中央
			ibox.StartPosition = FormStartPosition.CenterParent;
			ibox.setDropData(list);
			// モーダルなダイアログ
			ibox.Owner = this;

			DialogResult ret = ibox.ShowDialog();
			ibox.Dispose();
			if (ret == DialogResult.OK)
			{
				return InputDialogData;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// ドロップボックス付き文字列入力ダイアログの起動.
		/// </summary>
		/// <param name="prompt"></param>
		/// <param name="defaultData"></param>
		/// <returns></returns>
		public string showDropBoxInputBox(List<SimpleDataBean> list, string prompt, string defaultData)
		{
			// Same flow as the overload above, but also passes a default value to the dialog.
			DropBoxInputBox ibox = new DropBoxInputBox(prompt, defaultData);
			// 位置は親の中央
			ibox.StartPosition = FormStartPosition.CenterParent;
			ibox.setDropData(list);
			// モーダルなダイアログ
			ibox.Owner = this;

			DialogResult ret = ibox.ShowDialog();
			ibox.Dispose();
			if (ret == DialogResult.OK)
			{
				return InputDialogData;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region エコーエリアEvent
		/// <summary>
		/// コンソールから文字列を一部範囲指定して取得するための仕掛け
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rConsole_MouseUp(object sender, MouseEventArgs e)
		{
			// On every mouse release the trimmed selection is put on the clipboard, then focus
			// returns to the input with the caret at the end.
			Clipboard.SetDataObject(rConsole.SelectedText.Trim());
			txtInput.Focus();
			// 文末にカーソルを持ってくる
			txtInput.Select(txtInput.Text.Length, 0);
		}

		/// <summary>
		/// 予定表示エリアから文字列を一部範囲指定して取得するための仕掛け
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rSubConsole_MouseUp(object sender, MouseEventArgs e)
		{
			// Same copy-and-refocus behavior as the main console, for the estimate area.
			Clipboard.SetDataObject(rEstConsole.SelectedText.Trim());
			txtInput.Focus();
			// 文末にカーソルを持ってくる
			txtInput.Select(txtInput.Text.Length, 0);
		}
		#endregion

		#region パネルのColor設定
		/// <summary>
		/// The chosen color goes to the task panel, all three text areas and the input box, but is
		/// not stored. The method returns true only on OK.
		/// </summary>
		public bool setPnlBackground()
		{
			DialogResult ret = BGColorDlg.ShowDialog();
			if (ret == DialogResult.OK)
			{
				
				// 親色
				pnlTask.BackColor = BGColorDlg.Color;
				// 子色
				rEstConsole.BackColor = BGColorDlg.Color;
				rConsole.BackColor = BGColorDlg.Color;
				rTotalConsole.BackColor = BGColorDlg.Color;
				txtInput.BackColor = BGColorDlg.Color;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Unlike the background, the fore color is kept in frColor, so header and caption rows
		/// created later use it. pnlTask's own ForeColor is not changed.
		/// </summary>
		public bool setPnlForeground()
		{
			DialogResult ret = FRColorDlg.ShowDialog();
			if (ret == DialogResult.OK)
			{
				frColor = FRColorDlg.Color;
				// 子色
				rEstConsole.ForeColor = FRColorDlg.Color;
				rConsole.ForeColor = FRColorDlg.Color;
				rTotalConsole.ForeColor = FRColorDlg.Color;
				txtInput.ForeColor = FRColorDlg.Color;
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		/// <summary>
		/// タスク一覧とコンソールの境界を移動させた時、入力フィールドにフォーカスさせる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splBase_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Dragging either splitter would otherwise leave focus away from the input box.
			txtInput.Focus();
		}

		#region onCmdDispatchEvent
		/// <summary>
		/// コマンド実行デリゲートイベント.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		private string wkOnCmdDispatch(string command)
		{
			// The Result is read back from the same argument object after every subscriber has
			// run, so the last one to set it wins. With no subscriber a
			// KybernetesApplicationException is thrown, which leaves doCommand before the prompt
			// is written or the input is cleared.
			if (onCmdDispatch != null)
			{
				CmdDispatchEventArg arg = new CmdDispatchEventArg();
				arg.Command = command;
				onCmdDispatch(this, arg);

				// cmdForBatch also uses this path but adds no echo, prompt or history; a null
				// Result there prints an empty line.
				return arg.Result;
			}
			throw new KybernetesApplicationException();
		}

		// バッチ処理用コマンド実行
		public void cmdForBatch(string command) {
			// 中で入出力はしない
			this.addText(wkOnCmdDispatch(command));
		}
		#endregion
  
		#region 予定表示コンソール
		/// <summary>
		/// 予定表示テキストエリアに予定文字列を描画する.
		/// </summary>
		/// <param name="estTimeStr"></param>
		public void showOnEstConsole(List<EstTextSet> estTimeStr)
		{
			// 一旦文字を解放
			rEstConsole.Text = string.Empty;

			// 描画する
			int selEt;
			Color clr;
			// After AppendText the caret sits at the end, so SelectionStart minus the segment
			// length is the segment's first character. For example, 10 existing characters plus
			// "abc" gives a start of 13 minus 3, which is 10. That range is colored, then the
			// selection collapses to the end before the next segment.
			foreach (EstTextSet textSet in estTimeStr)
			{
				// 文字の描画
				rEstConsole.AppendText(textSet.Text);
				// 文字色の変更
				selEt = rEstConsole.SelectionStart - textSet.Text.Length;
				// Color.Transparent means "use the box's current fore color", which follows
				// setPnlForeground.
				clr = textSet.TxtColor;
				// 透明は基本色にする
				if (clr == Color.Transparent)
				{
					clr = rEstConsole.ForeColor;
				}
				rEstConsole.Select(selEt, textSet.Text.Length);
				rEstConsole.SelectionColor = clr;
				// 選択をはずす
				rEstConsole.Select(rEstConsole.Text.Length, 0);
			}
		}

		/// <summary>
		/// 集計表示テキストエリアに文字列を描画する.
		/// </summary>
		/// <param name="dataList"></param>
		public void showOnTotalConsole(List<EstTextSet> dataList)
		{
			
			// 一旦文字を解放
			rTotalConsole.Text = string.Empty;

			// フォント
			Font fnt = rTotalConsole.SelectionFont;
			// 描画する
			int selEt;
			Color clr;
			// Same segment-coloring steps as showOnEstConsole, applied to the total area.
			foreach (EstTextSet data in dataList)
			{
				// 文字の描画
				rTotalConsole.AppendText(data.Text);
				// 文字色の変更
				selEt = rTotalConsole.SelectionStart - data.Text.Length;
				clr = data.TxtColor;
				// 透明は基本色にする
				if (clr == Color.Transparent)
				{
					clr = rTotalConsole.ForeColor;
				}
				rTotalConsole.Select(selEt, data.Text.Length);
				// 色の変更
				rTotalConsole.SelectionColor = clr;
				// 選択をはずす
				rTotalConsole.Select(rTotalConsole.Text.Length, 0);
			}
			fnt.Dispose();
		}
		#endregion

		#region タスク一覧表示
		/// <summary>
		/// 展開済みのデータリストを渡して表示する.
		/// </summary>
		/// <param name="taskList"></param>
		public void showOnPanel(List<TaskData> taskList)
		{

			// 一度クリアする.
			this.clearPanel();

			// The empty time area and a date of 1900/01/01 serve as starting values, so the first
			// incomplete task normally gets a header.
			string lastTimeArea = "";
			DateComponent lastDoDate = new DateComponent("19000101");
			foreach (TaskData data in taskList)
			{
				// 切り替わり時の行追加
				if (!data.isComplete)
				{
					// A header "- area - on yyyy/MM/dd" is inserted whenever the time area or the
					// date differs from the previous incomplete task. Completed tasks never
					// trigger a header and do not update these trackers.
					if (lastTimeArea != data.TimeArea || lastDoDate.calculateDateDiff(data.DoDate) != 0)
					{
						string wkStr = "- " + data.TimeArea + " - on " + data.DoDate.getDateString("yyyy/MM/dd");
						this.addIndexPanel(wkStr);
					}
					lastTimeArea = data.TimeArea;
					lastDoDate = data.DoDate;
				}
				// 一行を渡して作成する.
				this.addPanel(data);
			}
		}
		#endregion

		/// <summary>
		/// 行一覧のテキストエリアへの移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splConsole_SplitterMoved(object sender, SplitterEventArgs e)
		{
			txtInput.Focus();
		}

		private void tabInfo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs or clicking them also hands focus back to the command box.
			txtInput.Focus();
		}

		private void tabInfo_MouseUp(object sender, MouseEventArgs e)
		{
			txtInput.Focus();
		}

		private void rForcastConsole_MouseUp(object sender, MouseEventArgs e)
		{
			// Same copy-and-refocus behavior as the other text areas, for the total tab.
			Clipboard.SetDataObject(rTotalConsole.SelectedText.Trim());
			txtInput.Focus();
			// 文末にカーソルを持ってくる
			txtInput.Select(txtInput.Text.Length, 0);
		}
	}
}
