/*
 * Edits the category list in a dialog; setCategoryList must be called first to supply the working
 * list. Add, apply and selection change that list in memory only. Closing writes the whole list
 * back in one batch that first clears the category table and then inserts each entry with its ID,
 * name and colors. Selecting an entry loads its name, color and ID into the fields that add and
 * apply read.
 */
namespace com.rennebex.kybernetes.view
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using System.Drawing;

  using com.rennebex.kybernetes.data.DAO;
  using com.rennebex.kybernetes.data.connection;

  public class CategorySetting : Form
  {
    /// <summary>
    /// Foreground color picked in the dialog or loaded from the selection; add and apply store it
    /// as an ARGB integer.
    /// </summary>
    private Color    frColor;

    private Color    bgColor;

    /// <summary>
    /// ID of the last selected category, 0 until one is selected; apply edits the entry with this
    /// ID.
    /// </summary>
    private int      categId;

    private List<CategoryData> innerCategList;

    private System.ComponentModel.IContainer components = null;

    private ListBox CateglistBox;

    private Label label1;

    private TextBox txtCategName;

    private ColorDialog FrColorDialog;

    private Label lblSample;

    private Button btnSetFR;

    private Button btnApply;

    private Button btnClose;

    private Label label3;

    private ColorDialog BgColorDialog;

    private Button btnAdd;

    public CategorySetting()
    {
      InitializeComponent();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // The clear statement goes first so the inserts rebuild the table from the in-memory list;
      // entries removed with apply are simply not inserted again.
      List<MultiSQLRunnningBean> sendList = new List<MultiSQLRunnningBean>();
      sendList.Add(new MultiSQLRunnningBean(SqlDictionary.clearCategory, new List<object>()));
      foreach (CategoryData data in this.innerCategList)
      {
        List<object> param = new List<object>();
        param.Add(data.CategId);
        param.Add(data.Category);
        param.Add(data.FRColor);
        param.Add(data.BGColor);
        sendList.Add(new MultiSQLRunnningBean(SqlDictionary.insertCategory, param));
      }
      TaskDBConnection.Connection.updateData(sendList);

      this.Close();
    }

    private void btnSetFR_Click(object sender, EventArgs e)
    {
      // The dialog's color is read whichever button closes it, so cancelling keeps the color it
      // already held.
      this.FrColorDialog.ShowDialog();
      this.frColor = this.FrColorDialog.Color;
      this.lblSample.ForeColor = this.frColor;
    }

    private void btnSetBG_Click(object sender, EventArgs e)
    {
      this.bgColor = Color.Black;
      this.lblSample.BackColor = Color.Black;
    }

    public void setCategoryList(List<CategoryData> categList)
    {
      this.CateglistBox.Items.Clear();
      this.innerCategList = categList;

      foreach (CategoryData data in categList)
      {
        this.CateglistBox.Items.Add(data.dataForDropDown.Val);
      }
    }

    private void CateglistBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.CateglistBox.SelectedItem == null)
      {
        return;
      }
      // Matches the category whose name equals the selected item's text; if several match, each
      // overwrites the fields and the last one wins.
      IEnumerable<CategoryData> list = this.innerCategList.Where(data => data.Category == this.CateglistBox.SelectedItem.ToString());
      foreach (CategoryData data in list)
      {
        this.txtCategName.Text = data.Category;
        this.frColor = data.FRColorObject;
        this.bgColor = data.BGColorObject;
        this.categId = data.CategId;
        this.lblSample.ForeColor = this.frColor;
      }
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      if (this.txtCategName.Text == string.Empty)
      {
        return;
      }
      // Any existing category with the same name ends the add without a change.
      IEnumerable<CategoryData> list = this.innerCategList.Where(d => d.Category == this.txtCategName.Text);
      foreach(CategoryData data2 in list)
      {
        return;
      }
      CategoryData data = new CategoryData();
      data.Category = this.txtCategName.Text;
      data.FRColor  = this.frColor.ToArgb();

      int maxId = 0;
      // New IDs are one above the current maximum, so IDs 1 and 3 give 4, and an empty list gives
      // 1.
      if (this.CateglistBox.Items.Count > 0)
      {
        maxId = this.innerCategList.Select(data1 => data1.CategId).Max();
      }
      data.CategId = maxId + 1;
      this.innerCategList.Add(data);
      this.setCategoryList(this.innerCategList);
      this.txtCategName.Clear();
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      // Returns only when the name is empty and nothing has been selected.
      if (string.IsNullOrEmpty(this.txtCategName.Text) && this.categId == 0)
      {
        return;
      }
      IEnumerable<CategoryData> list = this.innerCategList.Where(d => d.CategId == this.categId);
      foreach (CategoryData data in list)
      {
        // An empty name deletes the selected category; otherwise it is renamed and given the
        // current foreground color.
        if (string.IsNullOrEmpty(this.txtCategName.Text))
        {
          this.innerCategList.Remove(data);
          // Leaving the loop right after Remove stops the Where enumeration over the same list
          // from resuming after it changed, which List rejects with an exception.
          break;
        }
        else
        {
          data.Category = this.txtCategName.Text;
          data.FRColor  = this.frColor.ToArgb();
        }
      }
      this.setCategoryList(this.innerCategList);
    }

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategorySetting));
      this.CateglistBox = new ListBox();
      this.label1 = new Label();
      this.txtCategName = new TextBox();
      this.FrColorDialog = new ColorDialog();
      this.lblSample = new Label();
      this.btnSetFR = new Button();
      this.btnApply = new Button();
      this.btnClose = new Button();
      this.label3 = new Label();
      this.BgColorDialog = new ColorDialog();
      this.btnAdd = new Button();
      this.SuspendLayout();
      // 
      // CateglistBox
      // 
      this.CateglistBox.FormattingEnabled = true;
      this.CateglistBox.ItemHeight = 12;
      this.CateglistBox.Location = new Point(12, 17);
      this.CateglistBox.Name = "CateglistBox";
      this.CateglistBox.Size = new Size(260, 148);
      this.CateglistBox.TabIndex = 0;
      this.CateglistBox.SelectedIndexChanged += new EventHandler(this.CateglistBox_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(16, 179);
      this.label1.Name = "label1";
      this.label1.Size = new Size(51, 12);
      this.label1.TabIndex = 1;
      this.label1.Text = "カテゴリ名";
      // 
      // txtCategName
      // 
      this.txtCategName.Location = new Point(80, 176);
      this.txtCategName.Name = "txtCategName";
      this.txtCategName.Size = new Size(191, 19);
      this.txtCategName.TabIndex = 2;
      // 
      // lblSample
      // 
      this.lblSample.AutoSize = true;
      this.lblSample.BackColor = Color.Black;
      this.lblSample.BorderStyle = BorderStyle.FixedSingle;
      this.lblSample.Font = new Font("ＭＳ ゴシック", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
      this.lblSample.ForeColor = Color.White;
      this.lblSample.Location = new Point(214, 202);
      this.lblSample.Name = "lblSample";
      this.lblSample.Size = new Size(57, 17);
      this.lblSample.TabIndex = 3;
      this.lblSample.Text = "表示例";
      this.lblSample.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // btnSetFR
      // 
      this.btnSetFR.Location = new Point(149, 201);
      this.btnSetFR.Name = "btnSetFR";
      this.btnSetFR.Size = new Size(59, 22);
      this.btnSetFR.TabIndex = 3;
      this.btnSetFR.Text = "文字";
      this.btnSetFR.UseVisualStyleBackColor = true;
      this.btnSetFR.Click += new EventHandler(this.btnSetFR_Click);
      // 
      // btnApply
      // 
      this.btnApply.Location = new Point(111, 239);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new Size(75, 22);
      this.btnApply.TabIndex = 6;
      this.btnApply.Text = "適用";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new EventHandler(this.btnApply_Click);
      // 
      // btnClose
      // 
      this.btnClose.Location = new Point(196, 239);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(75, 22);
      this.btnClose.TabIndex = 7;
      this.btnClose.Text = "閉じる";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new Point(50, 205);
      this.label3.Name = "label3";
      this.label3.Size = new Size(17, 12);
      this.label3.TabIndex = 1;
      this.label3.Text = "色";
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new Point(30, 239);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new Size(75, 22);
      this.btnAdd.TabIndex = 5;
      this.btnAdd.Text = "追加";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
      // 
      // CategorySetting
      // 
      this.AcceptButton = this.btnClose;
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(284, 274);
      this.ControlBox = false;
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.btnSetFR);
      this.Controls.Add(this.lblSample);
      this.Controls.Add(this.txtCategName);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.CateglistBox);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "CategorySetting";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Kybernetes Input System";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
