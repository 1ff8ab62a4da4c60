using System;
using System.Collections.Generic;
using System.Linq;
using com.rennebex.kybernetes.data.connection;
using System.Data.SQLite;
using com.rennebex.kybernetes.data.DAO;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.data.accessor{
	/// <summary>
	/// 作業データアクセッサ
	/// </summary>
	public class TaskDataAccessor{

		private static TaskDataAccessor accessor = null;

		private TaskDataAccessor() {}

		/// <summary>
		/// アクセッサクラスをインスタンス化して取得
		/// </summary>
		/// <returns></returns>
		public static TaskDataAccessor getObject {
			get {
				// Lazily created on first access with no locking, so the shared accessor is meant
				// to be used from the UI thread only.
				if (accessor == null) {
					accessor = new TaskDataAccessor();
				} 
				return accessor;
			}		
		}
		#region 検索系SQL群

		/// <summary>
		/// 本日（日付指定なし）の作業データ一覧を取得
		/// </summary>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getToDayTaskList() {
			return getTaskList(SqlDictionary.getTodayList, new List<object>());
		}

		/// <summary>
		/// 指定日の作業データ一覧を取得
		/// </summary>
		/// <param name="date">作業日</param>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getDailyTaskList(DateComponent date) {
			List<object> args = new List<object>();
			args.Add(date.getDateString("yyyy-MM-dd"));
			return getTaskList(SqlDictionary.getDailyList, args);
		}


		/// <summary>
		/// PWD切り替えの作業データ一覧を取得
		/// </summary>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getPwdTaskList() {
			return getTaskList(SqlDictionary.getPwdList, new List<object>());
		}

		/// <summary>
		/// 作業を1件検索
		/// </summary>
		/// <param name="id">作業ID</param>
		/// <returns>検索結果</returns>
		public TaskData getTask(int sortId) {
			TaskData data = null;

			List<object> args = new List<object>();
			args.Add(sortId);
			// Only the first row is read; if the query matches nothing, null is returned and
			// callers treat that as not found.
			TaskDBConnection.Connection.selectData(SqlDictionary.getOneTask, args, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					data = new TaskData();
					reader.Read();
					// Every value goes through ToString and Convert.ToInt32, so a null integer
					// column becomes an empty string and throws instead of reading as zero.
					data.TaskID = Convert.ToInt32(reader["TASKID"].ToString());
					data.SortID = Convert.ToInt32(reader["SORTID"].ToString());
					// Dates are parsed with '/' as the separator, while queries pass dates as
					// "yyyy-MM-dd".
					data.DoDate = new DateComponent(reader["DODATE"].ToString(),'/');
					data.TimeArea = reader["TIMEAREA"].ToString();
					data.CategID = Convert.ToInt32(reader["CATEGID"].ToString());
					data.Category = reader["CATEGORY"].ToString();
					data.Contents = reader["CONTENTS"].ToString();
					data.ForecastMin = Convert.ToInt32(reader["FORCASTMIN"].ToString());
					data.StartTime = new TimeComponent(reader["STARTTIME"].ToString());
					data.EndTime = new TimeComponent(reader["ENDTIME"].ToString());
					data.IsRepeat = Convert.ToInt32(reader["REPEATFLG"].ToString());
					data.Project = reader["PROJECT"].ToString();
					data.Tags = reader["TAGS"].ToString();
					data.FilePath = reader["PATH"].ToString();
				}
			});
			return data;
		}

		/// <summary>
		/// 作業データを取得するときの共通箇所
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="arguments"></param>
		/// <returns></returns>
		private List<TaskData> getTaskList(string sql,List<object> args) {
			List<TaskData> resultList = new List<TaskData>();

			TaskDBConnection.Connection.selectData(sql, args, (SQLiteDataReader reader) => {
				while (reader.Read()) {
					TaskData data = new TaskData();

					data.TaskID = Convert.ToInt32(reader["TASKID"].ToString());
					data.SortID = Convert.ToInt32(reader["SORTID"].ToString());
					data.DoDate = new DateComponent(reader["DODATE"].ToString(),'/');
					data.TimeArea = reader["TIMEAREA"].ToString();
					data.Category = reader["CATEGORY"].ToString();
					data.Contents = reader["CONTENTS"].ToString();
					data.ForecastMin = Convert.ToInt32(reader["FORCASTMIN"].ToString());
					data.StartTime = new TimeComponent(reader["STARTTIME"].ToString());
					data.EndTime = new TimeComponent(reader["ENDTIME"].ToString());
					data.IsRepeat = Convert.ToInt32(reader["REPEATFLG"].ToString());
					data.Project = reader["PROJECT"].ToString();
					data.Tags = reader["TAGS"].ToString();
					// Unlike getTask, the list query also reads COMMENT and FRCOLOR, so every SQL
					// used here must return those columns.
					data.Comment = reader["COMMENT"].ToString();
					data.FilePath = reader["PATH"].ToString();
					
					// FRCOLOR is read only for tasks with a category, so an uncategorised task
					// keeps FrColor at its default.
					if(data.Category != string.Empty) {
						data.FrColor = Convert.ToInt32(reader["FRCOLOR"].ToString());
					}
					resultList.Add(data);
				}
			});
			return resultList;
		}

		#endregion
		#region 作業データ操作系SQL群

		/// <summary>
		/// 現在の最大作業IDを取得
		/// </summary>
		/// <returns>作業ID</returns>
		public int getMaxTaskID() {
			int maxID = 0;
			TaskDBConnection.Connection.selectData(SqlDictionary.getMaxIDofTask,(SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					string strVal = reader["NEXTID"].ToString();
					// An empty NEXTID means the table has no tasks, so numbering starts at 1.
					if(string.IsNullOrEmpty(strVal))
						maxID = 1;
					else
					    maxID = Convert.ToInt32(strVal);
				}
			});

			return maxID;
		}
		
		/// <summary>
		/// 現在の最大作業IDを取得
		/// </summary>
		/// <returns>作業ID</returns>
		public int getMaxSortID() {
			int maxSortID = 0;
			// Despite the summary, this returns the next sort number, not the current maximum.
			TaskDBConnection.Connection.selectData(SqlDictionary.getMaxSortID, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					string strVal = reader["NEXTSORTID"].ToString();
					// An empty value means no tasks yet; the first sort number is 10, matching the
					// step of 10 used by renumAllTasks.
					if(string.IsNullOrEmpty(strVal))
						maxSortID = 10;
					else

				    maxSortID = Convert.ToInt32(strVal);
				}
			});

			return maxSortID;
		}


		/// <summary>
		/// 次に開始する作業の時間を取得
		/// </summary>
		/// <returns></returns>
		public TimeComponent getNextStartTime(DateComponent date) {
			// With no date there is nothing to look up, so null is returned and the caller must
			// handle it.
			if (date == null)
				return null;

			List<object> args = new List<object>();
			args.Add(date.getDateString("yyyy-MM-dd"));
			TimeComponent endDate = null;
			TaskDBConnection.Connection.selectData(SqlDictionary.getNextStartTime, args, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					// The start time is taken from MAXENDTIME, so a task started this way begins
					// where the day's latest finished task ended.
					endDate = new TimeComponent(reader["MAXENDTIME"].ToString());
				}
			});
			return endDate;
		}

		/// <summary>
		/// 新作業情報を作業テーブルへ登録
		/// </summary>
		/// <param name="taskData">作業データインスタンス</param>
		/// <returns></returns>
		public bool insertTask(TaskData data) {
			List<object> args = new List<object>();
			args.Add(data.TaskID);
			args.Add(data.SortID);
			args.Add(data.DoDate.getDateString("yyyy-MM-dd"));
			// The time slot is stored upper-case, so lookups by slot need no case folding.
			args.Add(data.TimeArea.ToUpper());
			args.Add(data.CategID);
			args.Add(data.Contents);
			args.Add(data.ForecastMin);
			args.Add(data.Project);
			args.Add(data.Tags);
			args.Add(data.FilePath);

			// The argument order must match the placeholder order in SqlDictionary.insertTask; the
			// file path is written only on insert, not on update.
			return TaskDBConnection.Connection.updateData(SqlDictionary.insertTask, args);
		}

		/// <summary>
		/// 作業情報を更新
		/// </summary>
		/// <param name="taskData">作業データインスタンス</param>
		/// <returns></returns>
		public bool updateTask(TaskData data) {
			List<object> args = new List<object>();
			args.Add(data.DoDate.getDateString("yyyy-MM-dd"));
			args.Add(data.TimeArea.ToUpper());
			args.Add(data.CategID);
			args.Add(data.Contents);
			args.Add(data.ForecastMin);
			args.Add(data.Project);
			args.Add(data.Tags);
			// SortID is last because it fills the WHERE clause placeholder.
			args.Add(data.SortID);
			return TaskDBConnection.Connection.updateData(SqlDictionary.updateTask, args);
		}

		/// <summary>
		/// 作業の開始時刻を入力
		/// </summary>
		/// <param name="id">対象の作業ID</param>
		/// <param name="startTime">開始時刻</param>
		/// <returns>結果</returns>
		public bool startTask(int id, TimeComponent startTime) {
			List<object> args = new List<object>();
			// Passing null here throws, and getNextStartTime returns null when the date is null.
			args.Add(startTime.ToString());
			args.Add(id);
			return TaskDBConnection.Connection.updateData(SqlDictionary.startTask, args);
		}

		/// <summary>
		/// 作業の終了時刻を入力
		/// </summary>
		/// <param name="id">対象の作業ID</param>
		/// <param name="startTime">終了時刻</param>
		/// <returns>結果</returns>
		public bool endTask(int id, TimeComponent endTime) {
			List<object> args = new List<object>();
			args.Add(endTime.ToString());
			args.Add(id);
			return TaskDBConnection.Connection.updateData(SqlDictionary.endTask, args);
		}

		/// <summary>
		/// リピートタスク検索
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool isRepeatTask(int id) {
			bool retval = false;
			List<object> args = new List<object>();
			args.Add(id);

			TaskDBConnection.Connection.selectData(SqlDictionary.isRepeatTask, args, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					int repeatFlg = Convert.ToInt32(reader["REPEATFLG"].ToString());

					// Any value above zero counts as repeating, because REPEATFLG holds the
					// interval in days set by setRepeatTask(int, int).
					if(repeatFlg > 0) {
						retval = true;
					} else {
						retval = false;
					}
				}
			});
			return retval;
		}

		/// <summary>
		/// リピートタスク設定
		/// </summary>
		/// <param name="id"></param>
		/// <param name="isRepeat"></param>
		/// <returns></returns>
		private bool setRepeatTask(int id, bool isRepeat) {
			List<object> args = new List<object>();
			// This overload stores only 1 or 0, so it cannot express intervals other than one day.
			int flg = isRepeat ? 1 : 0;
			args.Add(flg);
			args.Add(id);

			return TaskDBConnection.Connection.updateData(SqlDictionary.setRepeatTask, args);
		}

		/// <summary>
		/// リピートタスク設定（指定日を増やす方式）
		/// </summary>
		/// <param name="id"></param>
		/// <param name="isRepeat"></param>
		/// <returns></returns>
		public bool setRepeatTask(int id, int dayAfter) {
			List<object> args = new List<object>();
			// The interval is written unchanged into REPEATFLG; zero or a negative value turns
			// repeating off as far as isRepeatTask is concerned.
			args.Add(dayAfter);
			args.Add(id);

			return TaskDBConnection.Connection.updateData(SqlDictionary.setRepeatTask, args);
		}


		/// <summary>
		/// 作業を削除
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool deleteTask(int from, int to) {
			// Deletes a range of tasks between from and to; countDeleteTargetTask takes the same
			// arguments so the count can be shown before deleting.
			List<object> args = new List<object>();
			args.Add(from);
			args.Add(to);
			
			return TaskDBConnection.Connection.updateData(SqlDictionary.deleteTasks, args);
		}

		/// <summary>
		/// 削除対象件数を返す
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public int countDeleteTargetTask(int from, int to) {
			List<object> args = new List<object>();
			args.Add(from);
			args.Add(to);
			int retVal = 0;

			TaskDBConnection.Connection.selectData(SqlDictionary.countBeforeDelete, args, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					retVal = Convert.ToInt32(reader["COUNT"].ToString());
				}
			});

			return retVal;
		}

		#endregion
		#region 応用系SQL群
		/// <summary>
		/// 全作業データ一覧を取得
		/// </summary>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getAllTaskList() {
			return getTaskList(SqlDictionary.getAllList, new List<object>());
		}

		/// <summary>
		/// 未完了作業データ一覧を取得
		/// </summary>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getRemainTaskList() {
			return getTaskList(SqlDictionary.getRemainList, new List<object>());
		}

		/// <summary>
		/// 進行中作業データ一覧を取得
		/// </summary>
		/// <returns>本日の作業一覧</returns>
		public List<TaskData> getGoingTaskList() {
			return getTaskList(SqlDictionary.getGoingList, new List<object>());
		}

		/// <summary>
		/// 作業検索
		/// </summary>
		/// <param name="searchWord"></param>
		/// <returns></returns>
		public List<TaskData> findTask(string searchWord) {
			// Wrapped in % for a LIKE match on both sides; the same pattern fills four
			// placeholders, so the query checks four columns.
			string word = "%" + searchWord + "%";
			List<object> args = new List<object>() {word,word,word,word};
			return getTaskList(SqlDictionary.searchTasks, args);
		}

		/// <summary>
		/// タスク順採番
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool renumAllTasks(List<TaskData> data) {
			List<MultiSQLRunnningBean> beanList = new List<MultiSQLRunnningBean>();

			for (int i = 0; i < data.Count; i++) {
				// Numbers go up in steps of 10 in list order, for example 10, 20, 30, leaving gaps
				// so a task can later be placed between two others.
				int no = (i + 1) * 10;
				string sql = SqlDictionary.changeTaskNo;

				List<object> args = new List<object>();
				args.Add(no);
				// Rows are matched by TaskID, so renumbering does not depend on the old sort
				// numbers it replaces.
				args.Add(data[i].TaskID);
				MultiSQLRunnningBean bean = new MultiSQLRunnningBean(sql, args);
				beanList.Add(bean);
			}

			// This statement runs after the renumbering in the same batch passed to updateData.
			MultiSQLRunnningBean suppressBean = new MultiSQLRunnningBean(SqlDictionary.suppressCompleteTask, new List<object>());
			beanList.Add(suppressBean);
			return TaskDBConnection.Connection.updateData(beanList);
		}

		/// <summary>
		/// 実施予定日を指定日だけ遅らせる
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool delayTask(int id, DateComponent nextDay) {
			List<object> args = new List<object>();
			args.Add(nextDay.getDateString("yyyy-MM-dd"));
			args.Add(id);
			return TaskDBConnection.Connection.updateData(SqlDictionary.delayTask, args);
		}


		/// <summary>
		/// 作業番号を変更する
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool changeNumber(int targetTaskID, int after){
			List<object> args = new List<object>();
			args.Add(after);
			args.Add(targetTaskID);
			return TaskDBConnection.Connection.updateData(SqlDictionary.changeTaskNo, args);
		}

		/// <summary>
		/// 対象のタスクの時間枠を変更する
		/// </summary>
		/// <param name="targetSortID"></param>
		/// <param name="nextArea"></param>
		/// <returns></returns>
		public bool changeArea(int targetSortID,string nextArea) {
			List<object> args = new List<object>();
			args.Add(nextArea);
			args.Add(targetSortID);
			return TaskDBConnection.Connection.updateData(SqlDictionary.changeAreaOfTask, args);
		}

		/// <summary>
		/// 対象のタスクの開始と終了をクリアする
		/// </summary>
		/// <param name="targetSortID"></param>
		/// <param name="nextArea"></param>
		/// <returns></returns>
		public bool clearStartEnd(int targetSortID) {
			List<object> args = new List<object>();
			args.Add(targetSortID);
			return TaskDBConnection.Connection.updateData(SqlDictionary.clearTime, args);
		}

		/// <summary>
		/// TaskIDからSortIDを取得する
		/// </summary>
		/// <param name="taskID"></param>
		/// <returns></returns>
		public int getSortIDFromTaskID(int taskID) {
			List<object> args = new List<object>() { taskID };
			int retVal = 0;

			TaskDBConnection.Connection.selectData(SqlDictionary.getSortIDFromTaskID, args, (SQLiteDataReader reader) => {
				if (reader.HasRows) {
					reader.Read();
					retVal = Convert.ToInt32(reader["SORTID"].ToString());
				}
			});

			return retVal;
		}

		/// <summary>
		/// プロジェクト名更新
		/// </summary>
		/// <param name="targetSortID"></param>
		/// <param name="projectName"></param>
		/// <returns></returns>
		public bool updateProjectofTask(int targetSortID, string projectName) {
			List<object> args = new List<object>() { projectName, targetSortID };
			return TaskDBConnection.Connection.updateData(SqlDictionary.updateProject, args);
		}

		/// <summary>
		/// プロジェクト名リストを返す
		/// </summary>
		/// <returns></returns>
		public List<SimpleDataBean> getProjectList() {
			List<SimpleDataBean> retList = new List<SimpleDataBean>();
			TaskDBConnection.Connection.selectData(SqlDictionary.findProject, (SQLiteDataReader reader) => {
				while (reader.Read()) {
					string proj = reader["PROJECT"].ToString();
					if (!string.IsNullOrEmpty(proj)) {
						SimpleDataBean bean = new SimpleDataBean(proj, proj);
						retList.Add(bean);
					}
				}
			});

			return retList;
		}

		/// <summary>
		/// タグ更新
		/// </summary>
		/// <param name="targetSortID"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public bool updateTagofTask(int targetSortID, string tag) {
			// The LIKE pattern is passed next to the plain tag so the SQL can detect a tag that is
			// already present; the order must match SqlDictionary.addTag.
			string paramTag = '%' + tag + '%';
			List<object> args = new List<object>() { tag, paramTag, tag, targetSortID };
			return TaskDBConnection.Connection.updateData(SqlDictionary.addTag, args);
		}

		/// <summary>
		/// タグリストを返す
		/// </summary>
		/// <returns></returns>
		public List<SimpleDataBean> getTagList() {
			List<string> wkList  = new List<string>();
			TaskDBConnection.Connection.selectData(SqlDictionary.findTags, (SQLiteDataReader reader) => {
				while (reader.Read()) {
					string tag = reader["TAGS"].ToString();
					// Tags are stored as a comma-separated string; empty parts are kept, so an
					// empty entry can appear in the result.
					string[] wkTags = tag.Split(',');
					foreach(string t in wkTags) {
						wkList.Add(t);
					}
				}
			});
			// Duplicates across tasks are removed here in memory, with exact and case-sensitive
			// comparison.
			string[] distinctTags = wkList.Distinct().ToArray();
			List<SimpleDataBean> retList = new List<SimpleDataBean>();
			foreach(string tag in distinctTags) {
				retList.Add(new SimpleDataBean(tag,tag));
			}

			return retList;
		}

		/// <summary>
		/// タグクリア
		/// </summary>
		/// <returns></returns>
		public bool clearTagOfTask(int targetSortID) {
			List<object> args = new List<object>() { targetSortID };
			return TaskDBConnection.Connection.updateData(SqlDictionary.clearTags, args);
		}

		/// <summary>
		/// データベースリビルド
		/// </summary>
		/// <returns></returns>
		public bool rebuildDB() {
			return TaskDBConnection.Connection.maintainanceData();
		}

		/// <summary>
		/// データベースバージョン取得
		/// </summary>
		/// <returns></returns>
		public int getDBVersion() {
			int retVersion = 0;
			TaskDBConnection.Connection.selectData("select version from tbl_setting", (SQLiteDataReader reader) => {
				while (reader.Read()) {
					// If the settings table has several rows, the last one read wins; with no rows
					// the version is 0.
					retVersion = Convert.ToInt32(reader["version"]);
				}
			});
			return retVersion;
		}


		/// <summary>
		/// データベースバージョン更新
		/// </summary>
		/// <returns></returns>
		public void setDBVersion(int nextVersion) {
			TaskDBConnection.Connection.updateData("update tbl_setting set version = ?",
		    new List<object>() { nextVersion });
		}

		/// <summary>
		/// プログラム更新適用
		/// </summary>
		/// <returns></returns>
		public void updateProgram(int dbVersion) {
		}

		/// <summary>
		/// 指定作業のパスを取得
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public String getPath(int p) {
			String retValue = null;
			// When several rows share a sort number the last path wins; with none, null is
			// returned.
			TaskDBConnection.Connection.selectData("select path from tbl_tasks where sortid = ?", new List<Object>() { p }, (SQLiteDataReader reader) => {
				while (reader.Read()) {
					retValue = reader["path"].ToString();
				}
			});
			return retValue;
		}

		/// <summary>
		/// パス文字列を更新
		/// </summary>
		/// <param name="sortID"></param>
		/// <param name="pathText"></param>
		/// <returns></returns>
		public bool updatePathText(int sortID, string pathText) {
			return TaskDBConnection.Connection.updateData("update tbl_tasks set path=? where sortid = ?",
				new List<Object>() { pathText, sortID });
		}

		#endregion
	}
}
