/*
 * Plain record of one candidate's answer to one question, with its value and text.
 */
namespace EVVEVAN.FV2016.Web.Models.Match
{
    public class Answer
    {
        // Members
        public int ID;
        public int QuestionID;
        public int CandidateID;
        public int AnswerValue;
        public string Text;
    }
}
