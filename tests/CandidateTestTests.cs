/*
 * Exercises the candidate test through its JSON services and pages: the questions list, scoring an
 * answer string against a constituency's candidates, the pairwise agreement score, the share
 * redirect, and the test and result pages. Scoring rejects an answer string shorter than the five
 * questions, while the agreement service accepts strings of unequal length. Each test builds a
 * URL, fetches it with Site.Get, and checks parsed JSON, a status code, a redirect Location or
 * page text.
 */
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// The candidate test.
    /// </summary>
    public class CandidateTestTests
    {
        /// <summary>
        /// Prefix of the scoring URL. Callers append a constituency slug, then &amp;answerString=,
        /// plus optional flags.
        /// </summary>
        private const string Scoring = "/services/match/resultjson?constituencySlug=";

        [Fact]
        public void QuestionsJsonHoldsTheQuestions()
        {
            var questions = JArray.Parse(Site.Get("/services/match/getquestionsjson").Body);

            // Five titles in this order. The answer strings in the other tests carry one digit per
            // question in the same count.
            Assert.Equal(new[] { "Skat", "Klima", "Udlændinge", "Velfærd", "EU" }, questions.Select(q => (string)q["Title"]));
        }

        [Fact]
        public void ScoringRanksTheAnsweredCandidatesOfTheConstituencyByAgreementThenName()
        {
            var result = JObject.Parse(Site.Get(Scoring + "oesterbro&answerString=12345").Body);

            // 101 agrees 100, 109 95, 106 and 104 80 (ordered by name), 112 70, 110 45, 102 40.
            Assert.Equal(new[] { 101, 109, 106, 104, 112 }, result["Overview"].Select(c => (int)c["Id"]));
            // BottomFive runs upward from the lowest agreement: 102 (40), 110 (45), 112 (70), then
            // the tie at 80 still in name order, 106 before 104, not reversed. 112 appears in both
            // lists because seven candidates fill five slots from each end.
            Assert.Equal(new[] { 102, 110, 112, 106, 104 }, result["BottomFive"].Select(c => (int)c["Id"]));
            // Without candidateId, ActiveCandidate is serialised as JSON null rather than left
            // out.
            Assert.Equal(JTokenType.Null, result["ActiveCandidate"].Type);
        }

        [Fact]
        public void CandidateListScoresTheActiveCandidateOnItsOwnAndLeavesOutCandidatesWithoutAnswers()
        {
            var list = JArray.Parse(Site.Get(Scoring + "noerrebro&answerString=12345&isCandidateList=true").Body);
            var withActive = JObject.Parse(Site.Get(Scoring + "noerrebro&answerString=12345&candidateId=103").Body);

            // isCandidateList=true returns a bare array instead of the Overview object. Its order
            // is not checked, so ids are sorted before comparing.
            Assert.Equal(new[] { 101, 102, 105, 106 }, list.Select(c => (int)c["Id"]).OrderBy(i => i));
            Assert.Equal(100, (int)list.Single(c => (int)c["Id"] == 101)["MatchResult"]);
            Assert.Equal(103, (int)withActive["ActiveCandidate"]["Id"]);
            // With candidateId=103, that candidate is reported on its own with a score of 45 and
            // is kept out of Overview.
            Assert.Equal(45, (int)withActive["ActiveCandidate"]["MatchResult"]);
            Assert.DoesNotContain(103, withActive["Overview"].Select(c => (int)c["Id"]));
        }

        [Fact]
        public void ScoringRejectsBadInputAndAnUnknownConstituency()
        {
            // Each case pins a status. A missing constituencySlug gives 400, %20 decodes to a
            // single space and gives 400, and four digits against five questions give 400. An
            // unknown slug gives 404 rather than 400.
            Assert.Equal(HttpStatusCode.BadRequest, Site.Get("/services/match/resultjson?answerString=12345").Status);
            Assert.Equal(HttpStatusCode.BadRequest, Site.Get(Scoring + "oesterbro&answerString=%20").Status);
            Assert.Equal(HttpStatusCode.BadRequest, Site.Get(Scoring + "oesterbro&answerString=1234").Status);
            Assert.Equal(HttpStatusCode.NotFound, Site.Get(Scoring + "atlantis&answerString=12345").Status);
        }

        [Fact]
        public void AgreementIsAPercentageThatFallsAsAnswersGetFartherApart()
        {
            // Local function that calls the agreement service for two answer strings and reads the
            // integer Agreement field.
            int Agreement(string a, string b) => (int)JObject.Parse(Site.Get("/services/match/agreement?answerA=" + a + "&answerB=" + b).Body)["Agreement"];

            Assert.Equal(100, Agreement("12345", "12345"));
            // With five answers, one step apart on one answer costs 5 points and two steps cost
            // 10. Five answers each four steps apart give 0, so twenty steps span the whole 100.
            Assert.Equal(95, Agreement("12345", "12344"));
            Assert.Equal(90, Agreement("12345", "12343"));
            Assert.Equal(0, Agreement("11111", "55555"));
            // Strings of different length are accepted here, unlike in scoring, and give 50. A
            // missing answerB gives 400.
            Assert.Equal(50, Agreement("12", "1234"));
            Assert.Equal(HttpStatusCode.BadRequest, Site.Get("/services/match/agreement?answerA=12345").Status);
        }

        [Fact]
        public void ShareRedirectsToTheShareDialogWithTheResultAndTheCandidate()
        {
            // The path carries the candidate id and then the percentage. The response is a
            // redirect, so Location is read instead of the body.
            var location = Site.Get("/kandidat-testen/del-resultat/101/73").Location;

            Assert.StartsWith("https://www.facebook.com/dialog/feed?app_id=", location);
            // The name parameter holds the share sentence with the percentage, candidate name and
            // party filled in, encoded with HttpUtility.UrlEncode. The surrounding & characters
            // pin it as a whole parameter value.
            Assert.Contains("&name=" + HttpUtility.UrlEncode("Jeg er 73% enig med Mette Hansen fra Socialdemokratiet. Hvem er du enig med?") + "&", location);
        }

        [Fact]
        public void TestPageShowsAllQuestions()
        {
            // Both the plain test page and the one with a candidate id must show the first and the
            // last question.
            foreach (var url in new[] { "/kandidat-testen", "/kandidat-testen/101" })
            {
                var page = Site.Get(url).Text;
                Assert.Contains("Topskatten skal afskaffes.", page);
                Assert.Contains("Danmark skal afskaffe forbeholdene over for EU.", page);
            }
        }

        [Fact]
        public void ResultPageShowsTheTestArticle()
        {
            // The result route takes a constituency slug and a candidate id, and the page shows
            // the test article under its own title.
            var page = Site.Get("/kandidat-testen/resultat/oesterbro/101").Text;

            Assert.Contains("<title>Resultat - Valg 2016</title>", page);
            Assert.Contains("<h1>Tag kandidattesten</h1>", page);
        }
    }
}
