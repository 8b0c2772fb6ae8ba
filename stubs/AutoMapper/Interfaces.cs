// Stand-in for AutoMapper 4's configuration interfaces, handing the mapping on to AutoMapper 8.0.0.
using System;
using System.Linq.Expressions;

namespace AutoMapper
{
    public interface IProfileExpression
    {
        IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>();
    }

    public interface IConfiguration : IProfileExpression
    {
    }

    public interface IMappingEngine
    {
        TDestination Map<TDestination>(object source);
    }

    /// <summary>
    /// AutoMapper 4's IMappingExpression has many more members, such as ReverseMap and
    /// ForSourceMember; this stub declares only these four.
    /// </summary>
    public interface IMappingExpression<TSource, TDestination>
    {
        IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions);

        IMappingExpression<TSource, TDestination> BeforeMap(Action<TSource, TDestination> beforeFunction);

        IMappingExpression<TSource, TDestination> AfterMap(Action<TSource, TDestination> afterFunction);

        IMappingExpression<TSource, TDestination> ConstructUsing(Func<TSource, TDestination> ctor);
    }

    public interface IMemberConfigurationExpression<TSource>
    {
        void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember);

        void MapFrom<TMember>(Func<TSource, object, TMember> resolver);

        void Ignore();

        void UseValue<TValue>(TValue value);

        void Condition(Func<TSource, bool> condition);

        void ResolveUsing(Func<TSource, object> resolver);
    }
}
