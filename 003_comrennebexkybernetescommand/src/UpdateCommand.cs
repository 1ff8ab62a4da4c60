/*
 * Updates one existing task, chosen by its number, in two stages. UpdateCommandArg.split loads the
 * task with getTask and applies any options found in the later words. UpdateCommand.execute then
 * either runs a full chain of prompts, each prefilled with the task's current value, or skips them
 * all, and finally saves with updateTask. A cancelled or bad answer stops with a message, and
 * nothing reaches updateTask.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command
{
    class UpdateCommandArg : CommandArg
    {
        private TaskData _data;
        /// <summary>
        /// The loaded task with options applied. It is null when the number is missing, not a
        /// number, or unknown.
        /// </summary>
        public TaskData PreparedTaskData { get { return this._data; } }

        /// <summary>
        /// True when the full dialog should run. One accepted option sets it false, so "upd 3 F:30"
        /// changes only the estimate with no prompts.
        /// </summary>
        public Boolean changeDialog { get; private set; }
        public void split(String arguments)
        {
            String[] agrlist = arguments.Split(' ');

            // A missing task number leaves no data, which fails the split.
            String sortIDText = agrlist.Length > 1 ? agrlist[1] : String.Empty;
            
            List<String> subCommands = new List<string>();
            // Options start at the third word, after the command name and the task number.
            for (int argc = 2; argc < agrlist.Length; argc++)
            {
                subCommands.Add(agrlist[argc]);
            }

            TaskDataAccessor accsessor = TaskDataAccessor.getObject;
            int sortID;
            // The number is looked up with getTask; "upd x" fails here.
            if (int.TryParse(sortIDText, out sortID))
            {
                this._data = accsessor.getTask(sortID);
                // No task with that number also fails the split.
                if (_data == null)
                {
                    return;
                }
            } else
            {
                _data = null;
                return;
            }
            // Set only once a task is loaded, so a failed lookup leaves it false.
            changeDialog = true;

            Boolean contentsSet = false;
            foreach (String subcommand in subCommands)
            {
                String[] subArg = subcommand.Split(':');
                // A word without ':' is a free word, even a bare option letter.
                switch (subArg.Length > 1 ? subArg[0].ToUpper() : String.Empty)
                {
                    case "@":
                        // Only a one-character area is applied, as typed and not upper-cased. A
                        // rejected option keeps the dialog on.
                        if (subArg[1].Length == 1)
                        {
                            _data.TimeArea = subArg[1];
                            this.changeDialog = false;
                        }
                        break;
                    case "D":
                        // Only 4- or 8-digit dates are applied; other lengths are ignored.
                        if (subArg[1].Length == 4 || 
                            subArg[1].Length == 8)
                        {
                            _data.DoDate = new DateComponent(subArg[1]);
                            this.changeDialog = false;
                        }
                        break;
                    case "C":
                        CategoryDataAccessor categoryAccessor = CategoryDataAccessor.getObject;
                        // When the category is known, both its name and its ID are applied. An
                        // unknown name changes nothing.
                        CategoryData cateData = categoryAccessor.getCategoryFromName(subArg[1]);
                        if (cateData != null)
                        {
                            _data.Category = subArg[1];
                            _data.CategID = cateData.CategId;
                            this.changeDialog = false;
                        }
                        break;
                    case "F":
                        // As in the add command, "F:2h" becomes 120 minutes, and decimal.ToInt32
                        // drops fractions, so "F:10.7" gives 10. An unparsable value is ignored.
                        if (subArg[1].ToLower().EndsWith("h"))
                        {
                            String hourText = subArg[1].Substring(0, subArg[1].Length - 1);
                            decimal inputHourNum;
                            if (decimal.TryParse(hourText, out inputHourNum))
                            {
                                _data.ForecastMin = decimal.ToInt32(inputHourNum * 60);
                                this.changeDialog = false;
                            }
                        } else
                        {
                            decimal inputMinNum;
                            if (decimal.TryParse(subArg[1], out inputMinNum))
                            {
                                _data.ForecastMin = decimal.ToInt32(inputMinNum);
                                this.changeDialog = false;
                            }
                        }
                        break;
                    default:
                        // The first word that is no option replaces the contents; later words and
                        // the empty words of doubled spaces are skipped, and colons after it are
                        // dropped.
                        if (!contentsSet && !String.IsNullOrEmpty(subArg[0]))
                        {
                            _data.Contents = subArg[0];
                            contentsSet = true;
                            this.changeDialog = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fails only when no task was loaded; rejected options do not fail the split.
        /// </summary>
        public Boolean getSplitResult()
        {
            return this._data != null;
        }
    }

    class UpdateCommand : AbCommand
    {
        private String message;
        override protected Boolean execute()
        {
            UpdateCommandArg args = (UpdateCommandArg)argument;
            TaskData preparedData = args.PreparedTaskData;
            if (preparedData == null)
            {
                // Marks this failure as a split error through errorType.
                this.errorType = ErrorType.SPLITE_ERROR;
                return false;
            }
            if (args.changeDialog)
            {
                // Each prompt shows the current value, so accepting it keeps that value. A null or
                // empty answer stops the update.
                preparedData.Contents = form.showInputBox("実施事項を入力してください。", preparedData.Contents);
                if ((preparedData.Contents == null)
                        || (preparedData.Contents == String.Empty))
                {
                    message = "処理を中断しました。";
                    return false;
                }

                String inputDate = form.showInputBox("日付をyyyyMMddかMMddで入力してください。" +
                                                      "空の場合は今日とします。", preparedData.DoDate.getDateString("yyyyMMdd"));
                if (inputDate == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                if (inputDate == String.Empty)
                {
                    // Unlike the add command, an empty date here means the system date from
                    // DateTime.Today, not the configured today.
                    inputDate = DateTime.Today.ToString("yyyyMMdd");
                }
                try
                {
                    preparedData.DoDate = new DateComponent(inputDate);
                }
                catch (Exception)
                {
                    message = "日付に不備がありました。お手数ですが最初からやり直してください。";
                    return false;
                }

                String inputTimeArea = form.showInputBox("タイムエリアを選択してください(A-Z)", preparedData.TimeArea);
                if (inputTimeArea == null || inputTimeArea == string.Empty)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                // Upper-cased, so "b" is stored as "B".
                preparedData.TimeArea = inputTimeArea.ToUpper();

                //カテゴリ情報を取得
                CategoryDataAccessor accessor = CategoryDataAccessor.getObject;
                List<CategoryData> list = accessor.getAllCategory();
                //カテゴリデータのドロップボックスデータをリスト化する
                List<SimpleDataBean> dropBoxList = new List<SimpleDataBean>();
                foreach (CategoryData one in list)
                {
                    dropBoxList.Add(one.dataForDropDown);
                }

                // The dialog preselects the current category only when the stored ID still
                // resolves to one.
                CategoryData categoryBeforeInput = accessor.getCategoryFromID(preparedData.CategID);

                //ドロップボックス付きインプットボックスを表示
                string result;
                if (categoryBeforeInput == null)
                {
                    result = form.showDropBoxInputBox(dropBoxList, "カテゴリを入力してください。");
                }
                else
                {
                    result = form.showDropBoxInputBox(dropBoxList, "カテゴリを入力してください。", categoryBeforeInput.Category);
                }
                if (result == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                else
                {
                    //入力データから情報を取り出す
                    CategoryData cateData = accessor.getCategoryFromName(result);
                    if (cateData != null)
                    {
                        preparedData.CategID = cateData.CategId;
                    }else {
                        // A name that matches no category is stored as ID 99.
                        preparedData.CategID = 99;
                    }
                }

                // The box starts with the current minutes. An empty answer stops the update,
                // whereas the add command reads it as 0.
                String inputForcast = form.showInputBox("見積時間を入力してください。", preparedData.ForecastMin.ToString());
                if (inputForcast == null || inputForcast == string.Empty)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                if (inputForcast.ToLower().EndsWith("h"))
                {
                    String inputHour = inputForcast.Substring(0, inputForcast.Length - 1);
                    decimal inputHourNum;
                    if (decimal.TryParse(inputHour, out inputHourNum))
                    {
                        preparedData.ForecastMin = decimal.ToInt32(inputHourNum * 60);
                    }
                }
                else
                {
                    // Non-numeric input stops the update; an unparsable "h" value leaves the old
                    // estimate unchanged.
                    int inputMinNum;
                    if (!int.TryParse(inputForcast, out inputMinNum))
                    {
                        message = "見積時間に不備がありました。お手数ですが最初からやり直してください。";
                        return false;
                    }
                    preparedData.ForecastMin = inputMinNum;
                }
            }

            TaskDataAccessor accsessor = TaskDataAccessor.getObject;
            // Set only after the update succeeds, so a failed update reports the default error.
            if (!accsessor.updateTask(preparedData))
            {
                return false;
            }
            message = "タスクNo." + preparedData.SortID + "を更新しました。";
            return true;
        }

        override protected String turnMessage()
        {
            return message;
        }

        override protected String turnErrorMessage()
        {
            // With no message set, the default text is shown.
            if (String.IsNullOrEmpty(message))
            {
                return base.DefaultErrorMessage;
            }
            else
            {
                return message; 
            }
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
    }
}
