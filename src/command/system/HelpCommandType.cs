/*
 * Help request kinds; ALL is 0, so One is 1 and None is 2.
 */
using System.Windows.Forms;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.system
{
    enum HelpCommandType
    {
        ALL = 0,
        One,
        None
    }
}
