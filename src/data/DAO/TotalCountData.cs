namespace com.rennebex.kybernetes.data.DAO
{
    /// <summary>
    /// One day's forecast and actual totals for the weekly summary.
    /// </summary>
    public class TotalCountData
    {
        private DateComponent _doDate;
        private TimeComponent _forecastTime;
        private TimeComponent _realTime;

        public DateComponent Dodate
        {
            get { return _doDate; }
            set { _doDate = value; }
        }

        public TimeComponent ForecastTime
        {
            get	{ return _forecastTime; }
            set	{ _forecastTime = value; }
        }

        public TimeComponent RealTime
        {
            get { return _realTime; }
            set { _realTime = value; }
        }
    }
}
