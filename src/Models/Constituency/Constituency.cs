/*
 * Holds a constituency's id, name and slug. Empty is a shared instance with default values, and
 * IsEmpty checks an instance against it.
 */
namespace EVVEVAN.FV2016.Web.Models.Constituency
{
    public class Constituency
    {
        private int _id;
        private string _name;
        private string _slug;

        public int Id { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Slug { get { return _slug; } set { _slug = value; } }

        /// <summary>
        /// Every field is at its default, so Name and Slug are null and Id is 0.
        /// </summary>
        public static readonly Constituency Empty = new Constituency();

        public bool IsEmpty()
        {
            // Only Name and Slug are compared and Id is ignored, so an instance with Id 7 and null
            // Name and Slug counts as empty, while an empty-string Name does not.
            Constituency empty = Empty;
            if (Name == empty.Name &&
                string.Equals(Slug, empty.Slug))
            { return true; }
            else return false;
        }
    }
}
