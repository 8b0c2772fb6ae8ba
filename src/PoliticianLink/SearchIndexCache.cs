/*
 * Keeps a candidate name index in static fields, so every instance shares it, and treats it as
 * expired after 30 minutes. GetSearchIndex loads the index on the calling thread while it is
 * empty. Otherwise it returns the current index at once and, when the index has expired, starts a
 * background reload. LoadSearchItems drops names that are shared by more than one candidate and
 * keys each list by the name's first word.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Models;

namespace EVVEVAN.FV2016.Web.PoliticianLink
{
    public class SearchIndexCache
    {
        // Cache
        private readonly ICompositeCandidateService _compositeCandidateService;
        /// <summary>
        /// Keys compare ignoring case. A reload replaces the whole dictionary; the code never edits
        /// it in place.
        /// </summary>
        private static IDictionary<string, List<SearchItem>> _searchCache = new SortedDictionary<string, List<SearchItem>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Starts at DateTime.MinValue, so the first call finds the index expired.
        /// </summary>
        private static DateTime _lastSearchIndexLoad;
        /// <summary>
        /// 60 * 30 seconds, which is 30 minutes.
        /// </summary>
        private static readonly TimeSpan SearchIndexCacheTime = new TimeSpan(0, 0, 60 * 30);

        public SearchIndexCache(ICompositeCandidateService compositeCandidateService)
        {
            _compositeCandidateService = compositeCandidateService;
        }

        public IDictionary<string, List<SearchItem>> GetSearchIndex()
        {
            //Load syncronized
            if (_lastSearchIndexLoad.Add(SearchIndexCacheTime) < DateTime.Now && !_searchCache.Any())
            {
                _lastSearchIndexLoad = DateTime.Now;
                try
                {
                    _searchCache = LoadSearchItems();
                }
                catch (Exception)
                {
                    // Lets the next call load again.
                    _lastSearchIndexLoad = DateTime.MinValue;
                }
                return _searchCache;
            }

            //Load new on background thread
            if (_lastSearchIndexLoad.Add(SearchIndexCacheTime) < DateTime.Now)
            {
                _lastSearchIndexLoad = DateTime.Now;
                Func<IDictionary<string, List<SearchItem>>> loader = LoadSearchItems;
                loader.BeginInvoke(callback =>
                {
                    try
                    {
                        _searchCache = loader.EndInvoke(callback);
                    }
                    catch (Exception)
                    {
                        ;
                    }
                },null);
            }

            // return (old) cache
            return _searchCache;
        }

        /// <summary>
        /// Candidates with the same Id count once.
        /// </summary>
        private IDictionary<string, List<SearchItem>> LoadSearchItems()
        {
            const SearchType candidateSearchType = SearchType.Fv15Candidate;

            var searchItems = new List<SearchItem>{};

            var candidates =
                AutoMapper.Mapper.Map<List<SearchItem>>(
                    _compositeCandidateService.GetCandidates(false)
                        .GroupBy(c => c.Id)
                        .Select(g => g.FirstOrDefault())).Select(c =>
                        {
                            c.Type = candidateSearchType;
                            return c;
                        }).ToList();
            searchItems.AddRange(candidates);

            // use list, for select to have effect
            var ambiguousSearchWords = searchItems.Select(a => new
            {
                word = a.Word,
                count = searchItems.Count(b => b.Word == a.Word)
            }).Where(a => a.count > 1).ToList();

            // A Word shared by two or more items, compared case-sensitively, is left out entirely
            // rather than kept once.
            var searchItemsWithoutAmbiguousSearchItems = searchItems.Where(
                a => !ambiguousSearchWords.Any(b => b.word == a.Word));

            // Group by first word
            var sortedDict = new SortedDictionary<string, List<SearchItem>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var searchItem in searchItemsWithoutAmbiguousSearchItems)
            {
                // The key is the text before the first space, so "Ab Cd" goes under "Ab". Keys
                // that differ only in case share one list.
                var key = searchItem.Word.Split(" ".ToCharArray()).First();

                List<SearchItem> list;
                if (!sortedDict.TryGetValue(key, out list))
                {
                    list = new List<SearchItem>();
                    sortedDict[key] = list;
                }

                list.Add(searchItem);
            }

            return sortedDict;
        }

    }
}
