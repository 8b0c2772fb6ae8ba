using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using DRCMSRedesign.Contracts;
using EVVEVAN.Common.RESTClient;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Mimer;
using EVVEVAN.FV2016.Service.Models.Results;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using Newtonsoft.Json;

namespace EVVEVAN.FV2016.Service.Services
{
    public class PartyService : IPartyService
    {
        public IEnumerable<Party> GetParties()
        {
            return ElectionData.Read<List<Party>>("parties.json");
        }
    }

    public class MatchService : IMatchService
    {
        public IEnumerable<Question> GetQuestions()
        {
            return ElectionData.Read<List<Question>>("questions.json");
        }
    }

    public class AgreementService : IAgreementService
    {
        /// <summary>
        /// Answer strings hold one character a question: '1' (disagree strongly) to '5' (agree
        /// strongly). Each question gives (4 - |a - b|) / 4 of agreement by the characters' codes,
        /// and none below 0, so other characters agree only with themselves. Questions past the
        /// end of the shorter string give none. The result is the mean, as a percentage from 0 to
        /// 100; two equal strings agree 100.
        /// </summary>
        public int Agreement(string answerA, string answerB)
        {
            var length = Math.Max(answerA.Length, answerB.Length);
            if (length == 0) return 100;

            double agreement = 0;
            for (var i = 0; i < Math.Min(answerA.Length, answerB.Length); i++)
                agreement += Math.Max(0, 4 - Math.Abs(answerA[i] - answerB[i])) / 4.0;

            return (int)Math.Round(100 * agreement / length);
        }
    }

    public class ConstituencyService : IConstituencyService
    {
        public Constituency GetConstituency(int id)
        {
            return GetGreaterConstituencies().SelectMany(g => g.Constituencies).FirstOrDefault(c => c.Id == id);
        }

        public IEnumerable<GreaterConstituency> GetGreaterConstituencies()
        {
            return ElectionData.Read<List<GreaterConstituency>>("constituencies.json");
        }

        public Street GetStreet(int postCode, string streetName)
        {
            foreach (var constituency in GetGreaterConstituencies().SelectMany(g => g.Constituencies))
            {
                var street = constituency.Streets.FirstOrDefault(s => s.PostCode.Number == postCode && string.Equals(s.Name, streetName, StringComparison.OrdinalIgnoreCase));
                if (street == null) continue;
                street.Constituency = constituency;
                return street;
            }
            return null;
        }
    }

    public class ResultsService : IResultsService
    {
        /// <summary>
        /// The state at that time by TimeHelper's times: no results before the polls close, then
        /// the national party results, and the results of every area once the external election
        /// content is closed.
        /// </summary>
        public Result GetBannerData(DateTime time)
        {
            var result = ElectionData.Read<Result>("results.json");
            if (time < TimeHelper.RealElectionDayStart) result.ElectionState = ElectionState.Pre;
            else if (time < TimeHelper.PollStationsClosedTime) result.ElectionState = ElectionState.Live;
            else if (time < TimeHelper.ExternalElectionContentDisableTime) result.ElectionState = ElectionState.PartyResults;
            else result.ElectionState = ElectionState.NationalResults;

            if (result.ElectionState < ElectionState.PartyResults) result.Results = new List<AreaResult>();
            if (result.ElectionState == ElectionState.PartyResults) result.Results = result.Results.Where(r => r.AreaType == AreaType.Landet).ToList();
            return result;
        }
    }

    /// <summary>
    /// Articles of site paths come from the postings that WebCmsToMimerMappingCollection maps them
    /// to, in the content system at the appSetting WebCmsUrl.
    /// </summary>
    public class ArticleService : IArticleService
    {
        private readonly IArticleWrapperService _articleWrapperService;

        public ArticleService(IArticleWrapperService articleWrapperService)
        {
            _articleWrapperService = articleWrapperService;
        }

        public ArticleWrapper GetWebCmsArticle(string path)
        {
            return GetArticleWrapper(path, true);
        }

        public ArticleWrapper GetArticleWrapper(string path, bool getAgents)
        {
            var mapping = WebCmsToMimerMappingCollection.GetMapping(path);
            var url = string.Format("{0}posting/{1}?getdata=json{2}", ConfigurationManager.AppSettings["WebCmsUrl"], mapping.PostingGuid.Trim('{', '}'), getAgents ? "" : "&noagents=true");
            return _articleWrapperService.GetArticleWrapper(url);
        }

        /// <summary>
        /// Its Path is the marker that the page maps replace with the request path.
        /// </summary>
        public ArticleWrapper GetDefaultArticleWrapper()
        {
            return new ArticleWrapper { Path = "DefaultWrapper" };
        }
    }

    /// <summary>
    /// Configuration documents are read from the configuration server at the appSetting
    /// BannerConfigUrl, by key.
    /// </summary>
    public class FVConfigurationService : IFVConfigurationService
    {
        private readonly IRESTClient _restClient;

        public FVConfigurationService(IRESTClient restClient)
        {
            _restClient = restClient;
        }

        public T Get<T>(string key)
        {
            try
            {
                return _restClient.Get<T>(ConfigurationManager.AppSettings["BannerConfigUrl"] + key, null, null, true);
            }
            catch (RESTClientException exception) when (exception.StatusCode == HttpStatusCode.NotFound)
            {
                return default(T);
            }
        }
    }

    public class HtmlResourceService : IHtmlResourceService
    {
        /// <summary>
        /// The text at the URL, or an empty text where it can't be fetched.
        /// </summary>
        public string GetHtml(Uri uri)
        {
            try
            {
                using (var client = new WebClient())
                {
                    return client.DownloadString(uri);
                }
            }
            catch (WebException)
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Keeps each live page comment as a line of JSON in the file that the appSetting
    /// EventCommentsFile names (relative to the site).
    /// </summary>
    public class EventService : IEventService
    {
        private static readonly object FileLock = new object();

        public bool PostComment(int eventId, string userName, string comment, string clientIp)
        {
            var line = JsonConvert.SerializeObject(new { EventId = eventId, UserName = userName, Comment = comment, ClientIp = clientIp, Posted = TimeHelper.Now() });
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["EventCommentsFile"]);
            lock (FileLock)
            {
                File.AppendAllText(path, line + Environment.NewLine);
            }
            return true;
        }
    }
}
