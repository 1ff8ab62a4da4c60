/*
 * Updates a task from the prepared data in the argument. With changeDialog set, it walks through
 * contents, date, time area, category and estimate, each box pre-filled with the task's current
 * value, and backing out of any step stops with a cancel message. Without changeDialog the data
 * goes to the store unchanged. In both cases the task accessor's updateTask decides the result,
 * and message holds the text that turnMessage and turnErrorMessage return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command
{
    class UpdateCommand : AbCommand
    {
        string message = null;

        /// <summary>
        /// タスクを更新するにゃ
        /// </summary>
        protected override bool execute()
        {
            //更新用データがわたっているか確認
            UpdateCommandArg arg = (UpdateCommandArg)argument;
            TaskData td = arg.PreparedTaskData;
            // With no prepared task the command fails as SQLDeny; message is still null, so the
            // default error text shows.
            if (null == td)
            {
                errorType = ErrorType.SQLDeny;
                return false;
            }

            if (arg.changeDialog)
            {
                //更新タスク名
                td.Contents = form.showInputBox("実施事項を入力してください。", td.Contents, ImeMode.Hiragana);
                // A null or empty reply cancels rather than saving an empty task name.
                if (null == td.Contents || string.Empty == td.Contents)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                //更新日付
                //yyyyMMddで入力
                string dt = form.showInputBox("日付をyyyyMMddかMMddで入力してください。空の場合は今日とします。", td.DoDate.getDateString("yyyyMMdd"));
                if (dt == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                //空チェック、空の場合は今日の日付を強制入力
                if ("" == dt)
                {
                    // Here today is the machine's DateTime.Today as yyyyMMdd, not the settings
                    // accessor's date used when adding.
                    dt = DateTime.Today.ToString("yyyyMMdd");
                }
                // A date the constructor rejects throws and ends the command; DoDate keeps its old
                // value because the assignment never completes.
                try
                {
                    td.DoDate = new DateComponent(dt);
                }
                catch (Exception)
                {
                    message = "日付に不備がありました。お手数ですが最初からやり直してください。";
                    return false;
                }

                //タイムエリア入力
                string area = form.showInputBox("タイムエリアを選択してください(A-Z)", td.TimeArea);
                // A null or empty reply cancels; the area is stored upper-cased.
                if (String.IsNullOrEmpty(area))
                {
                    message = "処理を中断しました。";
                    return false;
                }
                td.TimeArea = area.ToUpper();

                //カテゴリ
                //リストにしねばならぬ
                CategoryDataAccessor cda = CategoryDataAccessor.getObject;
                List<CategoryData> categoryList = cda.getAllCategory();
                List<SimpleDataBean> catDropBox = new List<SimpleDataBean>();
                foreach (CategoryData item in categoryList)
                {
                    catDropBox.Add(item.dataForDropDown);
                }

                //いい感じに初期値入力された状態で出力されると万事OK

                CategoryData orgCategory = cda.getCategoryFromID(td.CategID);
                string selectCategory;
                // When the current ID maps to no category, the drop-down opens with no preset;
                // otherwise it starts on the current category's name.
                if (null == orgCategory )
                {
                    selectCategory = form.showDropBoxInputBox(catDropBox, "カテゴリを入力してください。");
                }
                else
                {
                    selectCategory = form.showDropBoxInputBox(catDropBox, "カテゴリを入力してください。", orgCategory.Category);
                }

                if (null == selectCategory)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                //カテゴリ → カテゴリIDの処理
                CategoryData cat = cda.getCategoryFromName(selectCategory);
                if (null != cat)
                {
                    td.CategID = cat.CategId;
                }
                else
                {
                    td.CategID = 99; //リストに登録されていない場合はその他
                }

                //見積時間
                string fc = form.showInputBox("見積時間を入力してください。", td.ForecastMin.ToString());
                // Unlike adding, an empty reply here cancels instead of meaning 0; the box starts
                // with the current minutes, e.g. 30.
                if (null == fc || "" == fc)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                // A trailing h means hours: 2h gives 120 minutes and 0.75h gives 45, truncated
                // toward zero.
                if (fc.ToLower().EndsWith("h"))
                {
                    String hourText = fc.Substring(0, fc.Length - 1);
                    decimal hours;
                    if (decimal.TryParse(hourText, out hours))
                    {
                        td.ForecastMin = decimal.ToInt32(hours * 60);
                    }
                }
                else
                {
                    // A plain value must be whole minutes; anything else stops the update.
                    int min;
                    if (!int.TryParse(fc, out min))
                    {
                        message = "見積時間に不備がありました。お手数ですが最初からやり直してください。";
                        return false;
                    }
                    td.ForecastMin = min;
                }

            }

            TaskDataAccessor dataAccessor = TaskDataAccessor.getObject;
            // The success message is set only after the update succeeds.
            if (!dataAccessor.updateTask(td))
            {
                // This path sets no message, so turnErrorMessage falls back to the default text.
                return false;
            }
            message = "タスクNo." + td.SortID + "を更新しました。";
            return true;
        }

        protected override string turnMessage()
        {
            return message;
        }

        protected override string turnErrorMessage()
        {
            // With no message set, the default text is shown.
            if (string.IsNullOrEmpty(message))
            {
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
