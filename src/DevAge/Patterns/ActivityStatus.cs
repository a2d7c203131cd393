using System;

namespace DevAge.Patterns
{
	/// <summary>
	/// Define the status for an activity
	/// </summary>
    public enum ActivityStatus
    {
        /// <summary>
        /// The job is pending
        /// </summary>
        Pending,
        /// <summary>
        /// The job is running, doing the work to do
        /// </summary>
        Running,
        /// <summary>
        /// The job is completed, without exceptions
        /// </summary>
        Completed,
        /// <summary>
        /// The job completed with one or more exceptions
        /// </summary>
        Exception
    }
}
