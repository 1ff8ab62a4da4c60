/*
 * Adds a task. Each field still unset in the prepared task data from the argument is asked for
 * with an input box, in this order: contents, date, time area, category, estimate. Backing out of
 * any step stops the command with a cancel message, and nothing is inserted. After that, a task ID
 * and, if needed, a sort number are taken from the task accessor and the task is inserted. The
 * message field holds both the success text and every failure text, and turnErrorMessage returns
 * it whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;

namespace com.rennebex.kybernetes.command
{
    class AddCommand : AbCommand
    {
        string message = null;

        /// <summary>
        /// タスクを追加するにゃ
        /// </summary>
        protected override bool execute()
        {
            //AddCommandArgを代入
            AddCommandArgs arg = (AddCommandArgs)argument;

           

            //追加用データがわたっているか確認
            TaskData Rdata = arg.PreparedTaskData;

            // Contents are asked for only when null; a null or empty reply cancels.
            if (Rdata.Contents == null)
            {
                //タスク名
                Rdata.Contents = form.showInputBox("実施事項を入力してください。", ImeMode.Hiragana);
                if (null == Rdata.Contents || string.Empty == Rdata.Contents)
                {
                    message = "処理を中断しました。";
                    return false;
                }

            }

            if(Rdata.DoDate == null){
                //日付
                //yyyyMMddで入力
                string datestr = form.showInputBox("日付をyyyyMMddかMMddで入力してください。空の場合は今日とします。");
                // Null from the box cancels, while an empty string is accepted and means today.
                if (datestr == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                //空チェック、空の場合は今日の日付を強制入力
                if ("" == datestr)
                {
                    // Today comes from the settings accessor, formatted as yyyyMMdd, so the
                    // DateComponent constructor reads it the same way as typed input.
                    datestr = SettingDataAccessor.getObject.getToday().getDateString("yyyyMMdd");
                }
                // A date that makes the DateComponent constructor throw ends the command with a
                // retry message.
                try
                {
                    Rdata.DoDate = new DateComponent(datestr);
                }
                catch (Exception)
                {
                    message = "日付に不備がありました。お手数ですが最初からやり直してください。";
                    return false;
                }
            }

            //タスク日付時間設定
            if (null == Rdata.TimeArea)
            {
                TimeComponent tc = TimeComponent.justNow();
                //現在時刻の推定タイムエリア
                String nowEstArea = TimeAreaDataAccessor.getObject.getDefaultTimeArea(tc);
                //タイムエリア入力
                //デフォルト値は現在時刻のタイムエリア
                string areastr = form.showInputBox("タイムエリアを選択してください(A-Z)", nowEstArea);
                // A null or empty reply cancels; the area is stored upper-cased, so a typed b is
                // saved as B.
                if (String.IsNullOrEmpty(areastr))
                {
                    message = "処理を中断しました。";
                    return false;
                }
                Rdata.TimeArea = areastr.ToUpper();
            }

            //タスクカテゴリ
            //リストにしねばならぬ
            if (null == Rdata.Category)
            {
                // The drop-down is filled with each category's dropdown data, and the chosen name
                // is then mapped back to an ID through getCategoryFromName.
                CategoryDataAccessor cda = CategoryDataAccessor.getObject;
                List<CategoryData> categoryList = cda.getAllCategory();
                List<SimpleDataBean> catDropBox = new List<SimpleDataBean>();
                foreach (CategoryData item in categoryList)
                {
                    catDropBox.Add(item.dataForDropDown);
                }

                string selectCategory = form.showDropBoxInputBox(catDropBox, "カテゴリを入力してください。");
                if (null == selectCategory)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                //カテゴリ → カテゴリIDの処理
                CategoryData cat = cda.getCategoryFromName(selectCategory);
                if (null != cat)
                {
                    Rdata.CategID = cat.CategId;
                }
                else
                {
                    Rdata.CategID = 0; //リストに登録されていない場合は未入力とする
                }
            }
            else
            {
                // When the prepared data already carries a category, the argument's CategoryID is
                // used as given, with no lookup.
                Rdata.CategID = arg.CategoryID;
            }


            //見積時間
            if (0 == Rdata.ForecastMin) //ゼロのままだったら推定工数作成
            {
                // The question is asked only while the estimate is 0, so a preset estimate of 0 is
                // treated as unset and asked again.
                string fc = form.showInputBox("見積時間を分単位で入力してください。", "0");
                if (fc == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }

                // An empty reply means 0 minutes.
                if (String.Empty == fc)
                {
                    fc = "0";
                }

                // A trailing h or H means hours, e.g. 1.5h gives 1.5 × 60 = 90 minutes;
                // decimal.ToInt32 truncates toward zero, so 0.01h gives 0.
                if (fc.ToLower().EndsWith("h"))
                {
                    String hourText = fc.Substring(0, fc.Length - 1);
                    decimal hours;
                    if (decimal.TryParse(hourText, out hours))
                    {
                        Rdata.ForecastMin = decimal.ToInt32(hours * 60);
                    }
                }
                else
                {
                    // Any other reply is read as whole minutes with Convert.ToInt32, e.g. 45 gives
                    // 45.
                    Rdata.ForecastMin = Convert.ToInt32(fc);
                }
            }

            TaskDataAccessor dataAccessor = TaskDataAccessor.getObject;
            // The task ID is always taken from getMaxTaskID, replacing any value in the prepared
            // data.
            Rdata.TaskID = dataAccessor.getMaxTaskID();

            // A sort number of 0 counts as unset and is filled from getMaxSortID; a nonzero one is
            // kept.
            if(Rdata.SortID == 0){
                Rdata.SortID = dataAccessor.getMaxSortID();

            }

            if (dataAccessor.insertTask(Rdata))
            {
                message = "タスクNo." + Rdata.SortID + "「" + Rdata.Contents + "」を追加しました。";
                return true;
            }
            message = "処理途中でエラーが発生しました。";
            return false;
        }

        protected override string turnMessage()
        {
            return message;
        }

        protected override string turnErrorMessage()
        {
            // Every path in execute that returns false sets message, so the default text shows
            // only while message is still null or empty.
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
