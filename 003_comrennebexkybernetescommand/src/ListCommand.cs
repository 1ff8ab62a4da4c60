/*
 * Lists tasks on the form's panels. ListCommandArg.split picks one of four modes from the second
 * word: all, remain, going or a date; with no second word the list is today's. ListCommand.execute
 * fetches the matching list, asks before showing more than 500 tasks, and adds one panel per task
 * with index headers between time areas. The three CRUD subclasses fix one mode by overriding its
 * getter, whatever split reads.
 */
using System;
using System.Collections.Generic;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.command
{
    public class ListCommandArg : CommandArg
    {
        /// <summary>
        /// Stays null unless the second word is not a mode keyword. A null date means today's list.
        /// </summary>
        DateComponent searchDateInner = null;
        virtual public Boolean SearchAll { get; private set; }
        virtual public Boolean SearchRemain { get; private set; }
        virtual public Boolean SearchGoing { get; private set; }
        public DateComponent SearchDate { get { return this.searchDateInner; } }

        public void split(String arguments)
        {
            String[] agrlist = arguments.Split(' ');
            // Only the first two words count; later words are ignored.
            if (agrlist.Length == 1)
            {
                searchDateInner = null;
                return;
            }
            if (agrlist.Length >= 2)
            {
                if (agrlist[1].ToLower() == "all")
                {
                    this.SearchAll = true;
                    this.SearchRemain = false;
                    this.SearchGoing = false;
                    return;
                }
                if (agrlist[1].ToLower() == "remain")
                {
                    this.SearchAll = false;
                    this.SearchRemain = true;
                    this.SearchGoing = false;
                    return;
                }
                if (agrlist[1].ToLower() == "going")
                {
                    this.SearchAll = false;
                    this.SearchRemain = false;
                    this.SearchGoing = true;
                    return;
                }
                this.SearchAll = false;
                this.SearchRemain = false;
                this.SearchGoing = false;

                // Any other second word is taken as a date and passed to DateComponent unchanged.
                this.searchDateInner = new DateComponent(agrlist[1]);
            }
        }

        /// <summary>
        /// Always true, since split has no failure state.
        /// </summary>
        public Boolean getSplitResult()
        {
            return true;
        }
    }
    
    public class ListCommand : AbCommand
    {
        private String message = null;
        override protected Boolean execute()
        {
            ListCommandArg args = (ListCommandArg)argument;
            DateComponent targetDate = args.SearchDate;
            DateComponent today = SettingDataAccessor.getObject.getToday();
            TaskDataAccessor dao = TaskDataAccessor.getObject;
            List<TaskData> resultList;
            // The flags are checked in this order. When split sets one flag and a subclass forces
            // another, the earlier check wins: a ListRemainCommandArg given "all" lists all tasks.
            if (args.SearchAll)
            {
                resultList = dao.getAllTaskList();
            } else if (args.SearchRemain)
            {
                resultList = dao.getRemainTaskList();
            } else if (args.SearchGoing)
            {
                resultList = dao.getGoingTaskList();
            } else if (targetDate != null)
            {
                resultList = dao.getDailyTaskList(targetDate);
            } else
            {
                resultList = dao.getToDayTaskList();
            }
            // Declining returns true, so the stop text is shown as an ordinary result rather than
            // an error.
            if (resultList.Count > 500 &&
                !com.rennebex.kybernetes.view.YesNoDialog.show("件数が500件を超えています。表示に時間がかかりますがよろしいでしょうか？")
                )
            {
                message = "表示を中止しました。なお大量タスク表示の際はexpの使用をおすすめします。";
                return true;
            }

            form.clearPanel();
            String currentArea = "";
            foreach (TaskData one in resultList)
            {
                one.Today = today;
                if (!one.isComplete)
                {
                    // A header is added when an incomplete task's time area differs from the last
                    // incomplete task's. Completed tasks neither get a header nor reset the
                    // tracked area.
                    if(currentArea != one.TimeArea)
                    {
                        String indexString = "- " + one.TimeArea + " - on " + one.DoDate.getDateString("yyyy/MM/dd");
                        form.addIndexPanel(indexString);
                    }
                    currentArea = one.TimeArea;
                }
                form.addPanel(one);
            }
            // Empty on success, so only the panels are shown.
            message = "";
            return true;
        }

        override protected String turnMessage()
        {
            return message;
        }

        override protected String turnErrorMessage()
        {
            return base.DefaultErrorMessage;
        }

        override protected String turnSplitErrorMessage()
        {
            return base.DefaultSplitErrorMessage;
        }
    }
}

namespace com.rennebex.kybernetes.command.CRUD
{
    /// <summary>
    /// Split still runs, but SearchAll always reads true and is checked first, so every task is
    /// listed.
    /// </summary>
    class ListAllCommandArg : ListCommandArg
    {
        public override Boolean SearchAll
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// SearchRemain always reads true, but an "all" word still wins because SearchAll is checked
    /// first.
    /// </summary>
    class ListRemainCommandArg : ListCommandArg
    {
        public override Boolean SearchRemain
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// SearchGoing always reads true, but an "all" or "remain" word still wins because of the check
    /// order.
    /// </summary>
    class ListGoingCommandArg : ListCommandArg
    {
        public override Boolean SearchGoing
        {
            get
            {
                return true;
            }
        }
    }
}
