/*
 * Narrows a list command to tasks in progress by overriding SearchGoing to true; everything else
 * comes from ListCommandArg.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.CRUD
{
    class ListGoingCommandArg : ListCommandArg
    {
        public override bool SearchGoing
        {
            get { return true; }
        }
    }
}
