/*
 * Turns the words of an add command into a new TaskData plus a category id. The text is split on
 * spaces, the first word (the command name) is skipped, and each remaining word is split on
 * colons. The word's prefix picks which field it sets, and anything without a known prefix feeds
 * the task contents. A value that fails its check is dropped without failing the split, so
 * getSplitResult always reports success. split must run before PreparedTaskData or CategoryID is
 * read.
 */
using System;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    class AddCommandArgs : CommandArg
    {
        private TaskData _data;
        private int _categoryID;
        public TaskData PreparedTaskData
        {
            get { return this._data; }
        }

        public int CategoryID
        {
            get { return this._categoryID; }
        }

        public void split(string arguments)
        {
            this._data = new TaskData();

            //文字列配列化
            string[] splitted_arguments = arguments.Split(' ');
            
            // Words are compared case-insensitively, so every later word equal to the command name
            // is skipped too, not only the first.
            string commandline = splitted_arguments[0].ToLower();

            foreach (string str in splitted_arguments)
            {
                if (String.Equals(commandline, str.ToLower()))
                    continue;
                string[] splitArg = str.Split(':');
                // A word with no colon, such as a lone "d", is a plain word and goes to the
                // contents.
                switch (splitArg.Length > 1 ? splitArg[0].ToUpper() : string.Empty)
                {
                    case "@":
                        // The time area takes exactly one character: "@:a" sets "a", while "@:ab"
                        // or "@:" is ignored.
                        if (splitArg[1].Length != 1)
                            break;
                        this._data.TimeArea = splitArg[1];
                        break;
                    case "D":
                        // Only four- or eight-character values reach DateComponent, whose own
                        // parsing decides what they mean.
                        if (splitArg[1].Length != 4 && splitArg[1].Length != 8)
                            break;
                        this._data.DoDate = new DateComponent(splitArg[1]);
                        break;
                    case "C":
                        CategoryDataAccessor categoryDataAccessor = CategoryDataAccessor.getObject;
                        CategoryData catdata = categoryDataAccessor.getCategoryFromName(splitArg[1]);
                        // An unknown category name leaves both Category and CategoryID unchanged,
                        // and CategoryID stays 0.
                        if (catdata == null)
                            break;
                        this._data.Category = splitArg[1];
                        this._categoryID = catdata.CategId;
                        break;
                    case "F":
                        // A trailing "h" means hours, so "F:1.5h" gives 1.5 * 60 = 90 minutes.
                        // "F:h" leaves an empty number, which fails TryParse.
                        if (splitArg[1].ToLower().EndsWith("h"))
                        {
                            string hourText = splitArg[1].Substring(0, splitArg[1].Length - 1);
                            decimal hours;
                            if (!decimal.TryParse(hourText, out hours))
                                break;
                            // decimal.ToInt32 drops the fraction toward zero, so "F:0.71h" (42.6
                            // minutes) stores 42.
                            this._data.ForecastMin = decimal.ToInt32(hours * 60M);
                        }
                        else
                        {
                            decimal minutes;
                            if (!decimal.TryParse(splitArg[1], out minutes))
                                break;
                            // Plain minutes are truncated the same way, so "F:10.9" stores 10.
                            this._data.ForecastMin = decimal.ToInt32(minutes);
                        }
                        break;
                    case "N":
                        int sortID;
                        // A non-numeric value such as "N:x" sets SortID to 0.
                        if (int.TryParse(splitArg[1], out sortID))
                            this._data.SortID = sortID;
                        else
                            this._data.SortID = 0;
                        break;
                    default:
                        // Only the first such word becomes the contents: "add buy milk" stores
                        // "buy" and drops "milk". An empty word from a doubled space passes this
                        // test and stores "", so the next plain word still takes over.
                        if (this._data.Contents == null || this._data.Contents == "")
                        {
                            //タスク内容が空になっていたら、タスク内容を更新する。
                            //タスク内容部分に :　が含まれ、且つコマンド側がコロンで区切っている場合があるので、
                            //そのような場合の対応を記述した。
                            this._data.Contents = splitArg[0];
                            // Rejoining restores the colons that the split removed, so "memo:a:b",
                            // whose prefix "MEMO" is unknown, becomes the contents "memo:a:b".
                            for (int j = 1; j < splitArg.Length; j++)
                            {
                                this._data.Contents += (":" + splitArg[j]);
                            }
                        }
                        else
                        {
                            //タスク内容が設定されている場合は、更新処理しない。
                        }
                        break;
                }
            }
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
