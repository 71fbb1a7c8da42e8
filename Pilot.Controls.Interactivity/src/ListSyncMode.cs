namespace belvaro
{
    /// <summary>
    /// A list synchronization mode.
    /// </summary>
    public enum ListSyncMode
    {
        /// <summary>
        /// Members have no explicit values, so Union is 0 and the default.
        /// </summary>
        Union,
        Distinct,
        First,
        Second
    }
}
