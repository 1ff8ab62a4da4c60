using System;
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

        private int isRepeat;

        private int bgColor;
        private int frColor;
        
        private DateComponent _today;

        private int categID;

        private string project;
        private string tags;
        private string comment;
        private string path;


        #region accessor
        public int TaskID
        {
            get
            {
                return this.taskid;
            }
            set
            {
                this.taskid = value;
            }
        }

        public int SortID
        {
            get
            {
                return this.sortid;
            }
            set
            {
                this.sortid = value;
            }
        }

        public DateComponent DoDate
        {
            get
            {
                return this.doDate;
            }
            set
            {
                doDate = value;
            }
        }

        public String TimeArea
        {
            get
            {
                return this.timeArea;
            }
            set
            {
                this.timeArea = value;
            }
        }

        public String Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public int CategID
        {
            get
            {
                return this.categID;
            }
            set
            {
                this.categID = value;
            }
        }

        public String Contents
        {
            get
            {
                return this.contents;
            }
            set
            {
                this.contents = value;
            }
        }

        /// <summary>
        /// Rounded to two decimals, so 50 minutes reads as 0.83. Setting it converts back to
        /// minutes: 0.83 becomes 49.8, which Decimal.ToInt32 truncates to 49, so a round trip can
        /// lose a minute.
        /// </summary>
        public Decimal forecastHour
        {
            get
            {
                Decimal min = (Decimal)forecastMin;
                
                return  Decimal.Round(min / 60, 2);
            }
            set
            {
                this.forecastMin = Decimal.ToInt32(value * 60);
            }
        }

        public String getForcastHourStr
        {
            get
            {
                
                return forecastHour.ToString("0.00");
            }
        }

        public int ForecastMin
        {
            get
            {
                return this.forecastMin;
            }
            set
            {
                this.forecastMin = value;
            }
        }

        /// <summary>
        /// Computed, not stored: 0 until both start and end are valid, so a task in progress
        /// reports 0 real minutes.
        /// </summary>
        public int RealMin
        {
            get
            {
                if (!startTime.IsValid)
                {
                    return 0;
                }
                else
                {
                    if (endTime.IsValid)
                    {
                        return endTime.getSubtractionMinute(startTime);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        public TimeComponent StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
            }
        }

        public TimeComponent EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        public bool isComplete
        {
            get
            {
                // Completion depends only on having a valid end time; a start time is not
                // required.
                return ( endTime!=null && endTime.IsValid);
            }
        }
        
        public int IsRepeat
        {
            get
            {
                return this.isRepeat;
            }
            set
            {
                this.isRepeat = value;
            }
        }

        public int BgColor
        {
            get
            {
                return this.bgColor;
            }
            set
            {
                this.bgColor = value;
            }
        }

        public int FrColor
        {
            get
            {
                return this.frColor;
            }
            set
            {
                this.frColor = value;
            }
        }

        /// <summary>
        /// Today must be set before Indicator is read, because isToday and SpanOfDate compare
        /// doDate against it.
        /// </summary>
        public DateComponent Today
        {
            private get
            {
                return this._today;
            }
            set
            {
                this._today = value;
            }
        }

        private bool isToday
        {
            get
            {
                return 0==doDate.calculateDateDiff(_today);
            }
        }

        private int SpanOfDate
        {
            get
            {
                return doDate.calculateDateDiff(_today);
            }

        }

        /// <summary>
        /// Today: filled square if complete, hollow square if not. A positive date difference gives
        /// ◎, everything else ☆. The sign depends on calculateDateDiff's direction.
        /// </summary>
        public String Indicator
        {
            get
            {
                if (isToday)
                {
                    if (isComplete)
                    {
                        return "■";
                    }
                    else
                    {
                        return "□";
                    }
                }
                else if (SpanOfDate > 0)
                {
                    return "◎";
                }
                else
                {
                    return "☆";
                }
            }
        }

        /// <summary>
        /// The column order must match CSVData field for field.
        /// </summary>
        public static String CSVHeader {
            get
            {
                return "日付,曜,@,ID,カテゴリ,内容,予測時間(H),予測時間(m),実績,開始,終了,プロジェクト,タグ,最終コメント";
            }
         }

        /// <summary>
        /// Values are joined with bare commas and no quoting, so a comma in contents, category,
        /// project or comment shifts the columns. Only tags have commas replaced with '|'. A null
        /// tags value throws here.
        /// </summary>
        public String CSVData
        {
            get
            {
                StringBuilder sb=new StringBuilder();
                sb.Append(doDate.getDateString()).Append(",");
                sb.Append(doDate.getDowStr()).Append(",");
                sb.Append(timeArea).Append(",");
                sb.Append(sortid).Append(",");
                sb.Append(category).Append(",");
                sb.Append(contents).Append(",");
                sb.Append(forecastHour).Append(",");
                sb.Append(forecastMin).Append(",");
                sb.Append(RealMin).Append(",");
                sb.Append(startTime.ToString()).Append(",");
                sb.Append(endTime.ToString()).Append(",");
                sb.Append(project).Append(",");
                sb.Append(tags.Replace(',','|')).Append(",");
                sb.Append(comment);
                return  sb.ToString() ;
            }
        }

        public string Project
        {
            get { return project; }
            set { project = value; }
        }

       
        public string Tags
        {
            get { return tags; }
            set { tags = value; }
        }
        

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
       

        public string FilePath
        {
            get { return path; }
            set { path = value; }
        }
        
#endregion


    }
}
