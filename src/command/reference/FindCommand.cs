using System;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.reference
{
    /// <summary>
    /// Searches tasks by word, shows every match on the panel and reports the number found. The
    /// panel is refreshed even when nothing matches.
    /// </summary>
    class FindCommand : AbCommand
    {
        private string message;
        protected override Boolean execute()
        {
            FindCommandArg findargument = (FindCommandArg)argument;
            var today = SettingDataAccessor.getObject.getToday();

            var result = TaskDataAccessor.getObject.findTask(findargument.searchWord);

            if (result.Count == 0)
            {
                message = "見つかりませんでした。";
            }
            else
            {
               message = result.Count +"件のタスクが見つかりました。";
            }

            form.showOnPanel(result);

            // Always reports success; an empty result is described in the message rather than
            // treated as an error.
            return true;
        }

        protected override String turnMessage()
        {
            return this.message;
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
