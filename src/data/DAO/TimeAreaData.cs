/*
 * Describes a named time slot by its start and end time and builds its label for a drop-down list.
 */
using System;
using System.Text;

namespace com.rennebex.kybernetes.data.DAO
{
    public class TimeAreaData
    {
        private String _areastr;
        private TimeComponent _startTime;
        private TimeComponent _endTime;

        public string AreaStr { get { return _areastr; } set { this._areastr = value; } }
        public TimeComponent StartTime { get { return _startTime; } set { this._startTime = value; } }
        public TimeComponent EndTime { get { return _endTime; } set { this._endTime = value; } }

        /// <summary>
        /// Gives the name followed by the two times in parentheses, e.g. "A (start - end)", with
        /// each time as returned by TimeComponent.ToString. Both times must be assigned before this
        /// is read.
        /// </summary>
        public string TextForDropDown
        {
            get
            {
                StringBuilder sbuf = new StringBuilder();
                sbuf.Append(this._areastr).Append(" (");
                sbuf.Append(this._startTime.ToString()).Append(" - ");
                sbuf.Append(this._endTime.ToString()).Append(")");
                return sbuf.ToString();
            }
        }

    }
}
