/*
 * Helpers for the AutoMapper set-up that build view models from candidate, party, agent,
 * article-wrapper, share-statistics and PSDB data. The short Map* methods are member-option
 * callbacks that point one destination member at a source expression. The larger methods read
 * appSettings, resolve services through StructureMap's ObjectFactory and shape the results.
 * Several of them catch failures and return an empty or headline-only model instead of throwing.
 * SetCurrentPath, setMetatags (reached through SEOfyArticleWrapper) and NotSoTinyCandidateImageUrl
 * change the object passed in, so a later read of Path or ImageUrl sees the new value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Web;

using AutoMapper;
using EVVEVAN.FV2016.Service.App_Start;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.FV2016.Web.Mvc;
using EVVEVAN.Redesign.Configuration.Service;
using EVVEVAN.Redesign.Configuration.Service.Contract;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Contract;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service;
using EVVEVAN.Redesign.PsdbService.Service.Contract;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using DRCMSRedesign.Contracts;

using StructureMap;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        /// <summary>
        /// Each of these three callbacks tells MapFrom to fill the destination member from one
        /// property of the Party source.
        /// </summary>
        private static void MapPartyName(IMemberConfigurationExpression<Party> config) => config.MapFrom(c => c.Name);
        private static void MapPartyLetter(IMemberConfigurationExpression<Party> config) => config.MapFrom(c => c.Letter);
        private static void MapPartyId(IMemberConfigurationExpression<Party> config) => config.MapFrom(c => c.Id);

        /// <summary>
        /// maps from party to string
        /// </summary>
        private static void MapCandidatePartyLetter(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Party.Letter);

        /// <summary>
        /// maps from ImageFileName
        /// </summary>
        private static void MapCandidateImageFileName(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.ImageFileName);

        /// <summary>
        /// The destination gets the candidate name converted by UrlHelpers.UrlFriendly, not the raw
        /// name.
        /// </summary>
        private static void MapCandidateUrlFriendlyName(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => UrlHelpers.UrlFriendly(c.Name));

        private static void MapCandidateName(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Name);

        private static void MapCandidateId(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Id);

        private static void MapListItemPartyLetter(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Party.Letter);

        /// <summary>
        /// The image URL comes from NotSoTinyCandidateImageUrl. For top candidates that call also
        /// writes the prefixed URL back into the source candidate's ImageUrl.
        /// </summary>
        private static void MapListItemImageUrl(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => NotSoTinyCandidateImageUrl(c));

        private static void MapListItemPageUrl(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.CandidatePageUrl);

        private static void MapListItemName(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Name);

        private static void MapListItemId(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Id);

        /// <summary>
        /// This is true whenever AnswerString is non-null, so an empty answer string still counts
        /// as answered.
        /// </summary>
        private static void MapHasAnswered(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.AnswerString != null);

        private static void MapMatchResult(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.MatchResult);

        private static void MapVotes(IMemberConfigurationExpression<BasicCandidate> config) => config.MapFrom(c => c.Votes);

        /// <summary>
        /// Only the first posting matters. The result is an empty string when there are no postings
        /// or the first posting has no Url; otherwise it is a fixed host prefix followed by the
        /// posting's relative Url. Postings itself must not be null.
        /// </summary>
        private static string GetProfileUrl(Agent agent)
        {
            var firstOrDefault = agent.Postings.FirstOrDefault();
            if (firstOrDefault == null || string.IsNullOrEmpty(firstOrDefault.Url)) return string.Empty;

            return "http://www.newsroom.example" + firstOrDefault.Url;
        }

        /// <summary>
        /// Loads the CMS article behind the agent's first posting and returns its first FactBox
        /// body component. Returns null when there is no usable posting or the article has no
        /// FactBox.
        /// </summary>
        private static FactBox GetStaticFactBox(Agent agent)
        {
            var firstOrDefault = agent.Postings.FirstOrDefault();
            if (firstOrDefault == null || string.IsNullOrEmpty(firstOrDefault.Url)) return null;

            // The setting is read only after a posting is found, so a missing WebCmsBaseUrl
            // surfaces only for agents that have a posting with a Url.
            var baseUrl = ConfigurationManager.AppSettings["WebCmsBaseUrl"];

            if (string.IsNullOrEmpty(baseUrl)) throw new ConfigurationErrorsException("Web.Config doesn't contain the key WebCmsUrl, please fix.");

            // With base B and posting Url U the request goes to B + U +
            // "?getdata=json&noagents=true". U must therefore not carry its own query string.
            var url = string.Concat(baseUrl, firstOrDefault.Url, "?getdata=json&noagents=true");

            var wrapperService = ObjectFactory.GetInstance<IArticleWrapperService>();

            var wrapper = wrapperService.GetArticleWrapper(url);

            // A ViewBase mapping for the wrapper type must be registered, and the mapped view must
            // have a non-null Article for the next step.
            var view = Mapper.Map<ViewBase>(wrapper);

            // The type test inside FirstOrDefault plus the as-cast yields null, rather than
            // throwing, when no FactBox exists.
            var factbox = view.Article.ArticleBodyComponents.FirstOrDefault(x => x is FactBox);

            return factbox as FactBox;
        }

        /// <summary>
        /// Builds the TV or radio spot list. Both slug settings are required whichever type is
        /// asked for.
        /// </summary>
        private static ArticleList PsdbItems(MediaType type)
        {
            // Any exception in this block, whether a missing setting or a failing PSDB call, ends
            // in the catch. The caller then gets the headline with Items left unset.
            try
            {


                var psdbService = ObjectFactory.GetInstance<IPsdbService>();

                var items = Enumerable.Empty<ProgramEpisode>();

                var tvSpotListSlug = ConfigurationManager.AppSettings["TvSpotListSlug"];
                if (string.IsNullOrEmpty(tvSpotListSlug)) throw new ConfigurationErrorsException("The key TvSpotListSlug is now set in web.config!");

                var radioSpotListSlug = ConfigurationManager.AppSettings["RadioSpotListSlug"];
                if (string.IsNullOrEmpty(radioSpotListSlug)) throw new ConfigurationErrorsException("The key RadioSpotListSlug is now set in web.config!");

                // Every MediaType value other than Tv falls through to the radio spots.
                items = type == MediaType.Tv ? psdbService.GetTvSpots(tvSpotListSlug) : psdbService.GetRadioSpots(radioSpotListSlug);

                var result = new ArticleList
                {
                    Headline = type == MediaType.Tv ? "Politik i tv" : "Politik i radio",
                    Items = Mapper.Map<IEnumerable<ArticleListItem>>(items)
                };

                return result;
            }
            catch
            {
                var result = new ArticleList
                {
                    Headline = type == MediaType.Tv ? "Politik i tv" : "Politik i radio",
                };

                return result;
            }
        }

        /// <summary>
        /// Decides whether the current page shows configured full-width content. The null-service
        /// and null-wrapper checks sit outside the try, so those two cases throw. Every later
        /// failure returns a SpecialContent with default values.
        /// </summary>
        private static SpecialContent GetFullWidthUrl(ArticleWrapper articleWrapper)
        {
            var configurationService = ObjectFactory.GetInstance<IConfigurationService>();

            var response = new SpecialContent();

            if (configurationService == null) throw new KeyNotFoundException("Couldn't retrieve an instance of IConfigurationService, check your structuremap config! Or something.");
            if (articleWrapper == null) throw new ArgumentNullException("articleWrapper");
            try
            {
                var itemListPriorities = configurationService.GetFullWidthUrls("politik").ToList();

                // An empty configuration throws here on purpose. The catch below turns that into
                // the default, not-full-width response.
                if (!itemListPriorities.Any()) throw new KeyNotFoundException("Couldn't find any fullwidthItems");

                // The path is lower-cased and split on '/', dropping empty segments. For example,
                // "/Nyheder/Politik/" becomes ["nyheder", "politik"].
                var currentUrlArray = (!string.IsNullOrEmpty(articleWrapper.Path) ? articleWrapper.Path : string.Empty).ToLowerInvariant().Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);


                // There are two passes in configuration order. The first takes an iframe entry
                // whose Content equals a whole path segment. Only if none matches does the second
                // take any matching entry. Matching is by whole segment, not substring, and a null
                // Content throws into the catch.
                var fullWidth = itemListPriorities.FirstOrDefault(width => currentUrlArray.Contains(width.Content.ToLowerInvariant()) && width.IsIFrame);

                if (fullWidth != null)
                {
                    // Segments are never empty, so an entry can only match with non-empty Content.
                    // ShowFullWidth is therefore true whenever a match reaches this point.
                    response.ShowFullWidth = !string.IsNullOrEmpty(fullWidth.Content);
                    response.Url = fullWidth.Content;
                    response.IsIframe = fullWidth.IsIFrame;

                    return response;
                }

                fullWidth = itemListPriorities.FirstOrDefault(width => currentUrlArray.Contains(width.Content.ToLowerInvariant()));
                if (fullWidth != null)
                {
                    response.ShowFullWidth = !string.IsNullOrEmpty(fullWidth.Content);
                    response.Url = fullWidth.Content;
                    response.IsIframe = fullWidth.IsIFrame;
                }
            }
            catch
            {

                // Fields are set only after a match, so the response returned from here still has
                // its default values.
                return response;
            }

            return response;
        }

        /// <summary>
        /// Top candidates, looked up by Id in the service-side Topcandidates dictionary, get
        /// ImageScaler plus a fixed host plus their relative ImageUrl. Other candidates keep their
        /// URL with one fixed absolute host prefix swapped for ImageScaler followed by that host.
        /// ImageUrl must be non-null.
        /// </summary>
        private static string NotSoTinyCandidateImageUrl(BasicCandidate basicCandidate)
        {
            if (EVVEVAN.FV2016.Service.App_Start.AutoMapperInit.Topcandidates.ContainsKey(basicCandidate.Id))
            {
                // The prefixed URL is stored back into ImageUrl. A repeat call sees the
                // ImageScaler prefix and returns the URL unchanged instead of prefixing it twice.
                if (!basicCandidate.ImageUrl.StartsWith(ImageScaler))
                {
                    return basicCandidate.ImageUrl = ImageScaler + "www.newsroom.example" + basicCandidate.ImageUrl;
                }
                else return basicCandidate.ImageUrl;
            }
            else
            {
                return basicCandidate.ImageUrl.Replace("http://www.altinget.dk", ImageScaler + "www.altinget.dk");
            }
        }



        /// <summary>
        /// The placeholder path "DefaultWrapper" is replaced with the current request's relative
        /// path. The same instance is modified and returned.
        /// </summary>
        private static ArticleWrapper SetCurrentPath(ArticleWrapper articleWrapper)
        {

            if (articleWrapper.Path == "DefaultWrapper")
                articleWrapper.Path = UrlHelpers.GetCurrentRelativePath();

            return articleWrapper;
        }

        /// <summary>
        /// Wraps one candidate in a single-item CandidateArticleList. Party must be non-null, and
        /// CandidateIsRerun is always false on this path.
        /// </summary>
        private static CandidateArticleList MapProfileViewModel(Candidate candidate)
        {
            var candidateArticleListItem = new CandidateArticleListItem();
            // The page URL is built from the UrlFriendly form of the name and the Id. Id 42 gives
            // "/nyheder/politik/valg2016/kandidater/{friendly name}/42".
            candidateArticleListItem.CandidatePageUrl = string.Format("/nyheder/politik/valg2016/kandidater/{0}/{1}", UrlHelpers.UrlFriendly(candidate.Name), candidate.Id);
            candidateArticleListItem.Headline = candidate.Name;
            candidateArticleListItem.CandidateImageUrl = candidate.ImageUrl;
            candidateArticleListItem.CandidateName = candidate.Name;
            candidateArticleListItem.CandidateIsRerun = false;
            candidateArticleListItem.PartyLetter = candidate.Party.Letter;
            candidateArticleListItem.PartyLetterUrlFriendly = UrlHelpers.UrlFriendly(candidate.Party.Letter);
            candidateArticleListItem.CandidateId = candidate.Id;
            candidateArticleListItem.PartyName = candidate.Party.Name;
            candidateArticleListItem.PersonalVotesAvailable = candidate.PersonalVotesAvailable;
            candidateArticleListItem.Votes = candidate.Votes;
            candidateArticleListItem.PreviousVotes = candidate.PreviousVotes;
            candidateArticleListItem.IsElected = candidate.IsElected;
            candidateArticleListItem.IsElectedConfirmed = candidate.IsElectedConfirmed;

            var profileViewModel = new CandidateArticleList { Items = new List<CandidateArticleListItem> { candidateArticleListItem } };
            return profileViewModel;
        }

        /// <summary>
        /// A blank or whitespace handle leaves that URL unset. Facebook values are appended to the
        /// profile base, while Twitter values go into the user_id query parameter.
        /// </summary>
        private static SocialMediaSitesViewModel MapSocialMediaSitesViewModel(Candidate candidate)
        {
            var socialMediaSitesViewModel = new SocialMediaSitesViewModel();
            socialMediaSitesViewModel.Name = candidate.Name;

            if (!string.IsNullOrWhiteSpace(candidate.Facebook))
            {
                socialMediaSitesViewModel.FacebookUrl = @"http://www.facebook.com/" + candidate.Facebook;
            }
            if (!string.IsNullOrWhiteSpace(candidate.Twitter))
            {
                socialMediaSitesViewModel.TwitterUrl = "https://twitter.com/intent/user?user_id=" + candidate.Twitter;
            }


            return socialMediaSitesViewModel;
        }

        /// <summary>
        /// The CV is HTML-decoded, and the three link fields are passed through UrlHelpers.CleanUrl
        /// before use.
        /// </summary>
        private static FactViewModel MapFactViewModel(Candidate candidate)
        {
            return new FactViewModel
            {
                Name = candidate.Name,
                ContentText = WebUtility.HtmlDecode(candidate.Cv),
                DateOfBirth = candidate.Birthdate,
                Occupation = candidate.Occupation,
                CivilStatus = candidate.MaritalStatus,
                Education = candidate.Education,
                Homepage = UrlHelpers.CleanUrl(candidate.Url),
                Blog = UrlHelpers.CleanUrl(candidate.Blog),
                Video = UrlHelpers.CleanUrl(candidate.Video)
            };
        }

        private static PartyArticleViewModel MapPartyArticleViewModel(Candidate candidate)
        {
            return new PartyArticleViewModel { PartyLetter = candidate.Party.Letter, PartyName = candidate.Party.Name };
        }

        /// <summary>
        /// Adds up to three points in first, second, third order. A point is added when either its
        /// title or its text is non-blank, so a point can carry an empty title or an empty body.
        /// Points must already be a non-null list. The video URL is cleaned first and then
        /// converted by YoutubeEmbedify.
        /// </summary>
        private static MainPointsViewModel MapMainPointsViewModel(Candidate candidate)
        {
            var mainPointsViewModel = new MainPointsViewModel();
            mainPointsViewModel.Name = candidate.Name;
            mainPointsViewModel.Video = UrlHelpers.YoutubeEmbedify(UrlHelpers.CleanUrl(candidate.Video));
            if (!string.IsNullOrWhiteSpace(candidate.FirstIssueTitle) || !string.IsNullOrWhiteSpace(candidate.FirstIssue))
                mainPointsViewModel.Points.Add(new Point { Title = WebUtility.HtmlDecode(candidate.FirstIssueTitle), ContentText = WebUtility.HtmlDecode(candidate.FirstIssue) });
            if (!string.IsNullOrWhiteSpace(candidate.SecondIssueTitle) || !string.IsNullOrWhiteSpace(candidate.SecondIssue))
                mainPointsViewModel.Points.Add(new Point { Title = WebUtility.HtmlDecode(candidate.SecondIssueTitle), ContentText = WebUtility.HtmlDecode(candidate.SecondIssue) });
            if (!string.IsNullOrWhiteSpace(candidate.ThirdIssueTitle) || !string.IsNullOrWhiteSpace(candidate.ThirdIssue))
                mainPointsViewModel.Points.Add(new Point { Title = WebUtility.HtmlDecode(candidate.ThirdIssueTitle), ContentText = WebUtility.HtmlDecode(candidate.ThirdIssue) });

            return mainPointsViewModel;
        }

        /// <summary>
        /// Rewrites the description and keywords meta tags using the page's predefined texts. Each
        /// MetaTags entry is a key/value collection, and a tag is recognised by its name attribute.
        /// </summary>
        private static void SEOfyArticleWrapper(ArticleWrapper c)
        {
            if (c == null) return;
            if (c.MetaTags == null) return;
            var descriptionkeyvalue = c.MetaTags.FirstOrDefault(x => x.Any(z => z.Key == "name" && z.Value == "description"));
            var keywordskeyvalue = c.MetaTags.FirstOrDefault(x => x.Any(z => z.Key == "name" && z.Value == "keywords"));

            // setMetatags may replace a "DefaultWrapper" Path with the current path as a side
            // effect. It returns at most one entry.
            var metaTag = setMetatags(c);

            // When the page has no predefined entry, only the description gets a fixed default
            // text and keywords stay as they are. This applies only if a description tag exists.
            if (descriptionkeyvalue != null && metaTag.Count == 0)
            {
                descriptionkeyvalue.Remove("content");
                descriptionkeyvalue.Add("content", "EVVEVAN Nyheder dækker Folketingsvalget 2015 på tv, i radioen og på nettet. Læs nyheder, se resultater og følg valgkampen live i tekst og billeder.");
            }
            else if (descriptionkeyvalue != null && keywordskeyvalue != null)
            {
                // The old content is removed first so the predefined text replaces the value
                // rather than being added alongside it.
                descriptionkeyvalue.Remove("content");
                keywordskeyvalue.Remove("content");
                if (metaTag.Any())
                {
                    descriptionkeyvalue.Add("content", metaTag[0].Description);
                    keywordskeyvalue.Add("content", metaTag[0].Keywords);
                }
            }
        }

        /// <summary>
        /// Picks predefined meta text from the last path segment, lower-cased. An unknown segment
        /// yields an empty list, and Path must be non-null.
        /// </summary>
        private static List<PredefinedMetaTag> setMetatags(ArticleWrapper c)
        {
            if (c.Path == "DefaultWrapper") c.Path = UrlHelpers.GetCurrentRelativePath();

            string url = c.Path;

            // Any path containing "se-din-stemmeseddel" anywhere, for instance with a district
            // segment after it, is forced to that key.
            url = url.Contains("se-din-stemmeseddel") ? "se-din-stemmeseddel" : url;

            // LastIndexOf gives -1 when there is no '/', so the start becomes 0 and the whole
            // string is used. "/valg/Live" gives "live", while a trailing slash gives an empty
            // segment and falls to default.
            var lastIndexOf = url.LastIndexOf("/") + 1;
            var lowerInvariant = url.Substring(lastIndexOf, url.Length - lastIndexOf).ToLowerInvariant();

            var metaTagProperties = new List<PredefinedMetaTag>();

            switch (lowerInvariant)
            {
                case "index":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Følg folketingsvalget på newsroom.example med de seneste nyheder, meningsmålinger og live-dækning fra valget 2015.", Keywords = "Valg, folketingsvalg, meningsmåling, live, nyheder, 2015" });
                    break;
                // "live" and "resultat" carry the same description and keywords.
                case "live":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Følg folketingsvalget live med de seneste opdateringer fra valget samt live-tv hver dag hele valgkampen. Du kan også få svar på dine spørgsmål om valget fra vores eksperter.", Keywords = "Valg, folketingsvalg, live, opdateringer, nyheder, tv, spørgsmål, svar" });
                    break;
                case "resultat":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Følg folketingsvalget live med de seneste opdateringer fra valget samt live-tv hver dag hele valgkampen. Du kan også få svar på dine spørgsmål om valget fra vores eksperter.", Keywords = "Valg, folketingsvalg, live, opdateringer, nyheder, tv, spørgsmål, svar" });
                    break;
                case "kandidat-testen":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Tag kandidattesten, og se hvilke kandidater, du er mest eller mindst enige med til folketingsvalget 2015.", Keywords = "Kandidattest, kandidater, enig, stemme, folketingsvalg, valg, 2015" });
                    break;
                case "se-din-stemmeseddel":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Søg på din valgkreds, og se din stemmeseddel med de kandidater, du kan stemme på til folketingsvalget 2015.", Keywords = "Stemmeseddel, valgkreds, stemme, kandidat, valg, folketingsvalg, 2015" });
                    break;
                case "min-regering":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Prøv min regering, og se hvilke af dine Facebook-venner, der bliver en del af din regering og hvorfor.", Keywords = "Regering, Facebook, venner, Folketingsvalg, Valg, 2015" });
                    break;
                case "meningsmaalinger":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Se de seneste meningsmålinger fra folketingsvalget 2015, sammenlign resultater med tidligere valg, og se partiernes historiske udvikling.", Keywords = "Meningsmåling, stemmer, partier, resultater, udvikling, historisk, sammenlign, folketingsvalg, valg, 2015" });
                    break;
                case "plakat":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Lav din personlige valgplakat til folketingsvalget 2015 med dit eget billede og slogan, og del den med dine venner på Facebook og Twitter.", Keywords = "Valgplakat, plakat, del, venner, Facebook, Twitter, Folketingsvalg, valg, 2015" });
                    break;
                case "vaelgervandringer":
                    metaTagProperties.Add(new PredefinedMetaTag { Description = "Se hvordan vælgerne har vandret mellem de forskellige partier fra folketingsvalget 2011 til 2015.", Keywords = "Vælgere, vandring, vælgervandring, partier, folketingsvalg 2011, folketingsvalg, valg, 2015" });
                    break;
                default:
                    break;
            }
            return metaTagProperties;
        }


        /// <summary>
        /// Copies an agent and sets a fixed priority on its postings.
        /// </summary>
        public static Agent ForcePriority(this Agent originAgent)
        {
            // Every copied posting gets the same priority, 1. Only guid, headline and url are
            // carried over from each posting, and new Agent and Posting instances are created, so
            // the original agent is not modified.
            var priority = 1;

            return new Agent
            {
                AgentGuid = originAgent.AgentGuid,
                Headline = originAgent.Headline,
                Name = originAgent.Name,
                PriorityListGuid = originAgent.PriorityListGuid,
                Postings = originAgent.Postings.Select(x => UpdatePriority(x, priority)).ToList()
            };
        }

        private static Posting UpdatePriority(Posting posting, int priority)
        {
            return new Posting { PostingGuid = posting.PostingGuid, Headline = posting.Headline, Url = posting.Url, Priority = priority };
        }

        /// <summary>
        /// Returns the appSetting named by key. An empty key throws ArgumentNullException, and a
        /// missing or empty setting throws ConfigurationErrorsException.
        /// </summary>
        private static string GetPsdbBaseUrl(string key)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException("key", "type cannot be null or empty. Come on!");

            var baseUrl = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(baseUrl)) throw new ConfigurationErrorsException(string.Format("The key {0} is not set in web.config please fix!", key));

            return baseUrl;
        }

        /// <summary>
        /// Returns the most-shared items, highest share count first, cut to amount. An amount of
        /// zero or less gives no items.
        /// </summary>
        static ArticleList GetSharedItems(int amount)
        {
            var settingKey = "ShareBaseUrl";
            var shareurl = ConfigurationManager.AppSettings[settingKey];
            if (string.IsNullOrEmpty(shareurl))
                throw new ConfigurationErrorsException(String.Format("Key {0} is not configured in web.config.", settingKey));

            settingKey = "ShareServices";
            var shareservices = ConfigurationManager.AppSettings[settingKey];
            if (string.IsNullOrEmpty(shareservices))
                throw new ConfigurationErrorsException(String.Format("Key {0} is not configured in web.config.", settingKey));

            settingKey = "ShareMaxHours";
            var sharemaxHours = ConfigurationManager.AppSettings[settingKey];
            if (string.IsNullOrEmpty(sharemaxHours))
                throw new ConfigurationErrorsException(String.Format("Key {0} is not configured in web.config.", settingKey));

            // int.Parse throws FormatException for a non-numeric setting, and this happens outside
            // the try.
            int maxHours = int.Parse(sharemaxHours);

            var shareStatRepository = ObjectFactory.GetInstance<IShareStatsRepository>();

            if (shareStatRepository == null) throw new NullReferenceException("Instance not found : shareStatRepository is null");

            List<ShareItem> shareItems;
            try
            {
                // The services setting is split on commas without trimming, so "a, b" passes "a"
                // and " b".
                shareItems = shareStatRepository.GetShareItems(shareurl, shareservices.Split(','), maxHours);
            }
            catch (Exception)
            {
                // Any repository failure is swallowed and turned into an empty ArticleList with no
                // headline.
                shareItems = null;
            }

            if (shareItems == null) return new ArticleList();

            // Sorting happens before mapping and Take, so the cut keeps the top shares.
            shareItems = shareItems.OrderByDescending(s => s.Shares).ToList();

            IEnumerable<ArticleListItem> items = Mapper.Map<IEnumerable<ArticleListItem>>(shareItems);

            var model = new ArticleList
            {
                Headline = "Mest delte seneste 24 timer",
                Items = items.Take(amount)
            };

            return model;
        }
    }
}
