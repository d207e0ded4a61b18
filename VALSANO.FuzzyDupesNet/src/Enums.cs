using System;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// DupesOnly and DeleteList return the rows of groups of two or more, AllRecords and
    /// DuplicatesMarked every row. Both name pairs are in use, so each pair is one value.
    /// </summary>
    public enum DupeReturnResults
    {
        DupesOnly = 0,
        DeleteList = 0,
        AllRecords = 1,
        DuplicatesMarked = 1
    }

    public enum MatchReturnResults
    {
        ReturnNegativeMatch,
        ReturnPositiveMatch,
        ReturnLog
    }

    public enum MergeReturnResults
    {
        MergeNew,
        MergeDupes,
        MergeDupesClean,
        MergeImportOnly
    }

    public enum ExactMatchReturnResults
    {
        ReturnNegativeMatch,
        ReturnPositiveMatch
    }

    public enum DeleteReturnResults
    {
        ReturnDeleteList,
        ReturnResultsInMemory
    }

    /// <summary>
    /// Which record of a group is kept, in ascending order of the sort column: DeleteFirstRecord
    /// keeps the first and deletes the others, KeepLastRecord keeps the last.
    /// </summary>
    public enum DeleteOrders
    {
        DeleteFirstRecord,
        KeepLastRecord
    }

    public enum SortOrders
    {
        Ascending,
        Descending
    }
}
