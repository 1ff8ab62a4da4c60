/*
 * Writes help text directly to the form with addMultiText. The ALL and None subcommand types list
 * every command with its summary, and One shows a single command's summary, alias and detail.
 * Because the text is written during execute, turnMessage returns an empty string. An unknown
 * command in One mode returns false, which turnErrorMessage reports as an unknown command.
 */
using System.Collections.Generic;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command
{
    class HelpCommand : AbCommand
    {
        protected override bool execute()
        {
            HelpCommandArg param = (HelpCommandArg)this.argument;

            CommandDataAccessor comAccessor = CommandDataAccessor.getObject;
            List<HelpData> helpData;
            List<string> helpview;
            switch (param.SubCommandType)
            {
                // None shares the full listing with ALL.
                case HelpCommandType.ALL:
                case HelpCommandType.None:
                    helpData = comAccessor.getAllHelp();
                    helpview = new List<string>();
                    helpview.Add(string.Empty);
                    helpview.Add(" HELP ");
                    helpview.Add(string.Empty);
                    helpview.Add(" コマンドの一覧及び処理概要を表示します。");
                    helpview.Add(string.Empty);
                    foreach (HelpData anHelp in helpData)
                    {
                        // Each entry is indented by two spaces, with four spaces between the
                        // command string and its summary.
                        helpview.Add("  " + anHelp.cmdStr + "    " + anHelp.cmdSummary);
                    }
                    form.addMultiText(helpview);
                    break;

                case HelpCommandType.One:
                    List<string> headp = new List<string>();
                    // A null result means the name matched no help entry, which leads to the
                    // unknown-command error.
                    HelpData dataHit = comAccessor.getHelpData(param.HelpCommandStr);
                    if (dataHit != null)
                    {
                        // Looked up with the same string as the help entry; the result is printed
                        // under the "alies:" line.
                        string alies = comAccessor.getAlies(param.HelpCommandStr);
                        headp.Add(string.Empty);
                        headp.Add(" HELP " + param.HelpCommandStr);
                        headp.Add(string.Empty);
                        headp.Add(dataHit.cmdSummary);
                        headp.Add(string.Empty);
                        headp.Add("alies:");
                        headp.Add(alies);
                        headp.Add(string.Empty);
                        headp.Add(dataHit.cmdDetail);

                        form.addMultiText(headp);
                    }
                    else
                    {
                        return false;
                    }
                    break;
            }
            
            // A subcommand type with no case above shows nothing and still returns true.
            return true;
        }
        //-----------------------------------------------------------------
        protected override string turnMessage()
        {
            return string.Empty;
        }

        //-----------------------------------------------------------------
        protected override string turnErrorMessage()
        {
            return "不明なコマンドです。";
        }

        //-----------------------------------------------------------------
        protected override string turnSplitErrorMessage()
        {
            return this.DefaultSplitErrorMessage;
        }
    }
}
