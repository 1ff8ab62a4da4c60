/*
 * Reports or changes the form's echo flag. When EchoCommandArg parsed an on or off value, the flag
 * is set before the reply is built, and execute always returns true.
 */
using System;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.command.SYSTEM
{
    /// <summary>
    /// echo command implementation class
    /// </summary>
    class EchoCommand : AbCommand
    {
        /// <summary>
        /// 表示用文字列
        /// </summary>
        private String Message;

        /// <summary>
        /// 本メソッドのオーバーライド実装を行う。
        /// </summary>
        /// <returns></returns>
        protected override bool execute()
        {
            EchoCommandArg echoarg = (EchoCommandArg)base.argument;

            if (echoarg.DoIt)
            {
                base.form.Echo = echoarg.Echo_setting;
            }
            // The message is built from the form rather than the argument, so a bare echo or an
            // unrecognised value still reports the current setting.
            Message = "echo は " + ((base.form.Echo) ? "on" : "off") + "です。";
            return true;
        }

        protected override String turnMessage()
        {
            return Message;
        }

        protected override String turnErrorMessage()
        {
            return DefaultErrorMessage;
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
