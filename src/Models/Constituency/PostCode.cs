/*
 * Ties a numeric postal code and its name to one constituency. The reference is null until set.
 */
namespace EVVEVAN.FV2016.Web.Models.Constituency
{
    public class PostCode
    {
        private int _number;
        private string _name;
        private Constituency _constituency;

        public int Number { get { return _number; } set { _number = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public Constituency Constituency { get { return _constituency; } set { _constituency = value; } }
    }
}
