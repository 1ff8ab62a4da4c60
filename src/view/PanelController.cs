using System;
using System.Windows.Forms;
using System.Drawing;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.view
{
    /// <summary>
    /// Builds one row panel per task for the list view; each column is a CustomLabel placed at a
    /// fixed x offset, so column widths and offsets must change together.
    /// </summary>
    public class PanelController
    {
        public enum displayMode { dayTable,indexTable };

        /// <summary>
        /// Static, so every controller and form shares one display mode.
        /// </summary>
        public static displayMode mode;

        private BaseForm baseForm;

        /// <summary>
        /// Holds the SortID of the row this controller built; the double-click handler reads this
        /// field. BaseForm makes a new controller for every row.
        /// </summary>
        private int sortID;

        public PanelController(BaseForm form)
        {
            this.baseForm = form;
        }

        public Panel createRow(int point,TaskData data)
        {
            Panel panel = new Panel();

            // Category-less tasks stay white; fr2Color is always taken from FrColor so the
            // category column keeps the stored colour even when frColor is later greyed out.
            Color frColor = Color.White;
            Color fr2Color = Color.White;
            if (!string.IsNullOrEmpty(data.Category))
            {
                frColor = Color.FromArgb(data.FrColor);
            }
            fr2Color = Color.FromArgb(data.FrColor);

            FontStyle defaultStyle;
            FontStyle fullStyle;

            float fullsize;
            float contentSize;
            int rowHeight=0;

            // 登録済み/完了済み
            if (data.isComplete)
            {
                defaultStyle = FontStyle.Strikeout;
                fullStyle = FontStyle.Strikeout;
                frColor = Color.Gray;
 
                if (data.RealMin >= 120)
                {
                     fullsize = 14;
                     contentSize = 12;
                     rowHeight = 30;
                }
                else if (data.RealMin >= 90)
                {
                    fullsize = 12;
                    contentSize = 12;
                    rowHeight = 26;
                }
                else if (data.RealMin >= 60)
                {
                    fullsize = 10;
                    contentSize = 9;
                    rowHeight = 24;
                }
                else
                {
                    fullsize = 9;
                    contentSize = 9;
                    rowHeight = 18;
                }
            }
            // 未完了
            else
            {
                if (data.ForecastMin >= 120)
                {
                     fullsize = 14;
                     contentSize = 12;
                     rowHeight = 30;
                }
                else if (data.ForecastMin >= 90)
                {
                    fullsize = 12;
                    contentSize = 12;
                    rowHeight = 26;
                }
                else if (data.ForecastMin >= 60)
                {
                    fullsize = 10;
                    contentSize = 9;
                    rowHeight = 24;
                }
                else
                {
                    fullsize = 9;
                    contentSize = 9;
                    rowHeight = 18;
                }

                // 作業中
                if (data.StartTime.IsValid)
                {
                    defaultStyle = FontStyle.Underline;
                    fullStyle = FontStyle.Bold | FontStyle.Underline;
                    rowHeight++;
                }
                else
                {
                    defaultStyle = FontStyle.Regular;
                    fullStyle = FontStyle.Regular;
                }
            }

            // The layout is designed for a width of 845; any extra width goes to the Contents
            // column, and every column to its right shifts by the same amount. For example, a
            // panel size of 1000 gives differenceW 155, so Contents is 330 wide and fullpoint is
            // 550.
            int differenceW = baseForm.getPanelSize()- 845;
            if (differenceW < 0) differenceW = 0;

            int fullpoint=395+  differenceW;

            sortID = data.SortID;

            // Each column starts one pixel before the previous one ends (0+41 vs 40), so adjacent
            // labels overlap by a pixel.
            panel.Controls.Add(new CustomLabel(data.SortID.ToString(), frColor, FontStyle.Regular, 9, 0, 41, rowHeight, ContentAlignment.MiddleRight));
            panel.Controls.Add(new CustomLabel(data.DoDate.getDateString(), frColor, fullStyle, 9, 40, 56, rowHeight, ContentAlignment.MiddleCenter));
            panel.Controls.Add(new CustomLabel(data.DoDate.getDowStr(), frColor, fullStyle, 9, 95, 26, rowHeight, ContentAlignment.MiddleCenter));
            panel.Controls.Add(new CustomLabel(data.TimeArea, frColor, fullStyle, 9, 120, 21, rowHeight, ContentAlignment.MiddleCenter));
            panel.Controls.Add(new CustomLabel(data.Category, fr2Color, fullStyle, 9, 140, 81, rowHeight));
            panel.Controls.Add(new CustomLabel(data.Contents, frColor, fullStyle, contentSize, 220, 175 + differenceW, rowHeight));
            panel.Controls.Add(new CustomLabel(data.getForcastHourStr, frColor, defaultStyle, fullsize, fullpoint, 51, rowHeight,ContentAlignment.MiddleRight));
            panel.Controls.Add(new CustomLabel(data.ForecastMin.ToString(), frColor, defaultStyle, fullsize, fullpoint+50, 51, rowHeight, ContentAlignment.MiddleRight));
            panel.Controls.Add(new CustomLabel(data.RealMin.ToString(), frColor, defaultStyle, fullsize, fullpoint+100, 51, rowHeight, ContentAlignment.MiddleRight));
            panel.Controls.Add(new CustomLabel(data.StartTime.ToString(), frColor, fullStyle, fullsize, fullpoint+150, 61, rowHeight, ContentAlignment.MiddleCenter));
            panel.Controls.Add(new CustomLabel(data.EndTime.ToString(), frColor, fullStyle, fullsize, fullpoint+210, 61, rowHeight, ContentAlignment.MiddleCenter));
            panel.Controls.Add(new CustomLabel(data.Project, frColor, fullStyle, 9, fullpoint+270, 81, rowHeight));
            // The last four columns show only a marker; the full value (repeat interval in days,
            // comment, tags, file path) appears in the tooltip.
            panel.Controls.Add(new CustomLabel((data.IsRepeat > 0 ? "R" : ""), frColor, fullStyle, 9, fullpoint+350, 21, rowHeight,ContentAlignment.MiddleCenter,data.IsRepeat.ToString()+"日おき"));
            panel.Controls.Add(new CustomLabel((string.IsNullOrEmpty(data.Comment) ? "" : "*"),frColor, fullStyle, 9, fullpoint+370, 21, rowHeight,ContentAlignment.MiddleCenter,data.Comment));
            panel.Controls.Add(new CustomLabel((string.IsNullOrEmpty(data.Tags) ? "" : "*"), frColor, fullStyle, 9, fullpoint+390, 21, rowHeight, ContentAlignment.MiddleCenter, data.Tags));
            panel.Controls.Add(new CustomLabel((string.IsNullOrEmpty(data.FilePath) ? "" : "*"), frColor, fullStyle, 9, fullpoint+410, 21, rowHeight, ContentAlignment.MiddleCenter, data.FilePath));

            panel.Location = new Point(0, point);
            panel.Size = new Size(845 + differenceW, rowHeight);

            panel.TabStop = false;

            // ダブルクリックできるように
            foreach (Control control in panel.Controls)
            {
                control.DoubleClick += rowPanelDblClickAction;
            }

            return panel;
        }

        private void rowPanelDblClickAction(object sender,EventArgs args)
        {
            baseForm.AddIDToText(sortID.ToString());
        }

    }

    // ラベル生成クラス
    public class CustomLabel : Label
    {
        /// <summary>
        /// Labels are transparent so the row panel's background shows through; the font uses the
        /// Shift-JIS charset (128) so Japanese text renders correctly.
        /// </summary>
        public CustomLabel(string text, Color FRColor, FontStyle style,float size,int location, int colsize,int rowSize)
        {
            this.Text= text;
            this.BackColor = Color.Transparent;
            this.ForeColor = FRColor;
            this.Font = new Font("MS UI Gothic", size, style, GraphicsUnit.Point, ((byte)(128)));
            this.Location = new Point(location, 0);
            this.Size = new Size(colsize, rowSize);
            this.BorderStyle = BorderStyle.None;
            this.TabIndex = 0;
            this.TextAlign = ContentAlignment.MiddleLeft;
            
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        }

        public CustomLabel(string text, Color FRColor, FontStyle style, float size, int location, int colsize,int rowSize,ContentAlignment align)
            :this(text, FRColor, style, size, location, colsize,rowSize)
        {
            this.TextAlign = align;
        }

        public CustomLabel(string text, Color FRColor, FontStyle style, float size, int location, int colsize, int rowSize, ContentAlignment align,string tooltipStr)
            : this(text, FRColor, style, size, location, colsize, rowSize, align)
        {
            // Each label with a tooltip creates its own ToolTip instance, disposed with the label.
            ToolTip toolTip1 = new ToolTip();
            this.Disposed += (sender, e) => toolTip1.Dispose();
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 100;
            toolTip1.AutoPopDelay = 4000;
            toolTip1.ShowAlways = false;

            toolTip1.SetToolTip(this, tooltipStr);
        }


    }
}
