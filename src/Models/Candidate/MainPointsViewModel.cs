/*
 * Holds a candidate's main points, each a title and text, plus a name and video. Points starts as
 * an empty list, so callers can add to it or loop over it without a null check.
 */
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class MainPointsViewModel
    {
        // Properties
        #region Properties
        public string Name { get; set; }
        public string Video { get; set; }
        /// <summary>
        /// Self-typed and null until assigned.
        /// </summary>
        public MainPointsViewModel MainPoints { get; set; }
        public List<Point> Points = new List<Point>();
        #endregion

        // Constructor
        #region Constructor
        public MainPointsViewModel()
        {
        }
        #endregion
    }

    /// <summary>
    /// One main point: a title and its text, both null until set.
    /// </summary>
    public class Point
    {
        // Properties
        #region Properties
        public string Title { get; set; }
        public string ContentText { get; set; }
        #endregion

        // Constructor
        #region Constructor
        public Point()
        {
        }
        #endregion
    }
}
