using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;
using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.accessor
{
	/// <summary>
	/// TimeAreaのデータアクセッサです
	/// </summary>
	public class TimeAreaDataAccessor
	{

		/// <summary>
		/// シングルトンかけるため。
		/// </summary>
		static private TimeAreaDataAccessor _innerObj;

		/// <summary>
		/// シングルトンを利用するためにプライベート
		/// </summary>
		private TimeAreaDataAccessor()
		{
		}

		/// <summary>
		/// タイムエリアアクセッサを取得します。
		/// </summary>
		public static TimeAreaDataAccessor getObject
		{
			get
			{
				// The instance is created on first access and reused afterwards.
				if (_innerObj == null)
				{
					_innerObj = new TimeAreaDataAccessor();
				}
				return _innerObj;
			}
		}


		/// <summary>
		/// 名前のみ取得したい場合はこちらを利用すること
		/// </summary>
		/// <returns></returns>
		public List<TimeAreaData> getAllTimeArea()
		{
			List<TimeAreaData> retList = new List<TimeAreaData>();

			List<TimeAreaCalcData> allList = this.getAllTimeAreaForCalc();

			foreach (TimeAreaCalcData calcData in allList)
			{
				// These are the same rows as getAllTimeAreaForCalc, typed as TimeAreaData. The
				// query still reads START and END.
				retList.Add(calcData);
			}

			return retList;
		}
				

        /// <summary>
        /// 計算用のデータを取得したい場合はこちらを利用すること
        /// </summary>
        /// <returns></returns>
        public List<TimeAreaCalcData> getAllTimeAreaForCalc()
        {
            List<TimeAreaCalcData> retList = new List<TimeAreaCalcData>();
            TaskDBConnection.Connection.selectData(SqlDictionary.getAllTimeArea, new TransitData((reader) =>
            {
                while (reader.Read())
                {
                    TimeAreaCalcData tad = new TimeAreaCalcData();
                    tad.AreaStr = reader["TIMEAREA"].ToString();
                    // START and END are parsed by TimeComponent from their string form.
                    tad.StartTime = new TimeComponent(reader["START"].ToString());
                    tad.EndTime = new TimeComponent(reader["END"].ToString());
                    retList.Add(tad);
                }
            }));

						
						return retList;
				}



        /// <summary>
        /// 指定時刻を含むtimearea名称を取得する
        /// </summary>
        /// <param name="now">判定に用いる時刻</param>
        /// <returns></returns>
        public string getDefaultTimeArea(TimeComponent now)
        {
            string sqlToRun = SqlDictionary.getDefaultTimeArea;
            List<Object> param = new List<Object>();
            // The query takes the time as two parameters, and both receive the same value.
            param.Add(now.ToString());
            param.Add(now.ToString());

            string retStr = String.Empty;

            TaskDBConnection.Connection.selectData(sqlToRun, param ,new TransitData((reader) =>
            {

                // Only the first row is used if several areas contain the time. With no row the
                // result stays String.Empty, which SVCallCommand replaces with Z.
                if (reader.HasRows)
                {
                    reader.Read();
                    retStr = reader["TIMEAREA"].ToString();
                }
            }));

            return retStr;

        }

				
		}
}
