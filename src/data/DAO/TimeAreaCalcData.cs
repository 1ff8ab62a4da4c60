namespace com.rennebex.kybernetes.data.DAO
{
    /// <summary>
    /// 見積計算用のTimeArea。時間帯ごとの予定、実績、残りを分で積み上げる。
    /// </summary>
    public class TimeAreaCalcData : TimeAreaData
    {
        public int ForcastMin { get; set; }

        public int ActualMin { get; set; }

        public int RemainMin { get; set; }

        /// <summary>
        /// 時間帯の長さ（分）。日をまたぐ時間帯も正の値になる。
        /// </summary>
        public int Span
        {
            get { return this.EndTime.getSubtractionMinute(this.StartTime); }
        }
    }
}
