/*
 * Parses the range of task ids for a delete command. A single second word is one id, used as both
 * ends of the range. With more words, tokens "f:n" and "t:n" (in any case) set the start and the
 * end, and other words are passed over. getSplitResult returns isValid, which stays false until an
 * id is read and turns false as soon as an f or t value is not an integer.
 */
using System;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.CRUD
{
    class DeleteCommandArg : CommandArg
    {
        public int targetIDFrom { get; private set; }
        public int targetIDTo { get; private set; }

        private bool isValid = false;

        public void split(string arguments)
        {
            //IDで指定
            //    (コマンド名) ID
            //    (コマンド名) F:[開始ID] T:[終了ID]

            string[] splitData = arguments.Split(' ');

            // With no word after the command name there is nothing to delete, so the split fails.
            if (splitData.Length < 2)//引数部が存在しない場合
            {
                this.isValid = false;
                return;
            }
            //引数部が存在する場合
            if (splitData.Length < 3)
            {//第二引数の長さが２未満(て事は第二引数（）のみ存在)
                // "del 5" sets both targetIDFrom and targetIDTo to 5, while "del x" fails.
                int id;
                if (int.TryParse(splitData[1], out id))
                {//値変換が成功
                    this.targetIDFrom = id;
                    this.targetIDTo = id;
                    this.isValid = true;
                    return;
                }
                this.isValid = false;
                return;
            }

            // "del f:3 t:7" gives the range 3 to 7, and a repeated token keeps its last value.
            // "del f:3 x" sets only the start, so targetIDTo keeps its default 0. When neither
            // token appears, isValid stays false.
            for (int i = 1; i < splitData.Length; i++)
            {
                string[] partsForOne = splitData[i].Split(':');
                if (String.Equals(partsForOne[0].ToLower(), "f"))
                {//First指定系文字列が見つかる
                    int first;
                    // A token "f" with no colon has no value part and fails the split.
                    if (partsForOne.Length > 1 && int.TryParse(partsForOne[1], out first))
                    {//First値変換成功
                        this.targetIDFrom = first;
                        this.isValid = true;
                        continue;
                    }
                    //Firstの値変換失敗
                    this.isValid = false;
                    return;

                }
                if (String.Equals(partsForOne[0].ToLower(), "t"))
                {//Second指定系文字列が見つかる
                    int second;
                    if (partsForOne.Length > 1 && int.TryParse(partsForOne[1], out second))
                    {//Second値変換成功
                        this.targetIDTo = second;
                        this.isValid = true;
                        continue;
                    }
                    //Secondの値変換失敗
                    this.isValid = false;
                    return;
                }

            }
        }

        public bool getSplitResult()
        {
            return this.isValid;
        }
    }
}
