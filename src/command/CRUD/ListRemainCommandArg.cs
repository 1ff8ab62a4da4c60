/*
 * Narrows a list command to remaining tasks by overriding SearchRemain to true; everything else
 * comes from ListCommandArg.
 */
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.connection;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.command.CRUD
{
    class ListRemainCommandArg : ListCommandArg
    {
        public override bool SearchRemain
        {
            get { return true;}
        }
    }
}
