/*
 * One indexed name: PoliticianLinkProcessor matches Word against paragraph text, and uses Id and
 * Type to build the link.
 */
using System;
using System.Web;

namespace EVVEVAN.FV2016.Web.Models
{
    public class SearchItem
    {
        private string word;
        public string Word
        {
            get
            {
                return word;
            }
            set
            {
                word = value;
            }
        }
        public string Id { get; set; }
        public SearchType Type { get; set; }

    }
}
