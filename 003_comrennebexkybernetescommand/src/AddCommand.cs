/*
 * Adds one task from a command line in two stages: AddCommandArgs.split reads the words after the
 * command name into a TaskData and a category ID. AddCommand.execute then prompts through the form
 * for each field still unset, in the order contents, date, time area, category, forecast. A
 * cancelled or bad answer stops the add and leaves its text in the message field, which
 * turnErrorMessage returns in place of the default. Once every field is set, the task gets an ID
 * and, if needed, a sort number from TaskDataAccessor and is inserted.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// Parsed options of an add command. Fields left null or zero here are the ones
    /// AddCommand.execute asks for.
    /// </summary>
    class AddCommandArgs : CommandArg
    {
        private TaskData _data;
        /// <summary>
        /// ID of the category named by C:, read by execute only when that name matched; it stays 0
        /// otherwise.
        /// </summary>
        private int _categoryID;
        public TaskData PreparedTaskData { get { return this._data; } }
        public int CategoryID { get { return this._categoryID; } }

        /// <summary>
        /// Splits on single spaces, so doubled spaces give empty words, and takes the first word as
        /// the command name. A fresh TaskData is made on each call.
        /// </summary>
        public void split(String arguments)
        {
            _data = new TaskData();
            String[] agrlist = arguments.Split(' ');
            String commandName = agrlist[0].ToLower();

            foreach (String subcommand in agrlist)
            {
                // Every word equal to the command name is skipped, ignoring case, not only the
                // first one: with "add add" nothing becomes the contents.
                if (String.Equals(commandName, subcommand.ToLower()))
                {
                    continue;
                }
                // A word without ':' yields a one-element array; it is a free word even when it
                // is a bare "@" or "D", so the option cases always have subArg[1].
                String[] subArg = subcommand.Split(':');
                switch (subArg.Length > 1 ? subArg[0].ToUpper() : String.Empty)
                {
                    case "@":
                        // Only a one-character time area is taken, as typed and not upper-cased.
                        // Longer values leave TimeArea null, so the dialog asks.
                        if (subArg[1].Length == 1)
                        {
                            _data.TimeArea = subArg[1];
                        }
                        break;
                    case "D":
                        // Only 4-digit MMdd or 8-digit yyyyMMdd dates are passed on; other lengths,
                        // and dates DateComponent rejects, leave DoDate null so the dialog asks.
                        if (subArg[1].Length == 4 ||
                            subArg[1].Length == 8)
                        {
                            try
                            {
                                _data.DoDate = new DateComponent(subArg[1]);
                            }
                            catch (Exception)
                            {
                                //日付にできない値は無視する
                            }
                        }
                        break;
                    case "C":
                        // C: takes the category only when its name is known. An unknown name
                        // leaves Category null, which sends execute to the category dialog.
                        CategoryDataAccessor categoryAccessor = CategoryDataAccessor.getObject;
                        CategoryData cateData = categoryAccessor.getCategoryFromName(subArg[1]);
                        if (cateData != null)
                        {
                            _data.Category = subArg[1];
                            _categoryID = cateData.CategId;
                        }
                        break;
                    case "F":
                        // F:1.5h is read as hours, 1.5 × 60 = 90 minutes, and F:45 as minutes.
                        // decimal.ToInt32 drops fractions toward zero, so F:10.7 gives 10.
                        // Unparsable values leave ForecastMin at 0, which execute treats as unset.
                        if (subArg[1].ToLower().EndsWith("h"))
                        {
                            String hourText = subArg[1].Substring(0, subArg[1].Length - 1);
                            decimal inputHourNum;
                            if (decimal.TryParse(hourText, out inputHourNum))
                            {
                                _data.ForecastMin = decimal.ToInt32(inputHourNum * 60);
                            }
                        }
                        else
                        {
                            decimal inputMinNum;
                            if (decimal.TryParse(subArg[1], out inputMinNum))
                            {
                                _data.ForecastMin = decimal.ToInt32(inputMinNum);
                            }
                        }
                        break;
                    case "N":
                        int sortID;
                        // A non-number sets 0, which execute later replaces with getMaxSortID.
                        if (int.TryParse(subArg[1], out sortID))
                        {
                            _data.SortID = sortID;
                        }
                        else
                        {
                            _data.SortID = 0;
                        }
                        break;
                    default:
                        // Only the first free word becomes the contents, with its colons put back:
                        // "meet:10am" splits into parts whose first is no option letter, so it is
                        // rebuilt as "meet:10am". An empty first word from doubled spaces leaves
                        // Contents empty, so a later word still fills it.
                        if (String.IsNullOrEmpty(_data.Contents))
                        {
                            _data.Contents = subArg[0];
                            for (int argc = 1; argc < subArg.Length; argc++)
                            {
                                _data.Contents = _data.Contents + ":" + subArg[argc];
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Always reports success: bad options are dropped during split rather than failing the
        /// command.
        /// </summary>
        public Boolean getSplitResult()
        {
            return true;
        }
    }

    class AddCommand : AbCommand
    {
        /// <summary>
        /// Serves as both the success text and the error text; it stays null until a step sets it.
        /// </summary>
        private string message;
        override protected Boolean execute()
        {
            AddCommandArgs args = (AddCommandArgs)argument;
            TaskData preparedData = args.PreparedTaskData;
            if (preparedData.Contents == null)
            {
                // A cancelled box returns null. Both null and an empty answer stop the add.
                preparedData.Contents = form.showInputBox("実施事項を入力してください。", ImeMode.Hiragana);
                if ((preparedData.Contents == null)
                        || (preparedData.Contents == String.Empty))
                {
                    message = "処理を中断しました。";
                    return false;
                }
            }
            if (preparedData.DoDate == null)
            {
                String inputDate = form.showInputBox("日付をyyyyMMddかMMddで入力してください。" +
                                                      "空の場合は今日とします。");
                if (inputDate == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                // An empty answer means today as given by SettingDataAccessor. It is formatted as
                // yyyyMMdd so DateComponent reads it like typed input.
                if (inputDate == String.Empty)
                {
                    inputDate = SettingDataAccessor.getObject.getToday().getDateString("yyyyMMdd");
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
            }



            if (preparedData.TimeArea == null)
            {
                TimeComponent justTimeComponent = TimeComponent.justNow();
                // The box is prefilled with the default area TimeAreaDataAccessor gives for the
                // current time. The answer is upper-cased, so "b" is stored as "B".
                String defaultTimePeriod = TimeAreaDataAccessor.getObject.getDefaultTimeArea(justTimeComponent);
                String inputTimePeriod = form.showInputBox("タイムエリアを選択してください(A-Z)", defaultTimePeriod);
                if (String.IsNullOrEmpty(inputTimePeriod))
                {
                    message = "処理を中断しました。";
                    return false;
                }
                preparedData.TimeArea = inputTimePeriod.ToUpper();
            }

            if (preparedData.Category == null)
            {
                //カテゴリ情報を取得
                CategoryDataAccessor accessor = CategoryDataAccessor.getObject;
                // The dialog lists every category, but only the resulting ID is stored. A name
                // that matches no category gives CategID 0.
                List<CategoryData> list = accessor.getAllCategory();

                //カテゴリデータのドロップボックスデータをリスト化する
                List<SimpleDataBean> dropBoxList = new List<SimpleDataBean>();
                foreach (CategoryData one in list)
                {
                    dropBoxList.Add(one.dataForDropDown);
                }

                //ドロップボックス付きインプットボックスを表示
                string result = form.showDropBoxInputBox(dropBoxList, "カテゴリを入力してください。");
                if (result == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                else
                {
                    //入力データから情報を取り出す
                    CategoryData cateData = accessor.getCategoryFromName(result);
                    if (cateData != null) {
                        preparedData.CategID = cateData.CategId;
                    } else
                    {
                        preparedData.CategID = 0;
                    }
                }
            }
            else
            {
                // When C: matched, the ID found during split is copied here, because split fills
                // only Category on the TaskData.
                preparedData.CategID = args.CategoryID;
            }
            // A forecast of 0 counts as unset, so F:0 still opens the prompt. The box starts at
            // "0", and an empty answer is read as "0".
            if (preparedData.ForecastMin == 0)
            {
                String inputForcast = form.showInputBox("見積時間を分単位で入力してください。", "0");
                if (inputForcast == null)
                {
                    message = "処理を中断しました。";
                    return false;
                }
                if (inputForcast == string.Empty)
                {
                    inputForcast = "0";
                }
                // An "h" suffix means hours: "2h" becomes 120 minutes. If the hour part does not
                // parse, ForecastMin stays 0 and the add goes on without a message.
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
                    // Non-numeric input such as "abc" stops the add with a message.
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
            // TaskID takes whatever getMaxTaskID returns just before the insert, and a SortID
            // still at 0 is filled from getMaxSortID.
            preparedData.TaskID = accsessor.getMaxTaskID();
            if (preparedData.SortID == 0)
            {
                preparedData.SortID = accsessor.getMaxSortID();
            }
            
            if (accsessor.insertTask(preparedData))
            {
                message = "タスクNo." + preparedData.SortID + "「" + preparedData.Contents + "」を追加しました。";
                return true;
            }
            // A failed insert sets a message, so turnErrorMessage does not fall back to the
            // default.
            message = "処理途中でエラーが発生しました。";
            return false;

        }

        override protected String turnMessage()
        {
            return message;
        }

        override protected String turnErrorMessage()
        {
            if (String.IsNullOrEmpty(message))
            {
                return base.DefaultErrorMessage;
            }
            return message;
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
    }
}
