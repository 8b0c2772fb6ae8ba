// Stand-in for the maker's mapping extensions (EVVEVAN.WCMS UI bindings), over the AutoMapper 4 stand-in.
using System;
using AutoMapper;

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions
{
    public static class MappingExtensions
    {
        public static IMappingExpression<TSource, TDestination> InheritMappingFromDestinationBaseType<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
        {
            ((MappingExpression<TSource, TDestination>)expression).InheritFromBase();
            return expression;
        }

        public static void TryMapFrom<TSource, TMember>(this IMemberConfigurationExpression<TSource> config, Func<TSource, TMember> resolver)
        {
            config.MapFrom((source, destination) =>
            {
                try
                {
                    return resolver(source);
                }
                catch (Exception)
                {
                    return default(TMember);
                }
            });
        }
    }
}
