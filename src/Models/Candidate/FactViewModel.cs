/*
 * Holds a candidate's personal facts and links for a view. Facts has the same type, so an instance
 * can hold a nested one; it is null until set.
 */
using System;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class FactViewModel
    {
        // Properties
        public string Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string Occupation { get; set; }
        public string Homepage { get; set; }
        public string ContentText { get; set; }
        public string CivilStatus { get; set; }
        public string Education { get; set; }
        public string Blog { get; set; }
        public string Video { get; set; }
        /// <summary>
        /// Self-typed and null by default, so any code that walks Facts must stop at null.
        /// </summary>
        public FactViewModel Facts { get; set; }
    }
}
