using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.change {
    /// <summary>
    /// Fills in every field the parser left unset by prompting for it, then inserts the task. A
    /// cancelled dialog, and for most fields an empty answer, stops the add with a message and
    /// returns false.
    /// </summary>
    class AddCommand : AbCommand{
        string message;
        protected override bool execute() {
            AddCommandArgs param = (AddCommandArgs)this.argument;
            TaskData newTaskData = param.PreparedTaskData;
            TaskDataAccessor da = TaskDataAccessor.getObject;

            if (newTaskData.Contents == null) {
                newTaskData.Contents = form.showInputBox("実施事項を入力してください。", ImeMode.Hiragana);
                if (newTaskData.Contents == null || newTaskData.Contents == string.Empty) {
                    this.message = "処理を中断しました。";
                    return false;
                }
            }

            if (newTaskData.DoDate == null) {
                string dateStr = form.showInputBox("日付をyyyyMMddかMMddで入力してください。空の場合は今日とします。");
                if (dateStr == null) {
                    this.message = "処理を中断しました。";
                    return false;
                }
                // An empty answer means today as given by the settings accessor. It is formatted
                // yyyyMMdd so DateComponent parses it like typed input.
                if (dateStr == string.Empty) {
                    dateStr = SettingDataAccessor.getObject.getToday().getDateString("yyyyMMdd");
                }
                // If DateComponent rejects the text, the whole add stops. Nothing already entered
                // is kept.
                try {
                    newTaskData.DoDate = new DateComponent(dateStr);
                }
                catch (Exception e) {
                    this.message = "日付に不備がありました。お手数ですが最初からやり直してください。";
                    KybernetesLogger.Log.debug(e.Message);
                    return false;
                }
            }

            if (newTaskData.TimeArea == null) {
                TimeComponent justNow = TimeComponent.justNow();
                string justNowArea = TimeAreaDataAccessor.getObject.getDefaultTimeArea(justNow);
                string timeOrArea = form.showInputBox("タイムエリア(A-Z)または開始時間を入力してください", justNowArea);
                // Text containing ':' is read as a start time. Its default time area is looked up,
                // and the time is added to the contents in parentheses. Any other text is taken as
                // an area letter and upper-cased.
                if (timeOrArea != null && timeOrArea.Contains(":")) {
                    TimeComponent timeArea = new TimeComponent(timeOrArea);
                    string timeAreaStr = TimeAreaDataAccessor.getObject.getDefaultTimeArea(timeArea);
                    if (string.IsNullOrEmpty(timeAreaStr)) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                    newTaskData.TimeArea = timeAreaStr;
                    newTaskData.Contents = newTaskData.Contents + "(" + timeArea.ToString() + ")";
                }
                else {
                    if (string.IsNullOrEmpty(timeOrArea)) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                    newTaskData.TimeArea = timeOrArea.ToUpper();
                }
            }

            // A CategID of 0 means unset. When the argument already carried a category name, its
            // ID is taken from the argument without a prompt.
            if (newTaskData.CategID == 0) {
                if (newTaskData.Category == null) {
                    CategoryDataAccessor cda = CategoryDataAccessor.getObject;
                    List<CategoryData> categList = cda.getAllCategory();
                    List<SimpleDataBean> categoryDropList = new List<SimpleDataBean>();
                    foreach (CategoryData categ in categList) {
                        categoryDropList.Add(categ.dataForDropDown);
                    }
                    bool isCmplete;
                    string categoryName = form.showDropBoxInputBox(categoryDropList, "カテゴリを入力してください。", out isCmplete);
                    if (!isCmplete) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                    if (string.IsNullOrEmpty(categoryName)) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                    // A name that matches no category leaves CategID at 0, and the task is still
                    // added.
                    CategoryData newCategory = cda.getCategoryFromName(categoryName);
                    if (newCategory != null) {
                        newTaskData.CategID = newCategory.CategId;
                    }
                    else {
                        newTaskData.CategID = 0;
                    }
                }
                else {
                    newTaskData.CategID = param.CategoryID;
                }
            }

            // A trailing 'h' means hours, so "1.5h" gives 1.5 * 60 = 90 minutes. decimal.ToInt32
            // drops fractions, so "0.01h" gives 0. Hour text that does not parse leaves the
            // estimate at 0.
            if (newTaskData.ForecastMin == 0) {
                string forecastMinStr = form.showInputBox("見積時間を分単位で入力してください。","0");
                if (forecastMinStr == null) {
                    this.message = "処理を中断しました。";
                    return false;
                }
                if (forecastMinStr == string.Empty) {
                    forecastMinStr = "0";
                }
                if (forecastMinStr.ToLower().EndsWith("h")) {
                    string forecastHourStr = forecastMinStr.Substring(0, forecastMinStr.Length - 1);
                    decimal forecastHour;
                    if (decimal.TryParse(forecastHourStr, out forecastHour)) {
                        newTaskData.ForecastMin = decimal.ToInt32(forecastHour * 60);
                    }
                }
                else {
                    // Plain text is read as whole minutes; text that is not a number stops the add.
                    int forecastMin;
                    if (!int.TryParse(forecastMinStr, out forecastMin)) {
                        this.message = "見積時間に不備がありました。お手数ですが最初からやり直してください。";
                        return false;
                    }
                    newTaskData.ForecastMin = forecastMin;
                }
            }

            // Project and tags accept an empty choice. Only cancelling the dialog stops the add.
            if (newTaskData.Project == null) {
                string projName = null;
                List<SimpleDataBean> dropList = da.getProjectList();
                bool isCmplete;
                projName = form.showDropBoxInputBox(dropList, "プロジェクトを入力してください。", out isCmplete);
                if (!isCmplete) {
                    this.message = "処理を中断しました。";
                    return false;
                }
                newTaskData.Project = projName;
            }

            if (newTaskData.Tags == null) {
                string tagsStr = null;
                List<SimpleDataBean> dropList = da.getTagList();
                bool isCmplete;
                tagsStr = form.showDropBoxInputBox(dropList, "タグを入力してください。", out isCmplete);
                if (!isCmplete) {
                    this.message = "処理を中断しました。";
                    return false;
                }
                newTaskData.Tags = tagsStr;
            }


            // SortID is the number shown to the user and used by later commands. It is kept when
            // the argument supplied one.
            newTaskData.TaskID = da.getMaxTaskID();
            if (newTaskData.SortID == 0) {
                newTaskData.SortID = da.getMaxSortID();
            }

            if (da.insertTask(newTaskData)) {
                this.message = "タスクNo." + newTaskData.SortID + "「" + newTaskData.Contents + "」を追加しました。";
                return true;
            }
            else {
                this.message = "処理途中でエラーが発生しました。";
                return false;
            }
        }

        protected override string turnMessage() {
            return message;
        }

        protected override string turnErrorMessage() {
            // Falls back to the default when execute set no message.
            if (string.IsNullOrEmpty(message)) {
                return DefaultErrorMessage;
            }
            else {
                return message;
            }
        }

        protected override string turnSplitErrorMessage() {
            return DefaultSplitErrorMessage;
        }

    }
}
