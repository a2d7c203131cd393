using System;

namespace SourceGrid.Utils
{
    /// <summary>
    /// Implements <see cref="SourceGrid.Utils.IPerformanceCounter"/>
    /// </summary>
    public class PerformanceCounter : IPerformanceCounter
    {
        /// <summary>
        /// The start time is set only in the constructor, so both getters measure from
        /// construction.
        /// </summary>
        System.DateTime m_start = System.DateTime.MinValue;

        /// <summary>
        /// Creates new performance counter
        /// </summary>
        public PerformanceCounter()
        {
            m_start = System.DateTime.Now;
        }

        /// <summary>
        /// Returns seconds from last start
        /// </summary>
        public double GetSeconds()
        {
            // Uses wall-clock DateTime.Now, so results follow system clock changes and its tick
            // resolution.
            return (System.DateTime.Now - m_start).TotalSeconds;
        }

        /// <summary>
        /// Returns miliseconds from last start
        /// </summary>
        public double GetMilisec()
        {
            return (System.DateTime.Now - m_start).TotalMilliseconds;
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose, overrides IDisposable.Dispose()
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
