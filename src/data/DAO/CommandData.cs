/*
 * Holds one command's text together with the names of its command class and argument class, as
 * plain strings with no validation or lookup.
 */
namespace com.rennebex.kybernetes.data.DAO
{
    public class CommandData
    {

        private string cmdStr;
        public string CmdStr
        {
            get { return cmdStr; }
            set { cmdStr = value; }
        }

        private string targetClass;
        public string TargetClass
        {
            get { return targetClass; }
            set { targetClass = value; }
        }

        private string argClass;
        public string ArgClass
        {
            get { return argClass; }
            set { argClass = value; }
        }
        public CommandData() { }
    }
}
