namespace FuzzyDupes
{
    /// <summary>
    /// Each value is set explicitly, so reordering the members does not change their numbers.
    /// </summary>
    public enum ProgramStates
    {
        /// <summary>
        /// Functions not avalible, UI complete disabled.
        /// </summary>
        Uninitialized = 0,
        /// <summary>
        /// Normal operation.
        /// </summary>
        DatabaseOpen = 1,
        /// <summary>
        /// Showing Dupes and delete them if the states changes.
        /// </summary>
        DupeSearchDupes = 2,
        /// <summary>
        /// Showing all records (Deleted and undeletet).
        /// </summary>
        DupeSearchAll = 3,
        DeleteList = 4,
        CleanList = 5,
        MatchAll = 6,
        MatchPositive = 7,
        MatchNegative = 8,
        MergeAll = 9,
        MergeClean = 10,
        MergeDupes = 11,
        MergeImport = 12,
        AfterDeleteMemory = 13,
        AfterDeletePhysical = 14,
        MatchNegativeAfterMerge = 15,
        MatchPositiveAfterMerge = 16
    }
}
