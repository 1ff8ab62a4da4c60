/*
 * Receives command strings raised by a form's onCmdDispatch event and runs them. The first token
 * selects a command definition whose argument and command class names are resolved as types, first
 * through Type.GetType and then inside the listed plugin DLLs, and both are instantiated by
 * reflection. The argument object parses the full command text, the command runs against the form,
 * and its message is handed back as the event result. A single instance is kept in a static field
 * and subscribes to the first form it is given.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.command;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.control
{
    /// <summary>
    /// フォームのイベントダイレクターです。
    /// </summary>
    public class CmdDispatcher
    {
        /// <summary>
        /// インスタンス
        /// </summary>
        private static CmdDispatcher singleton;

        /// <summary>
        /// フォーム管理クラス
        /// </summary>
        BaseForm baseForm;

        /// <summary>
        /// インスタンス化不可
        /// </summary>
        private CmdDispatcher()
        {
        }

        /// <summary>
        /// ディスパッチャーを取得する。
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static CmdDispatcher getDispatcher(BaseForm form)
        {
            // Only the first call's form is used; later calls return the existing dispatcher and
            // ignore their argument.
            if (singleton == null)
            {
                singleton = new CmdDispatcher(form);
            }
            return singleton;
        }

        /// <summary>
        /// 唯一のコンストラクタ
        /// </summary>
        private CmdDispatcher(BaseForm form)
        {
            // Subscribing here makes every command raised by this form go through dispatch.
            form.onCmdDispatch += new BaseForm.CmdDispatchEventHandler(form_onCmdDispatch);
            baseForm = form;
        }
        public BaseForm getForm()
        {
            return this.baseForm;
        }
        /// <summary>
        /// コマンドを投げます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void form_onCmdDispatch(object sender, CmdDispatchEventArg e)
        {
            // The result travels back in the event argument, so the form reads it after raising
            // the event.
            e.Result = dispatch(e.Command);
        }

        /// <summary>
        /// コマンドを処理します。
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string dispatch(string command)
        {
            // Null or empty input returns an empty message without any lookup.
            if (string.IsNullOrEmpty(command))
            {
                return string.Empty;
            }

            string msg = string.Empty;
            // Only the first token picks the command; the argument parser later receives the whole
            // original string, not the remaining tokens.
            string[] split = command.Split(' ');

            CommandData data = CommandDataAccessor.getObject.getCommandData(split[0]);

            if (data != null)
            {
                try
                {
                    List<SimpleDataBean> dllList = CommandDataAccessor.getObject.getDllList();
                    Assembly asm;

                    Type argType = null, cmdType = null;
                    // Without an assembly-qualified name, Type.GetType searches only the calling
                    // assembly and the core library, so plugin classes come back null here.
                    argType = Type.GetType(data.ArgClass);
                    cmdType = Type.GetType(data.TargetClass);

                    // 設定クラスに指定はあるが、見つからない場合、プラグインの中を探す。
                    if ( argType == null || cmdType == null )
                    {
                        // DLLs are loaded in list order until both types are found, and each type
                        // keeps the first match it gets.
                        foreach (SimpleDataBean dll in dllList)
                        {
                            asm = Assembly.LoadFrom(dll.Val);
                            
                            if (argType == null)
                            {
                                argType = asm.GetType(data.ArgClass);
                            }
                            if (cmdType == null)
                            {
                                cmdType = asm.GetType(data.TargetClass);
                            }

                            // 見つかったら抜け出す。
                            if (argType != null && cmdType != null)
                            {
                                break;
                            }
                        }
                    }

                    if (argType == null || cmdType == null)
                    {
                        // A known command whose classes cannot be resolved gets this message,
                        // distinct from the unknown-command message below.
                        return "コマンドが見つかりません。";
                    }

                    // Both classes need a public parameterless constructor and must derive from
                    // CommandArg and AbCommand, otherwise an exception is caught below as a
                    // generic error.
                    CommandArg cmdArg = (CommandArg)Activator.CreateInstance(argType);
                    AbCommand cmd = (AbCommand)Activator.CreateInstance(cmdType);

                    // Parsing must come before run so the command receives filled-in arguments.
                    cmdArg.split(command);
                    cmd.run(cmdArg, this.baseForm);
                    msg = cmd.getMessage();
                }
                catch (Exception e)
                {
                    msg = "エラーが発生しました。";
                    // The wrapper exception is built from the caught one but not thrown, so the
                    // caller only ever sees the error message.
                    new KybernetesApplicationException(e);
                }
            }
            else
            {
                // Reached when the first token has no command definition.
                msg = "不明なコマンドです。";
            }



            return msg;
        }
    }
}
