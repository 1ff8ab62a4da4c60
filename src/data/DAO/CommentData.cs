using System;

 
namespace com.rennebex.kybernetes.data.DAO
{
    /// <summary>
    /// Plain holder for one comment row attached to a task.
    /// </summary>
    public class CommentData
    {
        private int _taskId;
        private int _commentId;
        private DateTime _createDate;
        private string _comment;
        
        public int CommentID
        {
            get	{ return _commentId; }
            set	{ _commentId = value; }
        }

        public int TaskID
        {
            get	{ return _taskId; }
            set	{ _taskId = value; }
        }

        public DateTime CreateDate
        {
            get	{ return _createDate; }
            set	{ _createDate = value; }
        }

        /// <summary>
        /// Fixed display format with a 24-hour clock, for example "2024/03/05 14:07", independent
        /// of culture settings.
        /// </summary>
        public string CreateDateStr
        {
            get
            {
                return _createDate.ToString("yyyy/MM/dd HH:mm");
            }
        }

        public string Comment
        {
            get	{ return _comment; }
            set	{ _comment = value; }
        }

    }
}
