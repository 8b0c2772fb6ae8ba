/*
 * Models the constituency tree read from constituencies.json: greater constituencies hold
 * constituencies, which hold their streets with post codes.
 */
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Service.Models
{
    public class GreaterConstituency
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Matched exactly and case-sensitively when candidates are looked up by constituency.
        /// </summary>
        public string Slug { get; set; }
        public List<Constituency> Constituencies { get; set; }
    }

    public class Constituency
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Slug { get; set; }
        public List<Street> Streets { get; set; }
    }

    /// <summary>
    /// A street of a post code; Constituency is the constituency that holds it.
    /// </summary>
    public class Street
    {
        public string Name { get; set; }
        public PostCode PostCode { get; set; }
        /// <summary>
        /// ConstituencyService.GetStreet sets this on the street it returns.
        /// </summary>
        public Constituency Constituency { get; set; }
    }

    public class PostCode
    {
        public int Number { get; set; }
        public string Name { get; set; }
    }
}
