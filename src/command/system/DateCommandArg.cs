using System;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.system
{
    class DateCommandArg : CommandArg
    {

        /// <summary>
        /// スプリット処理が正常に為されたかどうか
        /// </summary>
        private bool splitResult;

        // 取得日付コンポーネント
        private DateComponent cp;

        /// <summary>
        /// date引数をコマンドの文字列から取得する 
        /// </summary>
        /// <param name="arguments"></param>
        public void split(string arguments)
        {
            // Only the second space-separated word is read, and extra words are ignored. A doubled
            // space leaves that word empty, so the split fails.
            String[] splitted = arguments.Split(' ');


            // 引数が存在しない場合はfalse
            if (splitted.Length < 2)
            {
                this.splitResult = false;
            }
            else
            {
                // ２番目以降は文字列はそれぞれ日付として使えるようにする
                // 今日の場合は今日の日付を入れる。それ以外はとりあえず投入して、あとでValidateかける

                String datetxt = splitted[1];

                if (datetxt.ToLower() == "today")
                {
                    // today is matched case-insensitively and goes through the yyyyMMdd form of
                    // the system date.
                    this.TodayDateComp = new DateComponent(DateTime.Today.ToString("yyyyMMdd"));
                    this.splitResult = true;
                    return;
                }
                else
                {
                    try
                    {
                        // MMdd or yyyyMMdd is accepted. Any parse or range error leaves
                        // splitResult false and TodayDateComp unchanged.
                        this.TodayDateComp = new DateComponent(datetxt);
                        this.splitResult = true;
                    }
                    catch (Exception ex)
                    {
                        // 制御例外を飲み込んで、
                        this.splitResult = false;
                        // The error is only logged at debug level and is not shown to the user.
                        KybernetesLogger.Log.debug(ex.Message);
                    }
                }
            }
        }

        // Today日付のためのアクセッサ

        /// <summary>
        /// 引数から取得した日付を保持する
        /// </summary>
        public DateComponent TodayDateComp
        {
            get { return cp; }
            private set { this.cp = value; }
        }


        /// <summary>
        /// スプリット処理が正常に行われたかどうかを示します
        /// </summary>
        /// <returns></returns>
        public bool getSplitResult()
        {
            return this.splitResult;
        }
    }
}
