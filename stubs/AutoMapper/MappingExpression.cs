// Stand-in for AutoMapper 4's mapping expression: records one map and replays it into AutoMapper 8.0.0 at build time.
extern alias AM8;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
    internal abstract class TypeMapRegistration
    {
        internal abstract void Apply(AM8::AutoMapper.IMapperConfigurationExpression cfg);
    }

    internal interface IInheritableMap<TSource>
    {
        void Collect(Dictionary<string, MemberOptions<TSource>> members, List<Action<object, object>> before, List<Action<object, object>> after);
    }

    internal sealed class MappingExpression<TSource, TDestination> : TypeMapRegistration, IMappingExpression<TSource, TDestination>, IInheritableMap<TSource>
    {
        private readonly ConfigurationStore _store;
        private readonly Dictionary<string, MemberOptions<TSource>> _members = new Dictionary<string, MemberOptions<TSource>>();
        private readonly List<Action<object, object>> _before = new List<Action<object, object>>();
        private readonly List<Action<object, object>> _after = new List<Action<object, object>>();
        private Func<TSource, TDestination> _ctor;
        private string _invalidMember;
        private bool _inheritFromBase;
        private bool _ignoreAllMembers;

        internal MappingExpression(ConfigurationStore store)
        {
            _store = store;
        }

        public IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions)
        {
            Mapper.Change(() =>
            {
                var name = GetMemberName(destinationMember);
                if (name == null)
                {
                    // An expression that is not a top-level property or field of the destination
                    // is only recorded here, and the first one recorded throws its
                    // ArgumentException later, in Apply, when the configuration is built;
                    // AutoMapper 4 throws at the ForMember call itself.
                    _invalidMember = _invalidMember ?? destinationMember.ToString();
                    return;
                }
                MemberOptions<TSource> options;
                if (!_members.TryGetValue(name, out options))
                {
                    options = new MemberOptions<TSource>();
                    _members.Add(name, options);
                }
                memberOptions(options);
            });
            return this;
        }

        public IMappingExpression<TSource, TDestination> BeforeMap(Action<TSource, TDestination> beforeFunction)
        {
            Mapper.Change(() => _before.Add((s, d) => beforeFunction((TSource)s, (TDestination)d)));
            return this;
        }

        public IMappingExpression<TSource, TDestination> AfterMap(Action<TSource, TDestination> afterFunction)
        {
            Mapper.Change(() => _after.Add((s, d) => afterFunction((TSource)s, (TDestination)d)));
            return this;
        }

        public IMappingExpression<TSource, TDestination> ConstructUsing(Func<TSource, TDestination> ctor)
        {
            Mapper.Change(() => _ctor = ctor);
            return this;
        }

        internal void InheritFromBase()
        {
            Mapper.Change(() => _inheritFromBase = true);
        }

        internal void IgnoreAllMembers()
        {
            Mapper.Change(() => _ignoreAllMembers = true);
        }

        // Base map's settings first (nearest mapped base type of TDestination, itself resolved recursively), then this map's, which win per member.
        public void Collect(Dictionary<string, MemberOptions<TSource>> members, List<Action<object, object>> before, List<Action<object, object>> after)
        {
            if (_inheritFromBase)
            {
                for (var type = typeof(TDestination).BaseType; type != null; type = type.BaseType)
                {
                    var baseMap = _store.Find(typeof(TSource), type) as IInheritableMap<TSource>;
                    if (baseMap != null)
                    {
                        baseMap.Collect(members, before, after);
                        break;
                    }
                }
            }
            foreach (var member in _members)
            {
                members[member.Key] = member.Value;
            }
            before.AddRange(_before);
            after.AddRange(_after);
        }

        internal override void Apply(AM8::AutoMapper.IMapperConfigurationExpression cfg)
        {
            if (_invalidMember != null)
            {
                throw new ArgumentException("Custom configuration for members is only supported for top-level individual members on a type: "
                    + _invalidMember + " (map " + typeof(TSource) + " -> " + typeof(TDestination) + ").");
            }
            var members = new Dictionary<string, MemberOptions<TSource>>();
            var before = new List<Action<object, object>>();
            var after = new List<Action<object, object>>();
            Collect(members, before, after);

            var map = cfg.CreateMap<TSource, TDestination>();
            foreach (var member in members)
            {
                var options = member.Value;
                map.ForMember(member.Key, o => options.ApplyTo(o));
            }
            foreach (var action in before)
            {
                var beforeAction = action;
                map.BeforeMap((s, d) => beforeAction(s, d));
            }
            foreach (var action in after)
            {
                var afterAction = action;
                map.AfterMap((s, d) => afterAction(s, d));
            }
            if (_ctor != null)
            {
                var ctor = _ctor;
                map.ConstructUsing((s, context) => ctor(s));
            }
            if (_ignoreAllMembers)
            {
                map.ForAllOtherMembers(o => o.Ignore());
            }
        }

        private static string GetMemberName(Expression<Func<TDestination, object>> destinationMember)
        {
            var body = destinationMember.Body;
            while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked || body.NodeType == ExpressionType.TypeAs)
            {
                body = ((UnaryExpression)body).Operand;
            }
            var member = body as MemberExpression;
            if (member == null || member.Expression != destinationMember.Parameters[0] || !(member.Member is PropertyInfo || member.Member is FieldInfo))
            {
                return null;
            }
            return member.Member.Name;
        }
    }
}
