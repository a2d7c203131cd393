namespace DevAge.Patterns
{
	/// <summary>
	/// Define the wait mode of an ActivityRunner
	/// </summary>
    public enum SubActivityWaitMode
    {
        /// <summary>
        /// Do not wait the sub activities, continue immediatly with the next activity
        /// </summary>
        DoNotWait,
        /// <summary>
        /// Wait the termination of every sub activity
        /// </summary>
        WaitOnEach,
        /// <summary>
        /// Wait the termination of the last sub activity
        /// </summary>
        WaitAtTheEnd
    }
}
