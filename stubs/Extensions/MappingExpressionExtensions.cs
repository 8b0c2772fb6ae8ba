// Stand-in for the maker's mapping extensions (EVVEVAN.DRCMSRedesign), over the AutoMapper 4 stand-in.
using AutoMapper;

namespace EVVEVAN.DRCMSRedesign.Presentation.Web.Extensions
{
    public static class MappingExpressionExtensions
    {
        public static IMappingExpression<TSource, TDestination> IgnoreAllMembers<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
        {
            ((MappingExpression<TSource, TDestination>)expression).IgnoreAllMembers();
            return expression;
        }
    }
}
