using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web.Components.Candidate.Model.Helpers
{
    public static class ElectionMappingExtensions
    {
        private static readonly Regex LinkPattern = new Regex(@"\[(?<text>[^\]]*)\]\([^)]*\)");

        /// <summary>The value with a leading "#".</summary>
        public static string AddHash(this string value)
        {
            return "#" + value;
        }

        /// <summary>The value with a leading "#", unless it is null or empty.</summary>
        public static string AddHashToNonEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : value.AddHash();
        }

        /// <summary>The value, or defaultValue when the value is null or empty.</summary>
        public static string MapNoneEmptyOrDefault(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The value with each word capitalised and the rest in lower case.</summary>
        public static string ToTitleCase(this string value)
        {
            return value == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
        }

        /// <summary>Select, as a list.</summary>
        public static List<TResult> SelectList<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return source.Select(selector).ToList();
        }

        /// <summary>The paragraphs' text, one line each, with each link [text](type:id) reduced to its text.</summary>
        public static string ToPlainText(this IEnumerable<ParagraphElement> paragraphs)
        {
            return string.Join("\n", paragraphs.Select(p => LinkPattern.Replace(p.Text ?? string.Empty, "${text}")));
        }

        /// <summary>The items of the wrapper's components of type TComponent.</summary>
        public static List<TItem> ConvertArticleComponentBases<TComponent, TItem>(this ArticleWrapper wrapper)
            where TComponent : ItemListComponent<TItem>
        {
            return wrapper.ArticleComponentBases.OfType<TComponent>().SelectMany(c => c.Items).ToList();
        }

        /// <summary>The values, for a TResponse, that values gives for each item of the wrapper's components of type TComponent, concatenated.</summary>
        public static List<object> ConvertArticleComponentBasesToListValues<TComponent, TItem, TResponse>(this ArticleWrapper wrapper, Func<TItem, IEnumerable<object>> values)
            where TComponent : ItemListComponent<TItem>
        {
            return wrapper.ConvertArticleComponentBases<TComponent, TItem>().SelectMany(values).ToList();
        }
    }
}
