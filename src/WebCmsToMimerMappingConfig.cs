/*
 * Registers WebCMS-to-Mimer mappings for the election site's pages, one per path. Each mapping
 * starts from BaseValg2015Mapping, which builds a new object holding the path, the list mappings
 * and a fixed id. Each page then sets its own Title and PostingGuid before the mapping is handed
 * to WebCmsToMimerMappingCollection.RegisterMappings.
 */
using System;
using System.Collections.Generic;
using EVVEVAN.FV2016.Service.Models.Mimer;

namespace EVVEVAN.FV2016.Web
{
    public static class WebCmsToMimerMappingConfig
    {
        public static void RegisterMappings()
        {
            // The index page is the only path here under a valg2015 prefix. The other mappings use
            // root-level paths that line up with routes in MvcRouteConfig, such as /live and
            // /kandidat-testen.
            var indexMapping = BaseValg2015Mapping("/valg2015/index");
            indexMapping.Title = "Valg 2015 Forside";
            indexMapping.PostingGuid = "{b9107ecf-6545-487e-8543-5cc96a179199}";
            WebCmsToMimerMappingCollection.RegisterMappings(indexMapping);

            var liveMapping = BaseValg2015Mapping("/live");
            liveMapping.Title = "Live";
            liveMapping.PostingGuid = "{e34b21ad-4f72-46f3-8704-1ecd9d070ea3}";
            WebCmsToMimerMappingCollection.RegisterMappings(liveMapping);

            var testMapping = BaseValg2015Mapping("/kandidat-testen");
            testMapping.Title = "Kandidat-testen";
            testMapping.PostingGuid = "{942f6ecc-b299-4d0a-89e8-3b4f9db389b3}";
            WebCmsToMimerMappingCollection.RegisterMappings(testMapping);

            var resultMapping = BaseValg2015Mapping("/resultat");
            resultMapping.Title = "Resultater";
            resultMapping.PostingGuid = "{942f6ecc-b299-4d0a-89e8-3b4faaa389b3}";
            WebCmsToMimerMappingCollection.RegisterMappings(resultMapping);

            var resultValgteMapping = BaseValg2015Mapping("/resultat/valgte");
            resultValgteMapping.Title = "Valgte";
            resultValgteMapping.PostingGuid = "{942f6ecc-b299-4d0a-89e8-3b4fbbb389b3}";
            WebCmsToMimerMappingCollection.RegisterMappings(resultValgteMapping);

            var stemmesedelMapping = BaseValg2015Mapping("/se-din-stemmeseddel");
            stemmesedelMapping.Title = "Se din stemmeseddel";
            stemmesedelMapping.PostingGuid = "{1b36b948-04fc-4b56-bbf3-7b6e2a5c8b53}";
            WebCmsToMimerMappingCollection.RegisterMappings(stemmesedelMapping);

            var meningsmaalingerMapping = BaseValg2015Mapping("/meningsmaalinger");
            meningsmaalingerMapping.Title = "Meningsmålinger";
            meningsmaalingerMapping.PostingGuid = "{01498cc1-f869-4635-934d-2227806b3400}";
            WebCmsToMimerMappingCollection.RegisterMappings(meningsmaalingerMapping);

            var vaelgervandringerMapping = BaseValg2015Mapping("/vaelgervandringer");
            vaelgervandringerMapping.Title = "Vælgervandringer";
            vaelgervandringerMapping.PostingGuid = "{7567ed66-7852-4815-904e-ad5ccedc4b27}";
            WebCmsToMimerMappingCollection.RegisterMappings(vaelgervandringerMapping);

            var regeringMapping = BaseValg2015Mapping("/min-regering");
            regeringMapping.Title = "Min regering";
            regeringMapping.PostingGuid = "{fb7fd873-c61f-4437-a3b9-93771fa4280a}";
            WebCmsToMimerMappingCollection.RegisterMappings(regeringMapping);

            var candidateMapping = BaseValg2015Mapping("/kandidater");
            candidateMapping.Title = "Kandidat";
            candidateMapping.PostingGuid = "{fb7fd873-c61f-4437-a3b9-93771fa4280b}";
            WebCmsToMimerMappingCollection.RegisterMappings(candidateMapping);

            var plakatMapping = BaseValg2015Mapping("/plakat");
            plakatMapping.Title = "Plakat";
            plakatMapping.PostingGuid = "{fb7fd873-c61f-4437-a3b9-93771fa4280b}";
            WebCmsToMimerMappingCollection.RegisterMappings(plakatMapping);
        }

        /// <summary>
        /// Every call builds a new mapping and a new tree of lists, so the pages registered above
        /// never share list instances.
        /// </summary>
        private static WebCmsToMimerMapping BaseValg2015Mapping(string path, Guid? mimerArticleId = null)
        {
            // These fixed ids are reused below. The first feeds three AgentLists and the mapping
            // constructor; the second feeds the other two AgentLists.
            var rsOppositionId = new Guid("44f56784-2715-45a7-81ff-e4ea21887a30");
            var aca2010CreatorId = new Guid("cb361b66-3a32-4cea-ae23-3c1eba2db3fd");

            // Each entry names a list key. A CompoundList groups a PriorityList and an AgentList
            // under one name, and the numeric PriorityList arguments and the media_band string
            // array are passed through as given.
            var customListMappings = new List<ListMapping>
            {
                new CompoundList("fv_prioritized_news", new List<ListMapping>()
                {
                    new PriorityList("valg2015-prioritered", 1996),
                    new AgentList("valg2015-seneste", rsOppositionId)
                }),
                new AgentList("fv_latest_news",rsOppositionId),
                new PriorityList("fv_focusbands", 2441),
                new AgentList("2012nytdesign_seneste", aca2010CreatorId),
                new AgentList("media_band", rsOppositionId, new[]{"Video"}),
                new PriorityList("2012nytdesign_vi_foelger", 1601),
                new CompoundList("2012nytdesign_prioriterede", new List<ListMapping>
                {
                    new PriorityList("nyheder-prioriterede", 611),
                    new AgentList("nyheder-seneste", aca2010CreatorId),
                }),
            };

            // No caller passes mimerArticleId, so the ?? fallback applies to every registered
            // mapping.
            return new WebCmsToMimerMapping(path, mimerArticleId ?? Guid.Empty, rsOppositionId)
            {
                SiteUrl = "http://www.broadcaster.example/nyheder/politik/valg2015",
                
                ListMappings = customListMappings
            };
        }
    }
}
