using System;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.data
{
		/// <summary>
		/// 日付座標の情報を保持します
		/// </summary>
		public class DateComponent
		{
				/// <summary>
				/// 内部オブジェクト
				/// </summary>
				private DateTime innerDate ;

				/// <summary>
				/// 年月日から作成するコンストラクタ
				/// </summary>
				/// <param name="year">年</param>
				/// <param name="month">月</param>
				/// <param name="day">日</param>
				public DateComponent(int year, int month, int day)
				{
						// An impossible date, such as month 2 with day 30, throws
						// ArgumentOutOfRangeException from DateTime.
						this.innerDate = new DateTime(year, month, day);
				}

				/// <summary>
				/// 月日から作成するコンストラクタ（年には今年を入れる）
				/// </summary>
				/// <param name="month"></param>
				/// <param name="day"></param>
				public DateComponent(int month, int day)
				{
						// The year is today's year at the time of the call, so month 2 with day 29
						// throws in a non-leap year.
						this.innerDate = new DateTime(DateTime.Today.Year, month, day);

				}
		
				/// <summary>
				/// 指定された文字列を元にコンストラクトする
				/// </summary>
				/// <param name="dateStr">年月日</param>
				/// <param name="separater">区切り記号</param>
				public DateComponent(String dateStr, Char separater)
				{
						// Anything after the first space, such as a time part, is dropped. The
						// parts must be in year, month, day order, so yyyy/MM/dd HH:mm:ss with '/'
						// keeps only yyyy/MM/dd.
						string[] splittedStr = dateStr.Split(' ')[0].Split(separater);
						this.innerDate = new DateTime(int.Parse(splittedStr[0]), int.Parse(splittedStr[1]), int.Parse(splittedStr[2]));
				}

				/// <summary>
				/// 指定された文字列を元にコンストラクトする
				/// </summary>
				/// <param name="dateStr"></param>
				public DateComponent(String dateStr)
				{
						// Every failure is rethrown wrapped as KybernetesApplicationException.
						// This includes parse and range errors, and also the exception thrown for
						// a bad length below, which gets wrapped a second time.
						try
						{
								// Eight characters are read as yyyyMMdd and four as MMdd in the
								// current year. Any other length is rejected.
								if (dateStr.Length == 8)
								{
										String yearStr = dateStr.Substring(0, 4);
										String monthStr = dateStr.Substring(4, 2);
										String dayStr = dateStr.Substring(6, 2);
										this.innerDate = new DateTime(int.Parse(yearStr), int.Parse(monthStr), int.Parse(dayStr));				
								}
								else if (dateStr.Length == 4)
								{
										String monthStr = dateStr.Substring(0, 2);
										String dayStr = dateStr.Substring(2, 2);
										this.innerDate = new DateTime(DateTime.Today.Year,int.Parse(monthStr), int.Parse(dayStr));				
								}
								else
								{
										throw new KybernetesApplicationException("日付への変換ができません:" + dateStr);
								}

						}
						catch (Exception ex)
						{
								throw new KybernetesApplicationException(ex);
						}
				}

				/// <summary>
				/// 日付オブジェクトから作成する
				/// </summary>
				/// <param name="dateTime"></param>
				public DateComponent(DateTime dateTime)
				{
						this.innerDate = dateTime;
				}

				/// <summary>
				/// 指定した日数だけ日付を進めます
				/// </summary>
				/// <param name="dateToAdd"></param>
				public void addDate(int dateToAdd)
				{
						// A negative value moves the date back.
						this.innerDate = this.innerDate.AddDays(dateToAdd);
				}				

				/// <summary>
				/// 月日のフォーマットで日付を返します。
				/// </summary>
				/// <returns></returns>
				public String getDateString()
				{
						return this.innerDate.ToString("MM/dd");
				}

				/// <summary>
				/// 指定したフォーマットで日付を返します。
				/// </summary>
				/// <param name="format"></param>
				/// <returns></returns>
				public String getDateString(String format)
				{
						return this.innerDate.ToString(format);
				}

				/// <summary>
				/// 曜日(文字列)を取得します
				/// </summary>
				/// <returns></returns>
				public String getDowStr()
				{
						switch (this.innerDate.DayOfWeek)
						{
								case DayOfWeek.Monday:
										return "月";
								case DayOfWeek.Tuesday:
										return "火";
								case DayOfWeek.Wednesday:
										return "水";
								case DayOfWeek.Thursday:
										return "木";
								case DayOfWeek.Friday:
										return "金";
								case DayOfWeek.Saturday:
										return "土";
								case DayOfWeek.Sunday:
										return "日";
								default:
										return "";
						}
				}

				/// <summary>
				/// ターゲットとの日数差を取得します
				/// </summary>
				/// <param name="target"></param>
				/// <returns></returns>
				public int calculateDateDiff(DateComponent target)
				{
						// The result is positive when this date is later than target. Days
						// truncates toward zero, so 1 day 23 hours counts as 1.
						TimeSpan ts = this.innerDate.Subtract(target.innerDate);
						return ts.Days;
				}

		}
}
