using System;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Arguments for the find argument event.
    /// </summary>
    public class FindArgs : EventArgs
    {
        #region find data
        /// <summary>
        /// Search text.
        /// </summary>
        public string find = "";

        /// <summary>
        /// Find down or up.
        /// </summary>
        public bool downMoveDirection = true;

        /// <summary>
        /// Case sensitive search.
        /// </summary>
        public bool matchCase = false;

        /// <summary>
        /// Continue search last search.
        /// </summary>
        public bool findNext = false;
        #endregion

        #region found data

        /// <summary>
        /// True if text was found.
        /// </summary>
        public bool found = false;

        /// <summary>
        /// True if last search step was at the end of the file.
        /// </summary>
        public bool EOF = false;

        #endregion
    }
}
