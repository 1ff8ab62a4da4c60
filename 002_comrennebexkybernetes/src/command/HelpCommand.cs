/*
 * Writes help text into the form using CommandDataAccessor. HelpCommandArg picks the mode: with no
 * argument or with "all" it lists every command with its summary, and with a command name it
 * prints that command's summary, alias text and detail. For an unknown name execute returns false,
 * and the error text says the command is unknown. All output goes through form.addMultiText as a
 * list of lines, so the success message itself is empty.
 */
using System;
using System.Collections.Generic;

using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// help コマンド
    /// </summary>
    class HelpCommand : AbCommand
    {
        protected override bool execute()
        {
            HelpCommandArg arg = (HelpCommandArg)argument;
            var cda = CommandDataAccessor.getObject;

            switch (arg.SubCommandType)
            {
                // None and ALL share one branch, so a bare help and help all print the same list.
                case HelpCommandType.ALL:
                case HelpCommandType.None:
                    var hlist = cda.getAllHelp();

                    var list = new List<String>();
                    // Blank entries act as spacer lines around the heading.
                    list.Add(String.Empty);
                    list.Add(@" HELP ");
                    list.Add(String.Empty);
                    list.Add(@" コマンドの一覧及び処理概要を表示します。");
                    list.Add(String.Empty);

                    foreach (HelpData hd in hlist)
                    {
                        list.Add(@"  " + hd.cmdStr + @"    " + hd.cmdSummary);
                    }

                    form.addMultiText(list);
                    break;

                case HelpCommandType.One:
                    var output = new List<String>();

                    HelpData hdata = cda.getHelpData(arg.HelpCommandStr);

                    // A null lookup means there is no help entry for the lowercased name, and
                    // returning false here skips all output.
                    if (hdata != null)
                    {
                        String alies = cda.getAlies(arg.HelpCommandStr);

                        output.Add(String.Empty);
                        output.Add(@" HELP " + arg.HelpCommandStr);
                        output.Add(String.Empty);
                        output.Add(hdata.cmdSummary);
                        output.Add(String.Empty);
                        output.Add(@"alies:");
                        output.Add(alies);
                        output.Add(String.Empty);
                        output.Add(hdata.cmdDetail);
                        form.addMultiText(output);
                    }
                    else
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        protected override String turnMessage()
        {
            return String.Empty;
        }

        protected override String turnErrorMessage()
        {
            return @"不明なコマンドです。";
        }

        protected override String turnSplitErrorMessage()
        {
            return DefaultSplitErrorMessage;
        }
    }
}
