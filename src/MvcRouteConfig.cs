/*
 * Registers the site's MVC routes on the table supplied by RouteConfig, which calls this method
 * after adding its own routes. Routing tries routes in the order they were added and stops at the
 * first match. That order decides which controller gets overlapping URLs, such as the
 * kandidat-testen and se-din-stemmeseddel paths. The empty-pattern front-page route comes last and
 * catches only the site root.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.FV2016.Web
{
    public class MvcRouteConfig
    {
        public static void RegisterMvcRoutes(RouteCollection routes)
        {
            // Candidate detail page
            routes.MapRoute("Candidate",
                            "kandidater/{name}/{id}",
                            new { controller = "Candidate", action = "Candidate", id = 0 });

            // A four-segment URL such as kandidater/some-name/42/billede has too many segments for
            // the three-segment Candidate route above, so it lands here. Because that route gives
            // id a default of 0, kandidater/some-name alone still matches Candidate, with id 0.
            routes.MapRoute("CandidateImage",
                            "kandidater/{name}/{id}/billede",
                            new { controller = "Candidate", action = "ImageById", id = 0 });

            // Constituency house numbers
            routes.MapRoute("ConstituencyHouseNumber",
                            "housenumbers/{postcode}/{streetname}/{housenumber}",
                            new { controller = "Constituency", action = "HouseNumbers", postcode = UrlParameter.Optional, streetname = UrlParameter.Optional, housenumber = UrlParameter.Optional });

            // A bare se-din-stemmeseddel URL stops here at Constituency.Index. The later result
            // route, whose constituencySlug is optional, therefore only receives requests that
            // carry a slug.
            routes.MapRoute("Se din stemmeseddel",
                            "se-din-stemmeseddel",
                            new { controller = "Constituency", action = "Index" }
            );

            // For live page's Q&A comments
            routes.MapRoute("LivePageQAComment",
                            "livepageqacomment/{id}/{username}/{comment}",
                            new { controller = "LivePageQAComment", action = "Index", id = UrlParameter.Optional, username = UrlParameter.Optional, comment = UrlParameter.Optional }
            );

            // Live page
            routes.MapRoute("Live",
                            "live",
                            new { controller = "Article", action = "Live" }
            );

            // Candidate list for constituency page 
            routes.MapRoute("Se din stemmeseddel result",
                            "se-din-stemmeseddel/{constituencySlug}",
                            new { controller = "CandidateList", action = "Index", constituencySlug = UrlParameter.Optional }
            );

            // Candidate test
            routes.MapRoute("Match",
                            "kandidat-testen",
                            new { controller = "Match", action = "Index", candidateId = UrlParameter.Optional }
            );
            // Registered before MatchCandidate so that the fixed del-resultat segment is not
            // captured as a candidateId. For example, kandidat-testen/del-resultat/7/85 reaches
            // ShareMatchResult with candidateId 7 and result 85.
            routes.MapRoute("ShareMatch",
                            "kandidat-testen/del-resultat/{candidateId}/{result}",
                            new { controller = "Match", action = "ShareMatchResult" }
            );
            // constituencySlug has no default here, so kandidat-testen/resultat without a slug
            // fails this route and falls through to MatchCandidate with candidateId "resultat".
            routes.MapRoute("Match-Resultat",
                "kandidat-testen/resultat/{constituencySlug}/{candidateId}",
                new { controller = "Match", action = "Result", candidateId = UrlParameter.Optional }
            );

            // Mimer annex
            routes.MapRoute("Min-regering",
                            "min-regering",
                            new { controller = "CustomArticles", action = "CreateGovernment" }
            );

            routes.MapRoute("Min-regering-mobile",
                            "min-regering-mobil",
                            new { controller = "CustomArticles", action = "CreateGovernmentMobile" }
            );

            routes.MapRoute("Meningsmaaling",
                "meningsmaalinger",
                new { controller = "CustomArticles", action = "Meningsmaalinger" }
            );
            routes.MapRoute("Vaelgervandringer",
                "vaelgervandringer",
                new { controller = "CustomArticles", action = "Vaelgervandringer" }
            );
            routes.MapRoute("Plakatgenerator",
                "plakat",
                new { controller = "CustomArticles", action = "Poster" }
            );


            // With candidateId optional, this pattern also matches bare kandidat-testen, but the
            // earlier Match route already takes that URL. In practice this route serves
            // single-segment ids such as kandidat-testen/12.
            routes.MapRoute("MatchCandidate",
                "kandidat-testen/{candidateId}",
                new { controller = "Match", action = "Index", candidateId = UrlParameter.Optional });

            routes.MapRoute("BannerCandidatesJson",
                "bannercandidates",
                new { controller = "ExternalModules", action = "GetTopBannerCandidates"}
            );

            //RUN
            routes.MapRoute(
                "ResultPage",
                "resultat",
                new { controller = "CustomArticles", action = "ResultPage" }
            );

            //RUN
            routes.MapRoute(
                "ElectedPage",
                "resultat/valgte",
                new { controller = "CustomArticles", action = "ElectedPage" }
            );

            //RUN
            routes.MapRoute(
                "ResultHistory",
                "resultat/historik",
                new { controller = "CustomArticles", action = "ResultHistory" }
            );

            //TEST
            routes.MapRoute(
                "ResultPage TEST",
                "resultat-test",
                new { controller = "CustomArticles", action = "ResultPage" }
            );

            //TEST
            routes.MapRoute(
                "ElectedPage TEST",
                "resultat-test/valgte",
                new { controller = "CustomArticles", action = "ElectedPage" }
            );

            //TEST
            routes.MapRoute(
                "ResultHistory TEST",
                "resultat-test/historik",
                new { controller = "CustomArticles", action = "ResultHistory" }
            );

            //On election day
            routes.MapRoute(
                "Live-on-election-day",
                "live-valg",
                new { controller = "Article", action = "Live" }
            );

            routes.MapRoute("MobileLandingPAge",
                            "find-din-valgkreds",
                            new { controller = "Constituency", action = "MobileLandingPage", constituencySlug = UrlParameter.Optional});

            // For result notification
            routes.MapRoute("ResultNotification",
                            "resultattilmelding",
                            new { controller = "ResultNotification", action = "Index" }
            );

            // Sitemap
            routes.MapRoute("Sitemap",
                            "sitemap",
                            new { controller = "Sitemap", action = "Index" }
            );

            // CandidateLinkInfo
            routes.MapRoute("CandidateLinkInfo",
                            "candidatelinkinfo",
                            new { controller = "CandidateLinkInfo", action = "Index" }
            );

            // TestTime
            routes.MapRoute("TestTime",
                            "testtime",
                            new { controller = "TestTime", action = "Index" }
            );

            // Generic fallback for any services/controller/action path. The specific
            // services/externalmodules routes that RouteConfig adds earlier win over it, and
            // through the defaults a bare services URL goes to Frontpage.Index.
            routes.MapRoute("General-service-route",
                "services/{controller}/{action}",
                new { controller = "Frontpage", action = "Index", id = UrlParameter.Optional }
            );

            // EVVEVAN.Politik start
            routes.MapRoute("Frontpage-index",
                            "index",
                            new { controller = "Frontpage", action = "Index" }
            );

            // The empty pattern matches only the site root, and it is registered last, so every
            // more specific route above is tried first.
            routes.MapRoute("Frontpage-no-index",
                            "",
                            new { controller = "Frontpage", action = "Index" }
            );
        }
    }
}
