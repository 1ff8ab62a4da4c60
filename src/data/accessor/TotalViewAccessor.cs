using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.DAO;
using System.Data.SQLite;

namespace com.rennebex.kybernetes.data.accessor
{
		/// <summary>
		/// 積上げ棒グラフ用のデータを作成する
		/// </summary>
		public class TotalViewAccessor
		{

				private static TotalViewAccessor accessor;

				private TotalViewAccessor() { }

				public static TotalViewAccessor getObject
				{
						get
						{
								// The instance is created on first access and reused afterwards.
								if (accessor == null)
								{
										accessor = new TotalViewAccessor();
								}
								return accessor;
						}
				}

				public List<TotalCountData> getTotalList()
				{
						List<TotalCountData> retList = new List<TotalCountData>();

						TaskDBConnection.Connection.selectData(SqlDictionary.getTotalDataFromView, new TransitData((reader) =>
						{
								while (reader.Read())
								{
										TotalCountData countData = new TotalCountData();
										// DODATE is split on '/' and read as year/month/day. Any
										// time part after a space is dropped.
										countData.Dodate = new DateComponent(reader["DODATE"].ToString(), '/');
										// Totals are converted through their string form, so a
										// non-numeric value throws.
										countData.ForecastTime = new TimeComponent(Convert.ToInt32(reader["FORECASTTOTAL"].ToString()));
										countData.RealTime = new TimeComponent(Convert.ToInt32(reader["NREALTOTAL"].ToString()));
										retList.Add(countData);
								}
						}));

						return retList;

				}
		}
}
