/*
 * Parses options for the duplicate command. poption is true only when the third split word is
 * exactly -p, case-sensitive, so -P, or -p in any other position, leaves it false.
 */
using com.rennebex.kybernetes.command.template;
using com.rennebex.kybernetes.data.accessor;

namespace com.rennebex.kybernetes.command.Control
{
    class DuplicateCommandArg : StandardCommandArg
    {

        internal bool poption { get; private set; }

        protected override void split(){

            this.poption = false;

            if (splitData.Length > 2 && splitData[2] == "-p")
            {
                poption = true;
            }


        }
    }
}
