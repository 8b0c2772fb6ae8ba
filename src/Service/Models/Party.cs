/*
 * A party with its list letter, colour and Mn short name; candidates point to it by Id.
 */
namespace EVVEVAN.FV2016.Service.Models
{
    public class Party
    {
        public int Id { get; set; }
        public string Letter { get; set; }
        public string Name { get; set; }
        public string CSSColor { get; set; }
        public PartyMn Mn { get; set; }
    }

    public class PartyMn
    {
        public string ShortName { get; set; }
    }
}
