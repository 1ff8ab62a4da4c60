using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.data.accessor;
namespace com.rennebex.kybernetes.command.system
{
    class AddTemplateCommandArg : StandardCommandArg
    {
        /// <summary>
        /// Nothing to split here; every value comes from the parent class's members and methods.
        /// </summary>
        protected override void split()
        {
            //親クラスのメンバ変数及びメソッドを使うだけでOK
        }
    }
}
