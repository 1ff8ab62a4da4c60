/*
 * Failure kinds commands record; DataNotFound marks a missing task number.
 */
namespace com.rennebex.kybernetes.command
{
    public enum ErrorType
    {
        Unexpected,
        DataNotFound
    }
}
