/*
 * Argument for listing every task: SearchAll is fixed to true, so ListCommand always takes its
 * all-tasks branch.
 */
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;

namespace com.rennebex.kybernetes.command.CRUD
{
    class ListAllCommandArg : ListCommandArg
    {
        public override bool SearchAll
        {
            get { return true; }
        }
    }
}
