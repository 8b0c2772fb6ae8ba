/*
 * Extends the list candidate with the profile, issue texts, vote figures and answers shown on the
 * candidate page; CompositeCandidateService reads these from candidates.json and fills in Party
 * and the page URL afterwards.
 */
using System;
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Service.Models
{
    /// <summary>
    /// A candidate with the profile and the answers of the candidate page.
    /// </summary>
    public class Candidate : BasicCandidate
    {
        public Candidate()
        {
            // A candidate built here starts with an empty answer list rather than null.
            Answers = new List<Answer>();
        }

        public string Fullname { get; set; }
        public DateTime Birthdate { get; set; }
        public string Occupation { get; set; }
        public string MaritalStatus { get; set; }
        public string Education { get; set; }
        public string Cv { get; set; }
        public string Url { get; set; }
        public string Blog { get; set; }
        public string Video { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string FirstIssueTitle { get; set; }
        public string FirstIssue { get; set; }
        public string SecondIssueTitle { get; set; }
        public string SecondIssue { get; set; }
        public string ThirdIssueTitle { get; set; }
        public string ThirdIssue { get; set; }
        public bool PersonalVotesAvailable { get; set; }
        /// <summary>
        /// Nullable, so a missing earlier vote count stays null rather than becoming zero.
        /// </summary>
        public int? PreviousVotes { get; set; }
        public bool IsElected { get; set; }

        /// <summary>
        /// Ids of the constituencies on whose ballot the candidate stands.
        /// </summary>
        public List<int> ConstituencyIds { get; set; }

        /// <summary>
        /// CompositeCandidateService looks this id up among the parties and sets Party from it; an
        /// id missing from parties.json makes that lookup throw KeyNotFoundException.
        /// </summary>
        public int PartyId { get; set; }

        public List<Answer> Answers { get; set; }
    }

    public class Answer
    {
        public int QuestionId { get; set; }
        public int AnswerIndex { get; set; }
        public string Text { get; set; }
    }
}
