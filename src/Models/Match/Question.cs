/*
 * Holds one question's id, title, text, extra info and the for and against texts. Each property
 * wraps a private field with no checks, so all start null, or 0 for Id. Match refers to a
 * MatchViewModel and stays null until set.
 */
namespace EVVEVAN.FV2016.Web.Models.Match
{
    public class Question
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        private string _info;
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }
        private string _for;
        public string For
        {
            get { return _for; }
            set { _for = value; }
        }
        private string _against;
        public string Against
        {
            get { return _against; }
            set { _against = value; }
        }

        /// <summary>
        /// A reference to a MatchViewModel, null until set.
        /// </summary>
        private MatchViewModel _match;
        public MatchViewModel Match
        {
            get { return _match; }
            set { _match = value; }
        }
    }
}
