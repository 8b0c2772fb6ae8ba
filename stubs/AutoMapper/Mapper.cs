// Stand-in for AutoMapper 4's static Mapper, handing the mapping on to AutoMapper 8.0.0.
extern alias AM8;

using System;
using System.Collections.Generic;

namespace AutoMapper
{
    /// <summary>
    /// AutoMapper 4's static Mapper also has members such as AssertConfigurationIsValid, Reset and
    /// DynamicMap; this stub offers only Initialize, CreateMap, two Map overloads and Engine.
    /// </summary>
    public static class Mapper
    {
        private static readonly object Sync = new object();
        private static readonly List<Action<AM8::AutoMapper.IMapperConfigurationExpression>> RawConfigurations = new List<Action<AM8::AutoMapper.IMapperConfigurationExpression>>();
        private static readonly IMappingEngine EngineInstance = new MappingEngine();
        private static ConfigurationStore _store = new ConfigurationStore();
        private static volatile AM8::AutoMapper.IMapper _mapper;

        public static IMappingEngine Engine
        {
            get { return EngineInstance; }
        }

        public static void Initialize(Action<IConfiguration> action)
        {
            lock (Sync)
            {
                _store = new ConfigurationStore();
                RawConfigurations.Clear();
                _mapper = null;
                action(_store);
            }
        }

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            lock (Sync)
            {
                return _store.CreateMap<TSource, TDestination>();
            }
        }

        public static TDestination Map<TDestination>(object source)
        {
            return GetMapper().Map<TDestination>(source);
        }

        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            return GetMapper().Map(source, destination);
        }

        // Hook for other stand-ins in this assembly: adds raw AutoMapper 8 configuration, kept until the next Initialize.
        internal static void AddRawConfiguration(Action<AM8::AutoMapper.IMapperConfigurationExpression> configure)
        {
            Change(() => RawConfigurations.Add(configure));
        }

        internal static void Change(Action change)
        {
            lock (Sync)
            {
                change();
                _mapper = null;
            }
        }

        private static AM8::AutoMapper.IMapper GetMapper()
        {
            var mapper = _mapper;
            if (mapper != null)
            {
                return mapper;
            }
            lock (Sync)
            {
                if (_mapper == null)
                {
                    var store = _store;
                    var configuration = new AM8::AutoMapper.MapperConfiguration(cfg =>
                    {
                        store.Apply(cfg);
                        foreach (var raw in RawConfigurations)
                        {
                            raw(cfg);
                        }
                    });
                    _mapper = configuration.CreateMapper();
                }
                return _mapper;
            }
        }

        /// <summary>
        /// Offers only Map&lt;TDestination&gt;(object) and forwards it to the static Mapper,
        /// whereas AutoMapper 4's mapping engine has many more Map overloads.
        /// </summary>
        private sealed class MappingEngine : IMappingEngine
        {
            public TDestination Map<TDestination>(object source)
            {
                return Mapper.Map<TDestination>(source);
            }
        }
    }

    internal sealed class ConfigurationStore : IConfiguration
    {
        private readonly List<TypeMapRegistration> _maps = new List<TypeMapRegistration>();
        private readonly Dictionary<Tuple<Type, Type>, TypeMapRegistration> _byTypes = new Dictionary<Tuple<Type, Type>, TypeMapRegistration>();

        public IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            IMappingExpression<TSource, TDestination> result = null;
            Mapper.Change(() =>
            {
                var key = Tuple.Create(typeof(TSource), typeof(TDestination));
                TypeMapRegistration existing;
                if (!_byTypes.TryGetValue(key, out existing))
                {
                    existing = new MappingExpression<TSource, TDestination>(this);
                    _byTypes.Add(key, existing);
                    _maps.Add(existing);
                }
                result = (IMappingExpression<TSource, TDestination>)existing;
            });
            return result;
        }

        internal TypeMapRegistration Find(Type source, Type destination)
        {
            TypeMapRegistration map;
            return _byTypes.TryGetValue(Tuple.Create(source, destination), out map) ? map : null;
        }

        internal void Apply(AM8::AutoMapper.IMapperConfigurationExpression cfg)
        {
            foreach (var map in _maps)
            {
                map.Apply(cfg);
            }
        }
    }
}
