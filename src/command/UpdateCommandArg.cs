/*
 * Loads an existing task by the id in the second word and applies changes from the later words to
 * it. Each later word is split on colons, and its prefix picks a field; a value that fails its
 * check is skipped. changeDialog starts true once the task is found and turns false as soon as any
 * word changes a field, so it stays true only when nothing was changed. getSplitResult reports
 * success whenever the task was found, whatever the later words contain.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class UpdateCommandArg : CommandArg
    {
        private TaskData _data;

        public TaskData PreparedTaskData
        {
            get { return this._data; }
        }

        public bool changeDialog { get; private set; }

        /// <summary>
        /// Without an id token the data stays null and the split fails.
        /// </summary>
        public void split(string arguments)
        {
            //文字列配列化
            string[] splitted_arguments = arguments.Split(' ');
            
            // A missing second word becomes an empty string, which fails TryParse below and leaves
            // the data null.
            string targetId = splitted_arguments.Length > 1 ? splitted_arguments[1] : string.Empty;
            List<string> argument_list = new List<string>();

            //引数文字列部分をリストにする。
            for (int i = 2; i < splitted_arguments.Length; i++)
            {
                argument_list.Add(splitted_arguments[i]);
            }


            //更新対象レコードを取得

            TaskDataAccessor taskAcs = TaskDataAccessor.getObject;
            int id;
            if (!int.TryParse(targetId, out id))
            {
                this._data = null;
                return;
            }
            // An id for which getTask returns null also leaves the data null, so the split fails.
            this._data = taskAcs.getTask(id);
            if (this._data == null)
                return;

            //更新処理
            this.changeDialog = true; //後段の処理で、ダイアログを立ち上げない事が確定した時点でfalse
            foreach (string str in argument_list)
            {
                string[] splitArg = str.Split(':');
                // A word with no colon, such as a lone "d", is plain text.
                switch (splitArg.Length > 1 ? splitArg[0].ToUpper() : string.Empty)
                {
                    case "@":
                        // As with the add command, the time area must be one character: "@:b" sets
                        // "b" and clears changeDialog, while "@:bc" changes nothing.
                        if (splitArg[1].Length != 1)
                            break;
                        this._data.TimeArea = splitArg[1];
                        this.changeDialog = false;
                        break;
                    case "D":
                        // Date values of any other length are ignored and leave changeDialog as it
                        // was.
                        if (splitArg[1].Length != 4  && splitArg[1].Length != 8)
                            break;
                        this._data.DoDate = new DateComponent(splitArg[1]);
                        this.changeDialog = false;
                        break;
                    case "C":
                        // Here the category id goes straight into the loaded task's CategID. An
                        // unknown name changes nothing.
                        CategoryData catdata = CategoryDataAccessor.getObject.getCategoryFromName(splitArg[1]);
                        if (catdata == null)
                            break;
                        this._data.Category = splitArg[1];
                        this._data.CategID = catdata.CategId;
                        this.changeDialog = false;
                        break;
                    case "F":
                        // "F:2h" stores 2 * 60 = 120 minutes and "F:0.5h" stores 30;
                        // decimal.ToInt32 drops any fraction of the result.
                        if (splitArg[1].ToLower().EndsWith("h"))
                        {
                            string hourText = splitArg[1].Substring(0, splitArg[1].Length - 1);
                            decimal hours;
                            if (!decimal.TryParse(hourText, out hours))
                                break;
                            this._data.ForecastMin = decimal.ToInt32(hours * 60);
                            this.changeDialog = false;
                            break;
                        }

                        // Without the suffix the value is minutes, so "F:45" stores 45 and
                        // "F:45.8" also stores 45.
                        decimal minutes;
                        if (!decimal.TryParse(splitArg[1], out minutes))
                            break;
                        this._data.ForecastMin = decimal.ToInt32(minutes);
                        this.changeDialog = false;
                        break;
                    default:
                        // Plain text replaces the contents only when the task already has
                        // contents; with several words the last one is kept, and text after a
                        // colon is dropped. The empty words of doubled spaces are skipped.
                        if (!string.IsNullOrEmpty(this._data.Contents) && splitArg[0] != string.Empty)
                        {
                            //タスク内容が設定されていれば、タスク内容を更新する。
                            this._data.Contents = splitArg[0];
                            this.changeDialog = false;
                        }
                        break;
                }
            }
        }

        public bool getSplitResult()
        {
            return this._data != null;
        }
    }
}
