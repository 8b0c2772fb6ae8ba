/*
 * Rewrites article paragraphs so that indexed candidate names become links of the form
 * [name](fv15candidate:id). For each paragraph it first notes names that are already linked, then
 * tags names found through the first-word index from SearchIndexCache. Last, it strips the
 * brackets from [name] markers that have no link target. A name noted or tagged in one paragraph
 * is not tagged again in that paragraph or in any later one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Routing;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web.PoliticianLink
{
    public class PoliticianLinkProcessor
    {
        private readonly SearchIndexCache _searchIndexCache;

        public PoliticianLinkProcessor(ICompositeCandidateService compositeCandidateService)
        {
            if(compositeCandidateService == null) throw new ArgumentNullException("compositeCandidateService", "compositeCandidateService cannot be null");
            _searchIndexCache = new SearchIndexCache(compositeCandidateService);
        }

        public void PostProcessArticleWrapper(RequestContext requestContext, ArticleWrapper articleWrapper)
        {
            var searchItemsDictionary = _searchIndexCache.GetSearchIndex();

            // Declared outside the paragraph loop, so it spans the whole article. It is compared
            // case-sensitively with SearchItem.Word.
            var found = new List<string>();
            var paragraphElements = articleWrapper.Body.OfType<ParagraphElement>();
            foreach (var paragraphElement in paragraphElements)
            {
                // Collects names that are already linked as [name](type:id), so they are not
                // tagged a second time. The leading space lets a link at the very start of the
                // paragraph match too.
                var linkPattern = new Regex(@"(\[(?<name>.*?)\] | \[(?<name>.*?)\]\((?<type>.*?)\:(?<id>[0-9]*?)\))");
                var ignoreMatches =
                    linkPattern.Matches(" " + paragraphElement.Text);
                foreach (Match match in ignoreMatches)
                {
                    var name = match.Groups["name"].Value;
                    var id = match.Groups["id"].Value;

                    if (!string.IsNullOrWhiteSpace(id))
                    {
                        found.Add(name);
                    }
                }


                // Split runs once on the text as it was before tagging, so the rewrites below do
                // not change which words are visited. Keys match ignoring case.
                foreach (var paragraphWord in paragraphElement.Text.Split(" ".ToCharArray()))
                {
                    if (searchItemsDictionary.ContainsKey(paragraphWord))
                    {
                        var searchItems = searchItemsDictionary[paragraphWord];
                        foreach (var searchItem in searchItems)
                        {
                            // Needs one character before the name that is not '[' and one
                            // character after it that is not ']', with an optional s between.
                            // Prefixing " " covers a name at the start of the paragraph, but a
                            // bare name at the very end has nothing after it and does not match.
                            var wordPattern = new Regex(@"[^\[]" + searchItem.Word + @"[s]{0,1}[^\]]", RegexOptions.IgnoreCase);
                            var match = wordPattern.Match(" " + paragraphElement.Text);
                            if(!match.Success || found.Contains(searchItem.Word)) continue;

                            // Drops the one boundary character matched on each side, so the
                            // matched text is the name plus any "s". Replace then rewrites every
                            // occurrence of it in the paragraph that is not inside brackets.
                            string name = match.Value.Remove(0, 1).Remove(match.Value.Length - 2);

                            Debug.WriteLine("Tagging: "+searchItem.Word);
                            // For " met Berg today" the match " Berg " gives the name "Berg", in
                            // the text's own case, and the tag [Berg](fv15candidate:12) when Id is
                            // "12".
                            string finalString  = FormatSearchItemToTag(name, searchItem);
                            // The lookarounds skip any occurrence right after '[' or right before
                            // ']', which covers names already inside links or markers.
                            paragraphElement.Text = Regex.Replace(paragraphElement.Text, @"(?<!\[)" + Regex.Escape(name) + @"(?!\])", finalString);

                            found.Add(searchItem.Word);
                        }

                    }
                }
                // This runs last because the brackets kept the [name] markers out of the patterns
                // above.
                paragraphElement.Text = CleanParagraphFromIgnoreTags(paragraphElement.Text);
            }
        }

        /// <summary>
        /// Walks from the last bracket to the first, so each removal leaves the earlier positions
        /// valid. A ']' not followed by '(' is removed along with the nearest '[' before it. For
        /// example, "a [b] c [d](x:1)" gives "a b c [d](x:1)".
        /// </summary>
        private static string CleanParagraphFromIgnoreTags(string text)
        {
            var indexer = new Dictionary<int, char>();

            var chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '[' || chars[i] == ']')
                {
                    indexer.Add(i, chars[i]);
                }
            }

            var removeOpenBracket = false;
            foreach (var keyValuePair in indexer.Reverse())
            {
                if (keyValuePair.Value == ']' && (keyValuePair.Key + 1 >= chars.Length || chars[keyValuePair.Key + 1] != '('))
                {
                    removeOpenBracket = true;
                    text = text.Remove(keyValuePair.Key, 1);
                }

                if (keyValuePair.Value == '[' && removeOpenBracket)
                {
                    removeOpenBracket = false;
                    text = text.Remove(keyValuePair.Key, 1);
                }
            }

            return text;
        }

        /// <summary>
        /// Any type other than Fv15Candidate throws, which aborts PostProcessArticleWrapper.
        /// </summary>
        private static string FormatSearchItemToTag(string name, SearchItem searchItem)
        {
            switch (searchItem.Type)
            {
                case SearchType.Fv15Candidate:
                    return string.Format("[{0}](fv15candidate:{1})", name, searchItem.Id);
                default:
                    throw new Exception("Unidentified searchitem");
            }
        }
    }

}
