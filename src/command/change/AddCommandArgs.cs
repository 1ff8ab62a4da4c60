using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.command;
using com.rennebex.kybernetes.data.DAO;
namespace com.rennebex.kybernetes.command.change
{
    /// <summary>
    /// Turns "key:value" tokens into a TaskData; unknown or malformed values are skipped, so the
    /// split always reports success.
    /// </summary>
    class AddCommandArgs : CommandArg
    {
        private TaskData _data;

        public TaskData PreparedTaskData
        {
            get { return _data; }
            internal set { _data = value; }
        }

        //このコマンドで分割データの一部としてカテゴリーのIDを与える場合があるので、
        //そのための入れ物を準備する
        private int _categoryID;

        
        /// <summary>
        /// Set only when a C: value names an existing category; otherwise it stays 0.
        /// </summary>
        public int CategoryID
        {
            get { return _categoryID; }
            
        }

        /// <summary>
        /// 引数文字列をパース、コマンド用のTaskDataに格納するメソッド。
        /// </summary>
        /// <param name="arguments"></param>
        public void split(string arguments)
        {
            _data = new TaskData();
            //空白を区切り文字として分析する
            string[] param = arguments.Split(new char[] { ' ' });

            //Input文字列自体
            string inputText = param[0].ToLower();


            foreach (string temp in param)
            {
                // Every token equal to the command word, ignoring case, is skipped, so it can
                // never become contents even when repeated.
                if (string.Equals(inputText, temp.ToLower()))
                {
                    //これがコマンド文字列自体なので何もしない
                }
                else
                {
                    // A word with no colon, such as a lone "D", is a plain word and goes to the
                    // contents.
                    string[] inputParam = temp.Split(new char[] { ':' });

                    switch (inputParam.Length > 1 ? inputParam[0].ToUpper() : string.Empty)
                    {
                        // Only one-character slot values are accepted; longer values are ignored
                        // and the slot is left unset.
                        case "@":
                            //時限的に設定。1桁の時間帯のみ入力を許す。
                            if (inputParam[1].Length == 1)
                            {
                                _data.TimeArea = inputParam[1];
                            }
                            break;
                        case "D":
                            // Only four-digit or eight-digit dates are passed to DateComponent;
                            // any other length, or a date it rejects, is dropped.
                            if (inputParam[1].Length == 4 || inputParam[1].Length == 8)
                            {
                                try
                                {
                                    _data.DoDate = new DateComponent(inputParam[1]);
                                }
                                catch (Exception)
                                {
                                    //日付にできない値は無視する（後で日付を入力する）
                                }
                            }
                            break;
                        case "C":
                            CategoryDataAccessor cda = CategoryDataAccessor.getObject;
                            CategoryData c = cda.getCategoryFromName(inputParam[1]);
                            // An unknown category name is ignored without error, so the task keeps
                            // no category.
                            if (c != null)
                            {
                                _data.Category = inputParam[1];
                                _categoryID = c.CategId;
                            }
                            break;
                        case "F":
                            // A trailing "h" means hours: "1.5h" gives 90 minutes. ToInt32 drops
                            // the fraction, so "0.01h" gives 0.
                            if (inputParam[1].ToLower().EndsWith("h"))
                            {
                                string fcParam = inputParam[1].Substring(0, inputParam[1].Length - 1);
                                decimal decForecast;
                                if (decimal.TryParse(fcParam, out decForecast))
                                {
                                    _data.ForecastMin = decimal.ToInt32(decForecast * 60);
                                }
                            }
                            else
                            {
                                decimal decForecast;
                                if (decimal.TryParse(inputParam[1], out decForecast))
                                {
                                    _data.ForecastMin = decimal.ToInt32(decForecast);
                                }
                            }

                            break;

                        // A value that is not a number gives sort order 0 instead of an error.
                        case "N":
                            int humbleTemp;
                            //ソート順を設定
                            if (int.TryParse(inputParam[1], out humbleTemp))
                            {
                                _data.SortID = humbleTemp;
                            }
                            else
                            {
                                //見つからなかった場合は0で保存する。
                                _data.SortID = 0;
                            }
                            break;
                        case "P":
                            _data.Project = inputParam[1];
                            break;
                        case "T":
                            _data.Tags = inputParam[1];
                            break;
                        // The first unrecognised token becomes the contents, with its colons put
                        // back, for example "meet:10" stays "meet:10".
                        default:
                            //Contentsに2回目の登録は想定しない。
                            bool isMultiContentsEntry;
                            if (_data.Contents == null || _data.Contents == string.Empty)
                            {
                                isMultiContentsEntry =  false;
                            }
                            else
                            {
                                isMultiContentsEntry = true;
                            }

                            // Later unrecognised words are dropped, so contents can never hold
                            // more than one word.
                            if(!isMultiContentsEntry)
                            { 
                                _data.Contents = inputParam[0];
                                for (int i = 1; i < inputParam.Length; i++)
                                {
                                    _data.Contents += (":" + inputParam[i]);
                                }
                            }
                            break;
                    }

                }

            }
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
