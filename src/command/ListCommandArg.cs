/*
 * Parses the list command's argument into one of three keyword flags or a date. Only the second
 * element of the space-split input is examined, and keywords are matched case-insensitively. With
 * no argument, SearchDate stays null and all flags keep their default false, which sends
 * ListCommand to its date query.
 */
using System;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command
{
    public class ListCommandArg : CommandArg
    {
        private DateComponent searchDateInner;
        public DateComponent SearchDate
        {
            get { return this.searchDateInner; }
        }


        /// <summary>
        /// Virtual so that ListAllCommandArg can force it to true.
        /// </summary>
        public virtual bool SearchAll { get; private set; }

        public virtual bool SearchRemain { get; private set; }

        public virtual bool SearchGoing { get; private set; }

        public void split(string arguments)
        {
            // Split(' ') yields empty elements for repeated spaces, so "list  all" has an empty
            // second element and is tried as a date.
            string[] split = arguments.Split(' ');
            if (split.Length == 1)
            {
                this.searchDateInner = null;
            }
            else if(split.Length >= 2)
            {
                // Each keyword branch sets all three flags, so exactly one of them is true.
                if (split[1].ToLower() == "all")
                {
                    this.SearchAll = true;
                    this.SearchRemain = false;
                    this.SearchGoing = false;
                }
                else if (split[1].ToLower() == "remain")
                {
                    this.SearchAll = false;
                    this.SearchRemain = true;
                    this.SearchGoing = false;
                }
                else if (split[1].ToLower() == "going")
                {
                    this.SearchAll = false;
                    this.SearchRemain = false;
                    this.SearchGoing = true;
                }
                else
                {
                    this.SearchAll = false;
                    this.SearchRemain = false;
                    this.SearchGoing = false;
                    // Any other word is treated as a date, so a mistyped keyword that is no date
                    // fails the split.
                    try
                    {
                        this.searchDateInner = new DateComponent(split[1]);
                    }
                    catch (Exception)
                    {
                        this.isValid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Starts true and is only ever set to false by split.
        /// </summary>
        private bool isValid = true;

        public bool getSplitResult()
        {
            // Valid unless the word given as a date is no date.
            return this.isValid;
        }
    }
}
