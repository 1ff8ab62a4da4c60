/*
 * Turns the echo command line into a requested flag value and a DoIt switch that says whether to
 * apply it. getSplitResult always returns true, so unknown words are not rejected; they just leave
 * DoIt false.
 */
using System;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// echo commandの引数指定用クラス
    /// </summary>
    class EchoCommandArg : CommandArg
    {
        /// <summary>
        /// echo オプションのon/offを取得するための取得値
        /// </summary>
        public Boolean Echo_setting { get; private set; }

        /// <summary>
        /// 実行オプションが指定されているかどうか
        /// </summary>
        public Boolean DoIt { get; private set; }

        /// <summary>
        /// 本メソッドはオーバーライドクラスで実装するので、
        /// 呼び出し側に戻り値は無い
        /// </summary>
        /// <param name="arguments"></param>
        public void split(String arguments)
        {
            String[] arg = arguments.Split(' ');

            // A bare echo has no second token, so nothing is changed and Echo_setting keeps its
            // default of false.
            if(arg.Length < 2)
            {
                this.DoIt= false;
                return;
            }
            // Matching ignores case: on and true map to true, and off and false map to false. For
            // example, echo OFF sets Echo_setting to false and DoIt to true.
            switch (arg[1].ToLower())
            {
                case "on":
                case "true":
                    this.Echo_setting = true;
                    this.DoIt = true;
                    break;

                case "off":
                case "false":
                    this.Echo_setting = false;
                    this.DoIt = true;
                    break;

                default:
                    this.DoIt = false;
                    break;
            }
        }

        public bool getSplitResult()
        {
            return true;
        }
    }
}
