/*
 * Groups constituencies under a larger area with its own id, name and slug. The constructor
 * creates an empty list, so Constituencies is non-null from the start and only becomes null if a
 * caller assigns null.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVVEVAN.FV2016.Web.Models.Constituency
{
    public class GreaterConstituency
    {
        private int _id;
        private string _name;
        private string _slug;

        private List<Constituency> _constituencies;

        public int Id { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Slug { get { return _slug; } set { _slug = value; } }
        public List<Constituency> Constituencies { get { return _constituencies; } set { _constituencies = value; } }

        public GreaterConstituency()
        {
            // Assigns through the property setter, so an empty list is in place before any caller
            // adds to it.
            Constituencies = new List<Constituency>();
        }
    }
}
