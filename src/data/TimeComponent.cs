namespace com.rennebex.kybernetes.data
{
    using System;

    public class TimeComponent 
    {
        private int hour;
        /// <summary>
        /// 時間
        /// </summary>
        public int Hour {
            get { return hour; }
        }

        private int minute;
        /// <summary>
        /// 分
        /// </summary>
        public int Minute {
            get { return minute; }
        }

        /// <summary>
        /// 合計を分に変換して取得
        /// </summary>
        public int TotalMinute {
            // For example, 2 hours 5 minutes gives 125.
            get { return hour * 60 + minute; }
        }

        /// <summary>
        /// 時間単位（小数点）で取得
        /// </summary>
        public decimal TotalHour {
            // For example, 90 minutes gives 1.5.
            get { return hour + (decimal)minute / 60; }
        }

        private TimeComponent() {
        }
        
        /// <summary>
        /// インスタンスの初期化（同一名なしのコンストラクタ）
        /// 時間（時）と時間（分）を指定して実施。
        /// </summary>
        /// <param name="_hour">時間（時）</param>
        /// <param name="_minute">時間（分）</param>
        public TimeComponent(int _hour, int _minute) {
            minuteToTime(_hour *60 + _minute);
            // IsValid also becomes true here when neither part is -1, so a total of 0 is valid.
            if(this.hour != -1 && this.minute != -1) this.IsValid = true;
        }
        
        /// <summary>
        /// インスタンスの初期化。
        /// 分単位を指定して実施
        /// </summary>
        /// <param name="_totalMinute">分単位の整数</param>
        public TimeComponent(int _totalMinute) {
            minuteToTime(_totalMinute);
            if(this.hour != -1 && this.minute != -1) this.IsValid = true;
        }

        /// <summary>
        /// 妥当な時間かどうかのフラグ
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// インスタンスの初期化
        /// 文字列を指定して処理を行う。
        /// フォーマット(hh:mm)
        /// </summary>
        /// <param name="_timeStr">時間文字列(hh:mm)</param>
        public TimeComponent(string _timeStr) {
          // Null or empty input gives an invalid time whose ToString is empty.
          if(_timeStr == null || _timeStr.Equals(string.Empty))
          {
              this.IsValid = false;
              this.hour = -1;
              this.minute = -1;
              return;
          }
          // Set before parsing; a total of zero or less clears it again inside minuteToTime.
          this.IsValid = true;
          string[] timeArray = _timeStr.Split(':');
          // Parts after the second are ignored, so "10:30:15" reads as 10:30. int.Parse throws
          // FormatException on non-numeric parts.
          if( timeArray.Length >= 2 ){
            minuteToTime(int.Parse(timeArray[0])*60 + int.Parse(timeArray[1]));
          }
          else 
            minuteToTime(int.Parse(timeArray[0]));
        }

        /// <summary>
        /// ハッシュコードの取得
        /// </summary>
        /// <returns>int ハッシュ値</returns>
        public override int GetHashCode()
        {
            // Equal times, which Equals compares by total minutes, give equal hash codes.
            return this.TotalMinute.GetHashCode();
        }

        /// <summary>
        /// 時間オブジェクトの文字列表現(hh:mm)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if(IsValid){
                return hour.ToString("00") + ":" + minute.ToString("00");
            }
            else return string.Empty;
        }

        /// <summary>
        /// 比較メソッド
        /// </summary>
        /// <param name="obj">比較対象のインスタンス</param>
        /// <returns>bool 判定結果</returns>
        public override bool Equals(object obj) {
            if(!(obj is TimeComponent))
            {
                return false;
            }
            if(base.Equals(obj)) {
                return true;
            }
            // Value equality on total minutes, so two instances of 10:30 are equal.
            return this.TotalMinute == ((TimeComponent)obj).TotalMinute;
        }
        
        /// <summary>
        /// 加算メソッド
        /// 引数で渡された分だけ現在の時間に加算する。
        /// </summary>
        /// <param name="minute">加算する時間（分）</param>
        /// <returns></returns>
        public TimeComponent add(int minute){
            // Changes this instance and returns it, so every holder of the reference sees the new
            // time. Hours are not wrapped: 23:30 plus 60 gives 24:30.
            this.minuteToTime(minute + this.TotalMinute);
            return this;
        }

        /// <summary>
        /// 加算メソッド
        /// 引数で渡された時間（時）と時間（分）だけ現在の時間に加算する
        /// </summary>
        /// <param name="hour">加算対象の時間（時）</param>
        /// <param name="minute">加算対象の時間（分）</param>
        /// <returns></returns>
        public TimeComponent add(int hour,int minute){
            return add(hour * 60 + minute);
        }
        
        /// <summary>
        /// 加算メソッド
        /// 引数で渡されたTimeComponentだけ現在の時間に加算する。
        /// </summary>
        /// <param name="time">加算対象のTimeComponent</param>
        /// <returns></returns>
        public TimeComponent add(TimeComponent time){
           return add( time.TotalMinute);
        }

        /// <summary>
        /// 減算メソッド
        /// 引数で渡された分だけ現在の時間に減算する。
        /// </summary>
        /// <param name="_minute">減算対象の分</param>
        /// <returns></returns>
        public TimeComponent subtract(int _minute) {
            // Changes this instance; a result of zero or less clears IsValid, and a positive one
            // sets it again.
            minuteToTime( this.TotalMinute - _minute);
            return this;
        }

        /// <summary>
        /// 減算メソッド
        /// 引数で指定された時間（時）と時間（分）だけ現在の時間を減算する。
        /// </summary>
        /// <param name="_hour">減算対象の時間（時）</param>
        /// <param name="_minute">減算対象の時間（分）</param>
        /// <returns></returns>
        public TimeComponent subtract(int _hour, int _minute) {
            return this.subtract(_hour * 60 + _minute);
        }

        /// <summary>
        /// 減算メソッド
        /// 引数で指定されたTimeComponentインスタンスだけ現在の時間から減算する。
        /// </summary>
        /// <param name="time">減算対象のTimeComponentインスタンス</param>
        /// <returns></returns>
        public TimeComponent subtract(TimeComponent time) {
            return this.subtract( time.TotalMinute);
        }
        
        /// <summary>
        /// 分を時間フォーマットに変換して内部プロパティに保存する。
        /// </summary>
        /// <param name="minute">変換対象の分</param>
        private void minuteToTime(int minute) {
            decimal mi = minute;
            // IsValid is cleared here for a total of zero or less, and set again for a positive
            // one. Hour and minute are still recomputed below from the total.
            if(mi <= 0) { 
                this.IsValid = false;
                this.hour = -1;
                this.minute = -1;
            }
            else this.IsValid = true;
            // Decimal division truncates toward zero: 125 gives hour 2 and minute 5.
            this.hour = decimal.ToInt32(mi / 60);
            this.minute = decimal.ToInt32(mi % 60);
        }

        /// <summary>
        /// 減算した差分を分で取得する(0～1440)
        /// 比較対象の方が時刻が若い場合にも増分として返す。
        /// </summary>
        /// <param name="from">比較対象</param>
        /// <returns></returns>
        public int getSubtractionMinute(TimeComponent from) {
            // Always returns 0 to 1439. When this time is earlier, a day is added: from 23:00 to
            // 01:00 is 60 + 1440 - 1380 = 120.
            if(this.TotalMinute >= from.TotalMinute) {
                return Math.Abs(this.TotalMinute - from.TotalMinute);
            }
            int tmpMinute = this.TotalMinute + 24*60;
            return Math.Abs(tmpMinute - from.TotalMinute);
        }

        public TimeComponent getSubtractionComponent(TimeComponent from) {
            return new TimeComponent(this.getSubtractionMinute(from));
        }
        /// <summary>
        /// 現在時刻の作成
        /// </summary>
        /// <returns></returns>
        public static TimeComponent justNow() {
          return new TimeComponent(DateTime.Now.Hour,DateTime.Now.Minute);
        }
    }
}
