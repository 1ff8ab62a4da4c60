/*
 * Main console window: a scrolling task panel on top, a text console with an input line at the
 * bottom left, and two tabbed rich-text panes at the bottom right. Enter in the input line runs
 * txtInput_KeyDown, then doCommand, then wkOnCmdDispatch, which raises onCmdDispatch and reads the
 * handler's Result back from the same event argument. cmdForBatch uses that dispatch route without
 * echo, prompt or history. showOnPanel rebuilds the task panel: it calls clearPanel, then appends
 * index and task rows, while lastRow tracks the next vertical offset. Modal dialogs opened with
 * this form as Owner hand their values back through InputDialogData or taskFromTemplate, which are
 * read here only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.view
{
	public class BaseForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Panel pnlTask;
		private TextBox txtInput;
		private SaveFileDialog expData;
		private SaveFileDialog dmpData;
		private OpenFileDialog selSh;
		private ColorDialog BGColorDlg;
		private ColorDialog FRColorDlg;
		private SplitContainer splBase;
		private SplitContainer splConsole;
		private TextBox rConsole;
		private TabControl tabInfo;
		private TabPage tab1;
		private RichTextBox rEstConsole;
		private TabPage tab2;
		private RichTextBox rTotalConsole;

		private CmdHistory history;
		private TaskData templateTask;

		/// <summary>
		/// Set through ExitSwitch; doCommand checks it after each typed command and closes the form
		/// once it is true.
		/// </summary>
		private bool exitSwitch = false;
		/// <summary>
		/// Vertical offset in pnlTask where the next row is placed; clearPanel resets it to the
		/// same 17. Each added row advances it by its height minus one, so neighbouring rows
		/// overlap by one pixel: a 20-pixel row at 17 moves it to 36.
		/// </summary>
		private int lastRow = 17;
		/// <summary>
		/// Foreground chosen in setPnlForeground; it is passed only to index and caption rows
		/// created afterwards, so rows already on the panel keep their colour.
		/// </summary>
		private Color frColor = Color.White;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
			this.pnlTask = new Panel();
			this.txtInput = new TextBox();
			this.expData = new SaveFileDialog();
			this.dmpData = new SaveFileDialog();
			this.selSh = new OpenFileDialog();
			this.BGColorDlg = new ColorDialog();
			this.FRColorDlg = new ColorDialog();
			this.splBase = new SplitContainer();
			this.splConsole = new SplitContainer();
			this.rConsole = new TextBox();
			this.tabInfo = new TabControl();
			this.tab1 = new TabPage();
			this.rEstConsole = new RichTextBox();
			this.tab2 = new TabPage();
			this.rTotalConsole = new RichTextBox();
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
			this.pnlTask.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlTask.AutoScroll = true;
			this.pnlTask.BackColor = Color.Black;
			this.pnlTask.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.pnlTask.ForeColor = Color.White;
			this.pnlTask.Location = new Point(3, 3);
			this.pnlTask.Name = "pnlTask";
			this.pnlTask.Size = new Size(856, 491);
			this.pnlTask.TabIndex = 0;
			// 
			// txtInput
			// 
			this.txtInput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtInput.BackColor = Color.Black;
			this.txtInput.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.txtInput.ForeColor = Color.White;
			this.txtInput.Location = new Point(1, 260);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new Size(453, 19);
			this.txtInput.TabIndex = 1;
			this.txtInput.KeyDown += new KeyEventHandler(this.txtInput_KeyDown);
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
			this.FRColorDlg.Color = Color.White;
			// 
			// splBase
			// 
			this.splBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splBase.Location = new Point(0, 0);
			this.splBase.Name = "splBase";
			this.splBase.Orientation = Orientation.Horizontal;
			this.splBase.Panel1.Controls.Add(this.pnlTask);
			this.splBase.Panel2.Controls.Add(this.splConsole);
			this.splBase.Size = new Size(860, 780);
			this.splBase.SplitterDistance = 493;
			this.splBase.TabIndex = 0;
			this.splBase.TabStop = false;
			this.splBase.SplitterMoved += new SplitterEventHandler(this.splBase_SplitterMoved);
			// 
			// splConsole
			// 
			this.splConsole.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splConsole.Location = new Point(0, 0);
			this.splConsole.Name = "splConsole";
			this.splConsole.Panel1.Controls.Add(this.rConsole);
			this.splConsole.Panel1.Controls.Add(this.txtInput);
			this.splConsole.Panel2.Controls.Add(this.tabInfo);
			this.splConsole.Size = new Size(856, 282);
			this.splConsole.SplitterDistance = 457;
			this.splConsole.TabIndex = 1;
			this.splConsole.TabStop = false;
			this.splConsole.SplitterMoved += new SplitterEventHandler(this.splConsole_SplitterMoved);
			// 
			// rConsole
			// 
			this.rConsole.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rConsole.BackColor = Color.Black;
			this.rConsole.BorderStyle = BorderStyle.FixedSingle;
			this.rConsole.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rConsole.ForeColor = Color.White;
			this.rConsole.Location = new Point(3, 3);
			this.rConsole.Multiline = true;
			this.rConsole.Name = "rConsole";
			this.rConsole.ScrollBars = ScrollBars.Vertical;
			this.rConsole.Size = new Size(451, 252);
			this.rConsole.TabIndex = 0;
			this.rConsole.TabStop = false;
			this.rConsole.MouseUp += new MouseEventHandler(this.rConsole_MouseUp);
			// 
			// tabInfo
			// 
			this.tabInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabInfo.Controls.Add(this.tab1);
			this.tabInfo.Controls.Add(this.tab2);
			this.tabInfo.Location = new Point(0, 0);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.SelectedIndex = 0;
			this.tabInfo.Size = new Size(399, 282);
			this.tabInfo.TabIndex = 1;
			this.tabInfo.TabStop = false;
			this.tabInfo.SelectedIndexChanged += new EventHandler(this.tabInfo_SelectedIndexChanged);
			this.tabInfo.MouseUp += new MouseEventHandler(this.tabInfo_MouseUp);
			// 
			// tab1
			// 
			this.tab1.CausesValidation = false;
			this.tab1.Controls.Add(this.rEstConsole);
			this.tab1.Location = new Point(4, 22);
			this.tab1.Name = "tab1";
			this.tab1.Padding = new Padding(3);
			this.tab1.Size = new Size(391, 256);
			this.tab1.TabIndex = 0;
			this.tab1.Text = "estimate";
			this.tab1.UseVisualStyleBackColor = true;
			// 
			// rEstConsole
			// 
			this.rEstConsole.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rEstConsole.BackColor = Color.Black;
			this.rEstConsole.BorderStyle = BorderStyle.FixedSingle;
			this.rEstConsole.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rEstConsole.ForeColor = Color.White;
			this.rEstConsole.Location = new Point(0, 0);
			this.rEstConsole.Name = "rEstConsole";
			this.rEstConsole.ScrollBars = RichTextBoxScrollBars.Vertical;
			this.rEstConsole.Size = new Size(390, 256);
			this.rEstConsole.TabIndex = 0;
			this.rEstConsole.TabStop = false;
			this.rEstConsole.Text = "";
			this.rEstConsole.MouseUp += new MouseEventHandler(this.rSubConsole_MouseUp);
			// 
			// tab2
			// 
			this.tab2.Controls.Add(this.rTotalConsole);
			this.tab2.Location = new Point(4, 22);
			this.tab2.Name = "tab2";
			this.tab2.Padding = new Padding(3);
			this.tab2.Size = new Size(381, 256);
			this.tab2.TabIndex = 1;
			this.tab2.Text = "total";
			this.tab2.UseVisualStyleBackColor = true;
			// 
			// rTotalConsole
			// 
			this.rTotalConsole.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rTotalConsole.BackColor = Color.Black;
			this.rTotalConsole.BorderStyle = BorderStyle.FixedSingle;
			this.rTotalConsole.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rTotalConsole.ForeColor = Color.White;
			this.rTotalConsole.Location = new Point(0, 0);
			this.rTotalConsole.Name = "rTotalConsole";
			this.rTotalConsole.ScrollBars = RichTextBoxScrollBars.Vertical;
			this.rTotalConsole.Size = new Size(380, 256);
			this.rTotalConsole.TabIndex = 0;
			this.rTotalConsole.TabStop = false;
			this.rTotalConsole.Text = "";
			this.rTotalConsole.MouseUp += new MouseEventHandler(this.rForcastConsole_MouseUp);
			// 
			// BaseForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(864, 782);
			this.Controls.Add(this.splBase);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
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
		/// Prints the banner and the first "&gt; " prompt, so the first echoed command appears on
		/// the same line as that prompt.
		/// </summary>
		public BaseForm()
		{
			InitializeComponent();

			List<string> messages = new List<string>();

			messages.Add("#####################################################");
			messages.Add("# " + AppInfoContainer.Title + " " + AppInfoContainer.Description);
			messages.Add("# Version " + AppInfoContainer.VersionNo);
			messages.Add("# " + AppInfoContainer.CopyRight);
			messages.Add("# ");
			messages.Add("#####################################################");

			this.addMultiText(messages);
			this.addPrompt();

			this.history = new CmdHistory();
			this.Text = AppInfoContainer.Title + " " + AppInfoContainer.Description;
			Echo = true;

			this.txtInput.Focus();
		}

		public void invokeCategSettingDialog(List<CategoryData> arg)
		{
			CategorySetting dialog = new CategorySetting();
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.setCategoryList(arg);
			dialog.ShowDialog();
			dialog.Dispose();
		}

		public void invokeCreditDialog()
		{
			Credit dialog = new Credit(); 
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>
		/// An empty string, not null, means the user cancelled; invokeDmpDialog and
		/// invokeShellDialog follow the same rule.
		/// </summary>
		public string invokeExpDialog()
		{
			DialogResult result = this.expData.ShowDialog();
			if (result == DialogResult.OK)
			{
				return this.expData.FileName;
			}
			else
			{
				return string.Empty;
			}
		}

		public string invokeDmpDialog()
		{
			DialogResult result = this.dmpData.ShowDialog();
			if (result == DialogResult.OK)
			{
				return this.dmpData.FileName;
			}
			else return string.Empty;
		}

		public string invokeShellDialog()
		{
			DialogResult result = this.selSh.ShowDialog();
			if (result == DialogResult.OK)
			{
				return this.selSh.FileName;
			}
			else return string.Empty;
		}

		public void invokeTimeareaSettingDialog(List<TimeAreaData> arg)
		{
			TimeAreaSetting dialog = new TimeAreaSetting();
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.setTimeareaList(arg);
			dialog.ShowDialog();
			dialog.Dispose();
		}

		/// <summary>
		/// Every console line is also written to the trace log, including echoed commands and
		/// dispatch results.
		/// </summary>
		public void addText(string args)
		{
			this.rConsole.AppendText(args + Environment.NewLine);
			KybernetesLogger.Log.trace(args);
		}

		public void addMultiText(List<string> messages)
		{
			foreach (string text in messages)
			{
				this.addText(text);
			}
			this.rConsole.AppendText(Environment.NewLine);
		}

		private void addPrompt()
		{
			this.rConsole.AppendText("> ");
		}

		public int getPanelSize()
		{
			return this.pnlTask.Width;
		}

		public void clearText()
		{
			this.rConsole.Clear();
			this.rTotalConsole.Clear();
			this.rEstConsole.Clear();
		}

		#region プロパティ

		public bool ExitSwitch
		{
			set
			{
				this.exitSwitch = value;
			}
		}

		#endregion プロパティ

		/// <summary>
		/// A new PanelController is built for each row and is given this form; the row is placed at
		/// the current lastRow offset.
		/// </summary>
		public void addPanel(TaskData data)
		{
			PanelController panelController = new PanelController(this);
			Panel taskPanel = panelController.createRow(this.lastRow, data);
			this.pnlTask.Controls.Add(taskPanel);
			this.lastRow += taskPanel.Height - 1;
		}

		public void addIndexPanel(string timeArea)
		{
			IndexPanelController idxPanelController = new IndexPanelController();
			Panel idxPanel = idxPanelController.createRow(timeArea, this.pnlTask.Width, this.lastRow, this.frColor);
			this.pnlTask.Controls.Add(idxPanel);
			this.lastRow += idxPanel.Height - 1;
		}

		/// <summary>
		/// Appends the value plus a trailing space and moves the caret to the end, so several IDs
		/// can be collected into one command line.
		/// </summary>
		public void AddIDToText(string data)
		{
			this.txtInput.Text += data + " ";
			this.txtInput.Focus();
			this.txtInput.Select(this.txtInput.Text.Length, 0);
		}

		/// <summary>
		/// Scrolling back to the top first makes new rows' Location values count from the panel
		/// origin, because an auto-scrolling panel positions children relative to its current
		/// scroll offset.
		/// </summary>
		public void clearPanel()
		{
			this.pnlTask.AutoScrollPosition = new Point(0, 0);

			int totalRow = this.pnlTask.Controls.Count;

			// Children are disposed from the last index down, since disposing a control removes it
			// from its parent's collection and would shift later indexes.
			for (int row = totalRow; row > 0; row--)
			{
				Control baseControl = this.pnlTask.Controls[row - 1];
				int total = baseControl.Controls.Count;
				for (int idx = total; idx > 0; idx--)
				{
					baseControl.Controls[ idx - 1 ].Dispose();
				}
				baseControl.Dispose();
			}

			this.pnlTask.Controls.Clear();

			this.pnlTask.Controls.Add(new CaptionPanelController().createRow(this.pnlTask.Width, this.frColor));

			this.lastRow = 17;
		}

		public bool Echo { get; set; }

		/// <summary>
		/// SuppressKeyPress keeps each handled key from also reaching the text box as input. For
		/// paging, AutoScrollPosition reads back negative but is set with positive values, hence
		/// Math.Abs. A full page is the panel height minus 25: at 491 pixels, PageDown moves 466
		/// down, and Ctrl+PageDown moves exactly 25.
		/// </summary>
		private void txtInput_KeyDown(object sender, KeyEventArgs e)
		{
			int scrollY;
			int scrlSiz = this.pnlTask.Height - 25;

			switch (e.KeyCode)
			{
				case Keys.Return:
					e.SuppressKeyPress = true;
					doCommand();
					break;

				case Keys.Space:
					if (e.Control)
					{
						e.SuppressKeyPress = true;
						// Ctrl+Space toggles the IME; doCommand switches it back off after every
						// command.
						if (this.txtInput.ImeMode == ImeMode.Off)
						{
							this.txtInput.ImeMode = ImeMode.On;
						}
						else
						{
							this.txtInput.ImeMode = ImeMode.Off;
						}
					}
					
					break;

				// Escape also rewinds the history cursor, so the next Up starts again from the
				// latest entry.
				case Keys.Escape:
					e.SuppressKeyPress = true;
					this.history.resetPosition();
					this.txtInput.Clear();
					break;

				case Keys.Up:
					e.SuppressKeyPress = true;
					this.txtInput.Text = this.history.prevCommand();
					this.txtInput.Select(this.txtInput.Text.Length, 0);
					break;

				case Keys.Down:
					e.SuppressKeyPress = true;
					this.txtInput.Text = this.history.nextCommand();
					this.txtInput.Select(this.txtInput.Text.Length, 0);
					break;
				
				case Keys.PageDown:
					scrollY = Math.Abs(this.pnlTask.AutoScrollPosition.Y);
					
					if (e.Control)
					{
						this.pnlTask.AutoScrollPosition = new Point(0, scrollY + 25);
					}
					else
					{
						this.pnlTask.AutoScrollPosition = new Point(0, scrollY + scrlSiz);
					}
					break;

				case Keys.PageUp:
					scrollY = Math.Abs(this.pnlTask.AutoScrollPosition.Y);
					
					if (e.Control)
					{
						this.pnlTask.AutoScrollPosition = new Point(0, scrollY - 25);
					}
					else
					{
						this.pnlTask.AutoScrollPosition = new Point(0, scrollY - scrlSiz);
					}
					break;

				case Keys.Tab:
					if (e.Control)
					{
						this.tabChange();
					}
					
					break;
			}
		}

		/// <summary>
		/// The echo comes before dispatch, so the command line shows above its result. An empty
		/// line is still dispatched (as an empty string), but only non-empty, untrimmed text is
		/// pushed to history.
		/// </summary>
		private void doCommand()
		{
			this.rConsole.Focus();
			if (Echo)
			{
				this.addText(this.txtInput.Text);
			}
			
			KybernetesLogger.Log.trace("[dispatch]" + this.txtInput.Text);

			// Throws KybernetesApplicationException when nothing is subscribed to onCmdDispatch.
			string result = this.wkOnCmdDispatch(this.txtInput.Text.Trim());

			if (!string.IsNullOrEmpty(result))
			{
				this.addText(result);
			}

			this.addPrompt();

			if (!string.IsNullOrEmpty(txtInput.Text))
			{
				this.history.stackCmd(this.txtInput.Text);
			}

			this.txtInput.Clear();
			this.txtInput.ImeMode = ImeMode.Off;

			// The form closes only after the prompt and history have been updated for the command
			// that set the switch.
			if (exitSwitch)
			{
				this.Close();
			}

			this.txtInput.Focus();
		}

		public string showInputBox(string prompt)
		{
			return this.showInputBox(prompt, string.Empty);
		}

		public string showInputBox(string prompt, string defaultData)
		{
			return this.showInputBox(prompt, defaultData, ImeMode.Off);
		}

		/// <summary>
		/// Returns null on cancel, so callers can tell a cancel from an empty entry.
		/// InputDialogData is not reset here, so on OK it returns whatever value was last assigned
		/// to it.
		/// </summary>
		public string showInputBox(string prompt, string defaultData, ImeMode imeMode)
		{
			InputBox dialog = new InputBox(prompt, defaultData);
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ImeMode = imeMode;
			dialog.Owner = this;
			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if (result == DialogResult.OK)
			{
				return this.InputDialogData;
			}
			else return null;
		}

		public string showInputBox(string prompt, ImeMode imeMode)
		{
			return this.showInputBox(prompt, string.Empty, imeMode);
		}

		public string showInputBox()
		{
			return this.showInputBox("");
		}

		/// <summary>
		/// Public setter with a private getter: outside code can only write it, and only the
		/// showInputBox, showDropBoxInputBox and showFileInputBox methods read it.
		/// </summary>
		public string InputDialogData { private get; set; }

		/// <summary>
		/// isOK reports the dialog result separately, because on OK the returned value can itself
		/// be null.
		/// </summary>
		public string showDropBoxInputBox(List<SimpleDataBean> list, string prompt, out bool isOK)
		{
			DropBoxInputBox dialog = new DropBoxInputBox(prompt);
			dialog.StartPosition = FormStartPosition.CenterParent;

			dialog.setDropData(list);
			dialog.Owner = this;

			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if (result == DialogResult.OK)
			{
				isOK = true;
				return this.InputDialogData;
			}
			else
			{
				isOK = false;
				return null;
			}
		}

		public string showDropBoxInputBox(List<SimpleDataBean> list, string prompt, string defaultData, out bool isOK)
		{
			DropBoxInputBox dialog = new DropBoxInputBox(prompt, defaultData);
			dialog.StartPosition = FormStartPosition.CenterParent;

			dialog.setDropData(list);
			dialog.Owner = this;

			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if (result == DialogResult.OK)
			{
				isOK = true;
				return this.InputDialogData;
			}
			else
			{
				isOK = false;
				return null;
			}
		}

		public string showFileInputBox(string prompt)
		{
			FileInputBox dialog = new FileInputBox(prompt);
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.Owner = this;

			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if (result == DialogResult.OK)
			{
				return this.InputDialogData;
			}
			else return null;
		}

		/// <summary>
		/// Releasing the mouse copies the trimmed selection to the clipboard, then returns focus to
		/// the input line with the caret at its end.
		/// </summary>
		private void rConsole_MouseUp(object sender, MouseEventArgs e)
		{
			Clipboard.SetDataObject(this.rConsole.SelectedText.Trim());
			this.txtInput.Focus();
			this.txtInput.Select(this.txtInput.Text.Length, 0);
		}

		private void rSubConsole_MouseUp(object sender, MouseEventArgs e)
		{
			Clipboard.SetDataObject(this.rEstConsole.SelectedText.Trim());
			this.txtInput.Focus();
			this.txtInput.Select(this.txtInput.Text.Length, 0);
		}

		public bool setPnlBackground()
		{
			DialogResult result = this.BGColorDlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.pnlTask.BackColor = this.BGColorDlg.Color;

				this.rEstConsole.BackColor = this.BGColorDlg.Color;
				this.rConsole.BackColor = this.BGColorDlg.Color;
				this.rTotalConsole.BackColor = this.BGColorDlg.Color;
				this.txtInput.BackColor = this.BGColorDlg.Color;
				
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Only the consoles and input line are recoloured; pnlTask keeps its ForeColor, and the
		/// new colour reaches the panel only through frColor in later rows.
		/// </summary>
		public bool setPnlForeground()
		{
			DialogResult result = this.FRColorDlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.frColor = this.FRColorDlg.Color;

				this.rEstConsole.ForeColor = this.FRColorDlg.Color;
				this.rConsole.ForeColor = this.FRColorDlg.Color;
				this.rTotalConsole.ForeColor = this.FRColorDlg.Color;
				this.txtInput.ForeColor = this.FRColorDlg.Color;
				
				return true;
			}
			else
			{
				return false;
			}
		}

		private void splBase_SplitterMoved(object sender, SplitterEventArgs e)
		{
			this.txtInput.Focus();
		}

		/// <summary>
		/// The argument is multiplied by 60 before it reaches ClockForm, so 5 becomes 300. Zero or
		/// a negative value uses the constructor without a duration. The window is modeless and
		/// owned by this form.
		/// </summary>
		public void showTimer(int second)
		{
			ClockForm frm;
			if (second > 0)
			{
				frm = new ClockForm(second * 60);
			}
			else
			{
				frm = new ClockForm();
			}
			frm.Owner = this;
			frm.Show();
		}

		public void showTimer(int second, string title)
		{
			ClockForm frm;
			if (second > 0)
			{
				frm = new ClockForm(second * 60, title);
			}
			else
			{
				frm = new ClockForm(title);
			}
			frm.Owner = this;
			frm.Show();
		}

		/// <summary>
		/// Mirrors the Win32 FLASHWINFO layout; cbSize must hold the marshalled struct size for
		/// FlashWindowEx to accept it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		struct FLASHWINFO
		{
			public uint cbSize;
			public IntPtr hwnd;
			public uint dwFlags;
			public uint uCount;
			public uint dwTimeout;
		}

		/// <summary>
		/// Win32 value that flashes both the window caption and the taskbar button.
		/// </summary>
		private const uint FLASHW_ALL = 3;

		[DllImport("user32.dll")]
		static extern int FlashWindowEx(ref FLASHWINFO pwfi);

		public void showAlert()
		{
			FLASHWINFO fInfo = new FLASHWINFO();

			fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
			fInfo.hwnd = this.Handle;
			fInfo.dwFlags = FLASHW_ALL;
			// Flashes five times; a timeout of 0 uses the system cursor blink rate.
			fInfo.uCount = 5;
			fInfo.dwTimeout = 0;

			FlashWindowEx(ref fInfo);
		}

		/// <summary>
		/// Unlike doCommand, this adds no echo, no prompt and no history entry. A null or empty
		/// result still appends an empty line.
		/// </summary>
		public void cmdForBatch(string command)
		{
			this.addText( this.wkOnCmdDispatch(command) );
		}

		public event CmdDispatchEventHandler onCmdDispatch;
		public delegate void CmdDispatchEventHandler(object sender, CmdDispatchEventArg e);

		/// <summary>
		/// Handlers run synchronously, so arg.Result holds whatever the subscribers left in it by
		/// the time the call returns.
		/// </summary>
		private string wkOnCmdDispatch(string command)
		{
			if (this.onCmdDispatch != null)
			{
				CmdDispatchEventArg arg = new CmdDispatchEventArg();
				arg.Command = command;
				this.onCmdDispatch(this, arg);

				return arg.Result;
			}
			else
			{
				throw new KybernetesApplicationException();
			}
		}

		/// <summary>
		/// After AppendText the caret sits at the end, so SelectionStart minus the segment length
		/// is the segment's start: appending "cde" after "ab" gives 5 - 3 = 2. That range is
		/// recoloured, then the selection collapses to the end so the next append follows it.
		/// Color.Transparent means the pane's own foreground.
		/// </summary>
		public void showOnEstConsole(List<EstTextSet> estTimeStr)
		{
			this.rEstConsole.Text = string.Empty;

			int idx;
			Color txtColor;

			foreach (EstTextSet txtSet in estTimeStr)
			{
				this.rEstConsole.AppendText(txtSet.Text);
				idx = this.rEstConsole.SelectionStart - txtSet.Text.Length;
				txtColor = txtSet.TxtColor;

				if (txtColor == Color.Transparent)
				{
					txtColor = this.rEstConsole.ForeColor;
				}

				this.rEstConsole.Select(idx, txtSet.Text.Length);
				this.rEstConsole.SelectionColor = txtColor;
				this.rEstConsole.Select(this.rEstConsole.Text.Length, 0);
			}
		}

		public void showOnTotalConsole(List<EstTextSet> dataList)
		{
			this.rTotalConsole.Text = string.Empty;

			int idx;
			Color txtColor;

			foreach(EstTextSet txtSet in dataList)
			{
				this.rTotalConsole.AppendText(txtSet.Text);
				idx = this.rTotalConsole.SelectionStart - txtSet.Text.Length;
				txtColor = txtSet.TxtColor;

				if (txtColor == Color.Transparent)
				{
					txtColor = this.rTotalConsole.ForeColor;
				}

				this.rTotalConsole.Select(idx, txtSet.Text.Length);
				this.rTotalConsole.SelectionColor = txtColor;
				this.rTotalConsole.Select(this.rTotalConsole.Text.Length, 0);
			}
		}

		/// <summary>
		/// Starting from the date 19000101 makes the first incomplete task get a spacer and a
		/// heading unless its date equals that value. For an incomplete task, a blank spacer row is
		/// added when the date changes or the previous task was complete, and a heading when the
		/// time area or date changes or the previous task was complete. Two incomplete tasks with
		/// the same area and date get nothing between them.
		/// </summary>
		public void showOnPanel(List<TaskData> taskList)
		{
			this.clearPanel();

			string lastTimeArea = "";
			DateComponent lastDoDate = new DateComponent("19000101");

			bool isCompletedTask = false;

			foreach(TaskData data in taskList)
			{
				if (!data.isComplete)
				{
					if (lastDoDate.calculateDateDiff(data.DoDate) != 0 || isCompletedTask)
					{
						this.addIndexPanel(" ");
					}

					if (lastTimeArea != data.TimeArea || lastDoDate.calculateDateDiff(data.DoDate) != 0 || isCompletedTask)
					{
						string heading = "-- " + data.TimeArea + " -- on " + data.DoDate.getDateString("yyyy/MM/dd");
						this.addIndexPanel(heading);
					}
					lastTimeArea = data.TimeArea;
					lastDoDate = data.DoDate;
					isCompletedTask = false;
				}
				else
				{
					// Completed tasks never get a heading, and get a spacer only when
					// calculateDateDiff is positive, not on any difference. They set
					// isCompletedTask, so the next incomplete task always gets a spacer and a
					// heading.
					if ( lastDoDate.calculateDateDiff(data.DoDate) > 0)
					{
						this.addIndexPanel(" ");
					}

					lastTimeArea = data.TimeArea;
					lastDoDate = data.DoDate;
					isCompletedTask = true;
				}

				this.addPanel(data);
			}
		}

		private void splConsole_SplitterMoved(object sender, SplitterEventArgs e)
		{
			this.txtInput.Focus();
		}

		private void tabInfo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.txtInput.Focus();
		}

		private void tabInfo_MouseUp(object sender, MouseEventArgs e)
		{
			this.txtInput.Focus();
		}

		private void rForcastConsole_MouseUp(object sender, MouseEventArgs e)
		{
			Clipboard.SetDataObject(this.rTotalConsole.SelectedText.Trim());
			this.txtInput.Focus();
			this.txtInput.Select(this.txtInput.Text.Length, 0);
		}

		/// <summary>
		/// Assigned from outside this class and read only by showTemplateTaskBox after an OK
		/// result. It is not cleared between calls.
		/// </summary>
		public TaskData taskFromTemplate
		{
			private get
			{
				return this.templateTask;
			}

			set
			{
				this.templateTask = value;
			}
		}

		public TaskData showTemplateTaskBox(List<TemplateData> dataList)
		{
			TemplateBox dialog = new TemplateBox();
			dialog.setTemplateData(dataList);
			dialog.Owner = this;

			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if (result == DialogResult.OK)
			{
				return this.taskFromTemplate;
			}

			return null;
		}

		/// <summary>
		/// Reached through Ctrl+Tab in the input line; it switches between the two tabs.
		/// </summary>
		private void tabChange()
		{
			if(this.tabInfo.SelectedIndex == 0)
			{
				this.tabInfo.SelectedIndex = 1;
			}
			else
			{
				this.tabInfo.SelectedIndex = 0;
			}
		}
	}
}
