/*
 * Saves an edited task. It takes the prepared task from the parsed argument and, when the argument
 * asks for a dialog, walks the user through a fixed series of input boxes for contents, date, time
 * area, category, forecast, project and tags. Each cancelled or invalid answer sets a message and
 * returns false before updateTask is reached. Only a successful updateTask call produces the
 * success message. turnMessage and turnErrorMessage both read the message field that execute
 * fills, so they rely on execute having run first.
 */
namespace com.rennebex.kybernetes.command.change
{   
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using com.rennebex.kybernetes.control;
    using com.rennebex.kybernetes.data;
    using com.rennebex.kybernetes.data.DAO;
    using com.rennebex.kybernetes.data.accessor;
    using com.rennebex.kybernetes.view;
    class UpdateCommand : AbCommand
    {
        /// <summary>
        /// Shared by execute and both message methods. It holds the cancel or error reason on
        /// failure and the confirmation after a save. It stays null when the task is missing or the
        /// save fails.
        /// </summary>
        private string message;

        //コマンドに提供する値とパーサ処理を行うクラスの取得
        UpdateCommandArg updateCmdArg {
            get {
                return (UpdateCommandArg)base.argument;
            }
        }

        protected override bool execute()
        {
            TaskData editTask = updateCmdArg.PreparedTaskData;
            TaskDataAccessor accessor = TaskDataAccessor.getObject;

            // Without a prepared task the command fails with DataNotFound and no message, so the
            // default error text is shown.
            if(editTask == null) {
                errorType = ErrorType.DataNotFound;
                return false;
            }
            
            // Without the dialog flag the prepared task is saved as it is.
            if(updateCmdArg.changeDialog){
                editTask.Contents = form.showInputBox("実施事項を入力してください。", editTask.Contents,ImeMode.Hiragana);
                // A null or empty answer stops the edit before any other prompt.
                if(editTask.Contents == null || editTask.Contents.Equals(string.Empty)) {
                    this.message = "処理を中断しました。";
                    return false;
                }

                string strDoDate = form.showInputBox("日付をyyyyMMddかMMddで入力してください。空の場合は今日とします。",editTask.DoDate.getDateString("yyyyMMdd"));
                if(strDoDate == null){
                  this.message = "処理を中断しました。";
                  return false;
                }

                // An empty answer becomes today's date in yyyyMMdd form before parsing. Any
                // exception from DateComponent ends the edit with a retry message.
                if(strDoDate.Equals(string.Empty)) 
                    strDoDate = DateTime.Today.ToString("yyyyMMdd");
                try {
                    editTask.DoDate = new DateComponent(strDoDate);
                }
                catch(Exception e) {
                    this.message = "日付に不備がありました。お手数ですが最初からやり直してください。";
                    KybernetesLogger.Log.debug(e.Message);
                    return false;
                }

                //time areaの編集
                string strTimeArea = form.showInputBox("タイムエリアを選択してください(A-Z)",editTask.TimeArea);
                if(strTimeArea == null) {
                    this.message = "処理を中断しました。";
                    return false;
                }
                // An answer containing a colon is read as a time, not an area letter. The area set
                // for that time is looked up, and the time is appended to the contents; for
                // example, 9:05 gives 545 minutes and adds "(09:05)".
                if(strTimeArea.Contains(":")) 
                {
                    //実績入力された時間からその時間にセットされているtimeAREAを取得する。
                    TimeComponent targetTime = new TimeComponent(strTimeArea);
                    TimeAreaDataAccessor taAccessor = TimeAreaDataAccessor.getObject;
                    string defTimeArea = taAccessor.getDefaultTimeArea(targetTime);
                    if(string.IsNullOrEmpty(defTimeArea)) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                    editTask.TimeArea = defTimeArea;
                    editTask.Contents += "(" + targetTime.ToString() + ")";

                }
                else {
                    // Otherwise the answer is upper-cased and used as the area, and an empty
                    // answer stops the edit.
                    editTask.TimeArea = strTimeArea.ToUpper();
                    if(editTask.TimeArea == null || editTask.TimeArea.Equals(string.Empty)) {
                        this.message = "処理を中断しました。";
                        return false;
                    }
                }

                CategoryDataAccessor cAccessor = CategoryDataAccessor.getObject;
                //data list for category
                List<CategoryData> categList = cAccessor.getAllCategory();
                List<SimpleDataBean> categDataList = new List<SimpleDataBean>();
                bool okFlag;
                // The dropdown lists every category. The current one is preselected only when the
                // task's category ID still resolves.
                foreach(CategoryData tmpCategdata in categList){
                    categDataList.Add(tmpCategdata.dataForDropDown);
                }
                CategoryData existCateg =cAccessor.getCategoryFromID(editTask.CategID);
                string strCategName;
                if(existCateg == null) {
                    strCategName = form.showDropBoxInputBox(categDataList,"カテゴリを入力してください。",out okFlag);
                }
                else {
                    strCategName = form.showDropBoxInputBox(categDataList,"カテゴリを入力してください。",existCateg.Category,out okFlag);
                }

                //ダイアログでキャンセルしたくなった場合は「処理を中断しました」メッセージを表示して
                //処理を抜ける。
                if(!okFlag){
                    this.message = "処理を中断しました。";
                    return false;
                }
                CategoryData editCategData = cAccessor.getCategoryFromName(strCategName);
                
                // A name that matches no category falls back to category ID 99.
                if(editCategData != null){
                    editTask.CategID = editCategData.CategId;
                }
                else{
                    editTask.CategID = 99;
                }

                string strForecaseMin = form.showInputBox("見積時間を入力してください。", editTask.ForecastMin.ToString());
                if(strForecaseMin == null || strForecaseMin.Equals(string.Empty)) {
                    this.message = "処理を中断しました。";
                    return false;
                }

                // A trailing h or H means hours converted to minutes; for example, 1.5h gives 1.5
                // * 60 = 90. If the number before the h does not parse, the old forecast is kept
                // and the edit goes on.
                if(strForecaseMin.ToLower().EndsWith("h"))
                {
                  string subStr = strForecaseMin.Substring(0,strForecaseMin.Length-1);
                  decimal convted;
                  if(decimal.TryParse(subStr,out convted))
                  {
                    editTask.ForecastMin = decimal.ToInt32(convted * 60);
                  }
                }
                else {
                  // Plain input must be whole minutes; anything else stops the edit.
                  int convtedMin;
                  if(!int.TryParse(strForecaseMin, out convtedMin))
                  {
                    this.message = "見積時間に不備がありました。お手数ですが最初からやり直してください。";
                    return false;
                  }
                  editTask.ForecastMin = convtedMin;
                }
                string project = null;
                //プロジェクト名はDropDownから選択をメインとする。
                List<SimpleDataBean> projList = accessor.getProjectList();
                // The project dropdown preselects the task's current project. Cancelling here
                // stops the edit, and none of the earlier answers are saved.
                project = form.showDropBoxInputBox(projList,"プロジェクトを入力してください。",editTask.Project,out okFlag);
                if(!okFlag){
                    this.message = "処理を中断しました。";
                    return false;
                }
                editTask.Project = project;

                // Tags come last and are taken as entered, with no cancel check.
                editTask.Tags = form.showInputBox("タグを入力してください",editTask.Tags);
            }

            // Set only after the save succeeds; this is the message shown on success.
            if(!accessor.updateTask(editTask)) {
                // A failed save returns with the message still null, so the default error text is
                // shown.
                return false;
            }
            this.message = "タスクNo." + editTask.SortID + "を更新しました。";
            return true;
        }
        
        protected override string turnMessage()
        {
            return this.message;
        }

        protected override string turnErrorMessage()
        {
            // With no message set, the default text is shown.
            if(string.IsNullOrEmpty(this.message)) {
                return DefaultErrorMessage;   
            }
            return this.message;
        }

        protected override string turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }

    }
}
