/*
 * Holds a candidate's questions and answers for one election type. The list starts empty, and
 * NumberOfQuestions is set on its own, so it does not follow the list's count.
 */
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class QuestionsAndAnswersViewModel
    {
        // Properties
        #region Properties
        public string Name { get; set; }
        public ElectionType ElectionType { get; set; }
        public int NumberOfQuestions { get; set; }
        /// <summary>
        /// Starts empty rather than null, so views can loop over it at once.
        /// </summary>
        public List<QuestionAndAnswer> QuestionsAndAnswers = new List<QuestionAndAnswer>();
        #endregion

        // Constructor
        #region Constructor
        public QuestionsAndAnswersViewModel()
        {
        }
        #endregion
    }

    public class QuestionAndAnswer
    {
        // Properties
        #region Properties
        public int QuestionId { get; set; }
        public string QuestionTitle { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public int AnswerValue { get; set; }
        #endregion

        // Methods
        public bool IsAnswered()
        {
            // Only a value of 0 counts as unanswered; any other value counts as answered, negative
            // values included, so AnswerValue -1 returns true.
            return AnswerValue == 0 ? false : true;
        }
    }
}
