/*
 * Builds one display row for a task as a Panel of fixed-position labels, placed at a vertical
 * offset the caller gives. Font size and row height grow with the task's minutes, completed tasks
 * are struck through in gray, and started ones are underlined. Every column from the contents
 * label rightward shifts when the form's panel is wider than 825 pixels. Every label forwards a
 * double-click to the owning form with the row's sort ID.
 */
namespace com.rennebex.kybernetes.view
{
  using System;
  using System.Windows.Forms;
  using System.Drawing;

  using com.rennebex.kybernetes.data.DAO;

  /// <summary>
  /// 行パネルを生成するためのクラス
  /// </summary>
  public class PanelController
  {
    // 行の表示モードを格納する
    public static displayMode mode;

    // 行パネルを配置するフォーム
    private BaseForm baseForm;

    /// <summary>
    /// Sort ID of the last row built by this controller; the double-click handler reads it.
    /// </summary>
    private int sortID;

    public PanelController(BaseForm form)
    {
      this.baseForm = form;
    }

    /// <summary>
    /// point is the row's Y coordinate inside its parent; the row always starts at X 0.
    /// </summary>
    public Panel createRow(int point, TaskData data)
    {
      Panel basePanel = new Panel();

      // Labels stay white when the task has no category; otherwise they take the category's
      // foreground color.
      Color fontColor  = Color.White;
      Color fontColor2 = Color.White;
      if (!string.IsNullOrEmpty(data.Category))
      {
        fontColor = Color.FromArgb( data.FrColor );
      }
      // The category column always uses the foreground color, even when the other labels stay
      // white.
      fontColor2 = Color.FromArgb( data.FrColor );

      FontStyle font;
      FontStyle fontMax;
      float fontSize;
      float contentSize;
      int rowHeight = 0;

      // Completed rows are sized by actual minutes (RealMin), open rows by forecast minutes, with
      // the same tiers; for example 95 minutes gives font 12, content 12 and height 26.
      if (data.isComplete)
      {
        fontMax  = FontStyle.Strikeout;
        font     = FontStyle.Strikeout;
        // Gray replaces the category color on every label except the category column, which uses
        // fontColor2.
        fontColor = Color.Gray;
        if (data.RealMin >= 120)
        {
          fontSize = 14;
          contentSize = 12;
          rowHeight = 30;
        }
        else if (data.RealMin >= 90)
        {
          fontSize = 12;
          contentSize = 12;
          rowHeight = 26;
        }
        else if (data.RealMin >= 60)
        {
          fontSize = 10;
          contentSize = 9;
          rowHeight = 24;
        }
        else
        {
          fontSize = 9;
          contentSize = 9;
          rowHeight = 18;
        }
      }
      else
      {
        if (data.ForecastMin >= 120)
        {
          fontSize = 14;
          contentSize = 12;
          rowHeight = 30;
        }
        else if (data.ForecastMin >= 90)
        {
          fontSize = 12;
          contentSize = 12;
          rowHeight = 26;
        }
        else if (data.ForecastMin >= 60)
        {
          fontSize = 10;
          contentSize = 9;
          rowHeight = 24;
        }
        else
        {
          fontSize = 9;
          contentSize = 9;
          rowHeight = 18;
        }
        if (data.StartTime.IsValid)
        {
          fontMax = FontStyle.Underline;
          font = FontStyle.Bold | FontStyle.Underline;
          // A started task gets one extra pixel of height, so a 95-minute started row is 27 high.
          rowHeight++;
        }
        else
        {
          fontMax  = FontStyle.Regular;
          font     = FontStyle.Regular;
        }
      }

      int displayRight = this.baseForm.getPanelSize();
      // Extra width beyond the base 825-pixel layout, clamped at 0; a panel 1000 wide gives 175,
      // so the time columns start at 570, the contents label is 350 wide and the row is 1000 wide.
      int shiftLocation = displayRight - 825;
      if (shiftLocation < 0)
      {
        shiftLocation = 0;
      }
      int chronoLocation = 395 + shiftLocation;
      
      // Each row has its own controller (BaseForm.addPanel makes a new one per row), so a
      // double-click passes the ID of the row clicked.
      sortID = data.SortID;

      basePanel.Controls.Add(new CustomLabel(data.SortID.ToString(), fontColor, FontStyle.Regular, 9, 0, 41, rowHeight, ContentAlignment.MiddleRight));
      
      basePanel.Controls.Add(new CustomLabel(data.DoDate.getDateString(), fontColor, font, 9, 40, 56, rowHeight, ContentAlignment.MiddleCenter));
      basePanel.Controls.Add(new CustomLabel(data.DoDate.getDowStr()    , fontColor, font, 9, 95, 26, rowHeight, ContentAlignment.MiddleCenter));

      basePanel.Controls.Add(new CustomLabel(data.TimeArea, fontColor, font, 9, 120, 21 , rowHeight, ContentAlignment.MiddleCenter));

      basePanel.Controls.Add(new CustomLabel(data.Category  , fontColor2, font, 9, 140, 81 , rowHeight));
      basePanel.Controls.Add(new CustomLabel(data.Contents, fontColor, font, contentSize, 220 , 175+shiftLocation, rowHeight));

      // The time columns use fontMax and fontSize, so they scale with the task length while most
      // other columns keep size 9.
      basePanel.Controls.Add(new CustomLabel(data.getForcastHourStr, fontColor, fontMax, fontSize, chronoLocation, 51, rowHeight, ContentAlignment.MiddleRight));
      basePanel.Controls.Add(new CustomLabel(data.ForecastMin.ToString() , fontColor, fontMax, fontSize, chronoLocation + 50, 51, rowHeight, ContentAlignment.MiddleRight));
      basePanel.Controls.Add(new CustomLabel(data.RealMin.ToString() , fontColor, fontMax, fontSize, chronoLocation + 100, 51, rowHeight, ContentAlignment.MiddleRight));

      basePanel.Controls.Add(new CustomLabel(data.StartTime.ToString(), fontColor, font, fontSize, chronoLocation + 150, 61, rowHeight, ContentAlignment.MiddleCenter));
      basePanel.Controls.Add(new CustomLabel(data.EndTime.ToString(), fontColor, font, fontSize, chronoLocation + 210, 61, rowHeight, ContentAlignment.MiddleCenter));

      basePanel.Controls.Add(new CustomLabel(data.Project, fontColor, font, 9, chronoLocation + 270, 81, rowHeight));

      // Flag columns show R for a repeating task and * when the task has a comment or tags; the
      // tags label is also given the tag text itself.
      basePanel.Controls.Add(new CustomLabel(data.IsRepeat     == 1 ? "R" : "", fontColor, font, 9, chronoLocation + 350, 21, rowHeight, ContentAlignment.MiddleCenter));
      basePanel.Controls.Add(new CustomLabel(data.HasComment   == 1 ? "*" : "", fontColor, font, 9, chronoLocation + 370, 21, rowHeight, ContentAlignment.MiddleCenter));
      basePanel.Controls.Add(new CustomLabel(string.IsNullOrEmpty(data.Tags) ? "" : "*" , fontColor, font, 9, chronoLocation + 390, 21, rowHeight, ContentAlignment.MiddleCenter, data.Tags));

      basePanel.Location = new Point(0, point);
      basePanel.Size = new Size(825 + shiftLocation, rowHeight);
      basePanel.TabStop = false;
      // Only the child labels get the handler, so a double-click on a gap in the panel itself does
      // nothing.
      foreach (Control ctrl in basePanel.Controls)
      {
        ctrl.DoubleClick += rowPanelDblClickAction;
      }

      return basePanel;
    }

    private void rowPanelDblClickAction(object sender, EventArgs args)
    {
      // Passes the stored sort ID to the form as text.
      this.baseForm.AddIDToText( this.sortID.ToString() );
    }
  }
}
