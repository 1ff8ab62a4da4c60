/*
 * Holds one task row: its planned date, time slot, category, text, estimated minutes and actual
 * start and end times, plus summary-only values such as the reference date, project, tags and
 * comment. The estimate is stored as whole minutes and exposed also as hours; the actual minutes
 * and the completion flag are derived from the two times. Indicator and CSVData need the date,
 * both times and the reference date (Today) to be assigned first, since they call into them
 * without null checks.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace com.rennebex.kybernetes.data.DAO
{
    public class TaskData
    {
        private int taskid;
        private int sortid;
        private DateComponent doDate;
        private string timeArea;
        private string category;
        private string contents;
        private int forecastMin;
        private TimeComponent startTime;
        private TimeComponent endTime;
        private int isRepeat = 0;
        private int bgColor = 0;
        private int frColor = 0;
        #region Summary
        private DateComponent _today;
        private int hasComment = 0;
        private int categID = 0;
        private String project;
        private String tags;
        private String comment;
        #endregion


        public int TaskID 
        { 
            get { return this.taskid; } 
            set { this.taskid = value; } 
        }
        public int SortID 
        { 
            get { return this.sortid; } 
            set { this.sortid = value; } 
        }
        public DateComponent DoDate 
        { 
            get { return this.doDate; } 
            set { this.doDate = value; } 
        }
        public string TimeArea 
        { 
            get { return this.timeArea; } 
            set { this.timeArea = value; } 
        }
        public string Category 
        { 
            get { return this.category; } 
            set { this.category = value; } 
        }
        public int CategID
        {
            get { return this.categID; }
            set { this.categID = value; }
        }
        public string Contents 
        { 
            get { return this.contents; } 
            set { this.contents = value; } 
        }
        /// <summary>
        /// Converts between stored minutes and hours; e.g. 100 minutes reads as 1.67, and setting
        /// 1.5 stores 90. On set, decimal.ToInt32 drops any fractional minute, so 0.01 hours stores
        /// 0, and a result outside the int range throws OverflowException.
        /// </summary>
        public decimal forecastHour
        {
            get 
            {
                decimal min = (decimal)this.forecastMin;
                return decimal.Round( min/ 60.0m, 2);
            }
            set 
            {
                forecastMin = decimal.ToInt32(value * 60);
            }
        }
        /// <summary>
        /// Always gives two decimals, e.g. 90 minutes gives "1.50".
        /// </summary>
        public string getForcastHourStr { get { return this.forecastHour.ToString("0.00"); } }
        public int ForecastMin 
        { 
            get { return this.forecastMin; } 
            set { this.forecastMin = value; } 
        }
        /// <summary>
        /// Gives the difference computed by getSubtractionMinute only when both times are valid,
        /// otherwise 0. Both times must be assigned, as IsValid is read on them directly.
        /// </summary>
        public int RealMin
        {
            get
            {
                if (!this.startTime.IsValid)
                {
                    return 0;
                }
                if (this.endTime.IsValid)
                {
                    return this.endTime.getSubtractionMinute(this.startTime);
                }
                else
                {
                    return 0;
                }
            }
        }
        public TimeComponent StartTime 
        { 
            get { return startTime; } 
            set { startTime = value; } 
        }
        public TimeComponent EndTime 
        { 
            get { return this.endTime; } 
            set { this.endTime = value; } 
        }
        /// <summary>
        /// Unlike RealMin, this checks for a null end time, so a task with no end time counts as
        /// incomplete.
        /// </summary>
        public bool isComplete { get { return this.endTime != null && this.endTime.IsValid; } }

        public int IsRepeat 
        { 
            get { return this.isRepeat; } 
            set { this.isRepeat = value; } 
        }
        public int BgColor
        {
            get { return this.bgColor; }
            set { this.bgColor = value; }
        }
        public int FrColor
        {
            get { return this.frColor; }
            set { this.frColor = value; }
        }
        #region Summary

        /// <summary>
        /// Write-only from outside; isToday and SpanOfDate compare the task's date against it.
        /// </summary>
        public DateComponent Today { private get { return this._today; } set { this._today = value; } }
        private bool isToday { get { return (0 == this.doDate.calculateDateDiff(this._today)); } }
        private int SpanOfDate { get { return this.doDate.calculateDateDiff(this._today); } }
        /// <summary>
        /// Dates whose difference from Today is zero show a filled or empty square by completion
        /// state; any other date shows "◎" if the difference is positive and "☆" if it is negative.
        /// </summary>
        public string Indicator
        {
            get
            {
                if (this.isToday)
                {   //Today tasks
                    if (this.isComplete)
                    {   //complete
                        return "■";
                    }
                    else
                    {   //incomplete
                        return "□";
                    }
                }
                else
                {   //future tasks
                    if (this.SpanOfDate > 0)
                    {
                        return "◎";
                    }
                    else
                    {
                        return "☆";
                    }
                }
            }
        }
        /// <summary>
        /// Its 14 columns match the order in which CSVData writes its values.
        /// </summary>
        public static String CSVHeader
        { 
            get 
            {
                return "日付,曜,@,ID,カテゴリ,内容,予測時間(H),予測時間(m),実績,開始,終了,プロジェクト,タグ,最終コメント";
            } 
        }
        /// <summary>
        /// Writes one line in header order, putting sortid in the ID column and the computed hours,
        /// stored minutes and RealMin in the three time columns. Apart from the tags, no value is
        /// changed, so text in the other fields is written exactly as given.
        /// </summary>
        public String CSVData
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.doDate.getDateString()).Append(",");
                sb.Append(this.doDate.getDowStr()).Append(",");
                sb.Append(this.timeArea).Append(",");
                sb.Append(this.sortid).Append(",");
                sb.Append(this.category).Append(",");
                sb.Append(this.contents).Append(",");
                sb.Append(this.forecastHour).Append(",");
                sb.Append(this.forecastMin).Append(",");
                sb.Append(this.RealMin).Append(",");
                sb.Append(this.startTime.ToString()).Append(",");
                sb.Append(this.endTime.ToString()).Append(",");
                sb.Append(this.project).Append(",");
                sb.Append(this.tags.Replace(',', '|')).Append(",");     //CSVカンマ区切りなので'|'に置き換える
                sb.Append(this.comment);

                return sb.ToString();
            }
        }

        public int HasComment
        {
            get { return this.hasComment; }
            set { this.hasComment = value; }
        }

        public string Project
        {
            get { return this.project; }
            set { this.project = value; }
        }
        public string Tags
        {
            get { return this.tags; }
            set { this.tags = value; }
        }
        /// <summary>
        /// The getter is private, so the comment is read only here, as the last CSV column.
        /// </summary>
        public string Comment
        {
            private get { return this.comment; }
            set { this.comment = value; }
        }
        #endregion

    }

}
