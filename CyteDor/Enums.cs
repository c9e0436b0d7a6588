/*
 * Enumerations for a merge's output action, which records it draws from, and which table supplies
 * its fields; each has a zero member meaning none.
 */
namespace CyteDor
{
    public enum mxMergeAction
    {
        actNoneAtAll = 0,
        actPrint     = 1,
        actFax       = 2,
        actEmail     = 3,
    }

    public enum mxMergeSource
    {
        srcNoneAtAll = 0,
        srcCurrent   = 1,
        srcSelected  = 2,
        srcAll       = 3,
    }

    public enum mxTable
    {
        tblNoneAtAll = 0,
        tblClients   = 1,
        tblUsers     = 2,
        tblOpps      = 3,
        tblCases     = 4,
    }
}
