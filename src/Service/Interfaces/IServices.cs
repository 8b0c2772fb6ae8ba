using System;
using System.Collections.Generic;
using DRCMSRedesign.Contracts;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Results;

namespace EVVEVAN.FV2016.Service.Interfaces
{
    public interface ICompositeCandidateService
    {
        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        Candidate GetCandidate(int id);

        /// <summary>
        /// Every candidate once for each constituency on whose ballot it stands.
        /// </summary>
        IEnumerable<BasicCandidate> GetCandidates(bool onlyElected);

        /// <summary>
        /// Throws KeyNotFoundException for an unknown constituency.
        /// </summary>
        IEnumerable<BasicCandidate> GetCandidatesByConstituency(string constituencySlug);

        IEnumerable<BasicCandidate> GetCandidatesByConstituency(string constituencySlug, int partyId);

        /// <summary>
        /// The party leaders, then the other candidates.
        /// </summary>
        IEnumerable<IEnumerable<BasicCandidate>> GetBannerCandidates();
    }

    public interface IPartyService
    {
        IEnumerable<Party> GetParties();
    }

    public interface IMatchService
    {
        IEnumerable<Question> GetQuestions();
    }

    public interface IAgreementService
    {
        int Agreement(string answerA, string answerB);
    }

    public interface IConstituencyService
    {
        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        Constituency GetConstituency(int id);

        IEnumerable<GreaterConstituency> GetGreaterConstituencies();

        /// <summary>
        /// Null for an address the data does not hold.
        /// </summary>
        Street GetStreet(int postCode, string streetName);
    }

    public interface IResultsService
    {
        Result GetBannerData(DateTime time);
    }

    public interface IArticleService
    {
        /// <summary>
        /// The article of a site path that WebCmsToMimerMappingConfig registers.
        /// </summary>
        ArticleWrapper GetWebCmsArticle(string path);

        ArticleWrapper GetArticleWrapper(string path, bool getAgents);

        /// <summary>
        /// An empty article for pages without one of their own.
        /// </summary>
        ArticleWrapper GetDefaultArticleWrapper();
    }

    public interface IFVConfigurationService
    {
        /// <summary>
        /// The configuration document of that key, or default(T) when there is none.
        /// </summary>
        T Get<T>(string key);
    }

    public interface IHtmlResourceService
    {
        string GetHtml(Uri uri);
    }

    public interface IEventService
    {
        bool PostComment(int eventId, string userName, string comment, string clientIp);
    }
}
