/*
 * Declares an enum of numeric codes whose only member, errSqlConnection, is 4.
 */
namespace RenveLio
{
    enum ExitCodes
    {
        errSqlConnection = 4
    }
}
