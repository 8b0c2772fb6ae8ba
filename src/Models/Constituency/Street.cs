/*
 * Ties a street name to one constituency, which stays null until set.
 */
namespace EVVEVAN.FV2016.Web.Models.Constituency
{
    public class Street
    {
        private string _name;
        private Constituency _constituency;

        public string Name { get { return _name; } set { _name = value; } }
        public Constituency Constituency { get { return _constituency; } set { _constituency = value; } }
    }
}
