// Stand-in for AutoMapper 4's member options: records one member's settings (later settings win) for AutoMapper 8.0.0.
extern alias AM8;

using System;
using System.Linq.Expressions;

namespace AutoMapper
{
    internal sealed class MemberOptions<TSource> : IMemberConfigurationExpression<TSource>
    {
        private SourceSpec _source;
        private Func<TSource, bool> _condition;
        private bool _ignored;

        public void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember)
        {
            SetSource(new ExpressionSource<TMember>(sourceMember));
        }

        public void MapFrom<TMember>(Func<TSource, object, TMember> resolver)
        {
            SetSource(new FuncSource<TMember>(resolver));
        }

        public void Ignore()
        {
            _ignored = true;
            _source = null;
        }

        public void UseValue<TValue>(TValue value)
        {
            SetSource(new FuncSource<TValue>((s, d) => value));
        }

        public void Condition(Func<TSource, bool> condition)
        {
            _condition = condition;
        }

        public void ResolveUsing(Func<TSource, object> resolver)
        {
            SetSource(new FuncSource<object>((s, d) => resolver(s)));
        }

        internal void ApplyTo<TDestination>(AM8::AutoMapper.IMemberConfigurationExpression<TSource, TDestination, object> options)
        {
            if (_ignored)
            {
                options.Ignore();
                return;
            }
            if (_condition != null)
            {
                options.PreCondition(_condition);
            }
            if (_source != null)
            {
                _source.ApplyTo(options);
            }
        }

        private void SetSource(SourceSpec source)
        {
            _ignored = false;
            _source = source;
        }

        private abstract class SourceSpec
        {
            internal abstract void ApplyTo<TDestination>(AM8::AutoMapper.IMemberConfigurationExpression<TSource, TDestination, object> options);
        }

        private sealed class ExpressionSource<TMember> : SourceSpec
        {
            private readonly Expression<Func<TSource, TMember>> _expression;

            internal ExpressionSource(Expression<Func<TSource, TMember>> expression)
            {
                _expression = expression;
            }

            internal override void ApplyTo<TDestination>(AM8::AutoMapper.IMemberConfigurationExpression<TSource, TDestination, object> options)
            {
                options.MapFrom(_expression);
            }
        }

        private sealed class FuncSource<TMember> : SourceSpec
        {
            private readonly Func<TSource, object, TMember> _resolver;

            internal FuncSource(Func<TSource, object, TMember> resolver)
            {
                _resolver = resolver;
            }

            internal override void ApplyTo<TDestination>(AM8::AutoMapper.IMemberConfigurationExpression<TSource, TDestination, object> options)
            {
                var resolver = _resolver;
                Func<TSource, TDestination, TMember> mapping = (s, d) => resolver(s, d);
                options.MapFrom(mapping);
            }
        }
    }
}
