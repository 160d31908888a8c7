// Stand-in for the uFrame IOC container (uFrame.IOC): instances registered by type and optional name,
// [Inject] / [Inject("Name")] filled on properties and fields, CreateInstance that creates and injects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public interface IUFrameContainer
    {
        /// <summary>Registers (or replaces) the instance under the type and name (null = unnamed).</summary>
        void RegisterInstance(Type type, object instance, string name = null);
        void RegisterInstance<TBase>(TBase instance, string name = null);
        bool IsRegistered(Type type, string name = null);
        /// <summary>The instance registered under exactly this type and name; else the first one
        /// registered under this name whose instance is assignable to the type; else null.</summary>
        object Resolve(Type type, string name = null);
        T Resolve<T>(string name = null) where T : class;
        /// <summary>Every distinct registered instance assignable to T, in registration order.</summary>
        IEnumerable<T> ResolveAll<T>();
        /// <summary>Fills the [Inject] properties and fields of obj; members with nothing registered keep their value.</summary>
        void Inject(object obj);
        object CreateInstance(Type type, params object[] constructorArgs);
    }

    public class UFrameContainer : IUFrameContainer
    {
        readonly List<KeyValuePair<(Type Type, string Name), object>> _entries = new List<KeyValuePair<(Type, string), object>>();

        public UFrameContainer()
        {
            RegisterInstance<IUFrameContainer>(this);
        }

        public void RegisterInstance(Type type, object instance, string name = null)
        {
            var key = (type, name);
            _entries.RemoveAll(e => e.Key.Equals(key));
            _entries.Add(new KeyValuePair<(Type, string), object>(key, instance));
        }

        public void RegisterInstance<TBase>(TBase instance, string name = null)
        {
            RegisterInstance(typeof(TBase), instance, name);
        }

        public bool IsRegistered(Type type, string name = null)
        {
            return _entries.Any(e => e.Key.Type == type && e.Key.Name == name);
        }

        public object Resolve(Type type, string name = null)
        {
            foreach (var e in _entries)
                if (e.Key.Type == type && e.Key.Name == name) return e.Value;
            foreach (var e in _entries)
                if (e.Key.Name == name && type.IsInstanceOfType(e.Value)) return e.Value;
            return null;
        }

        public T Resolve<T>(string name = null) where T : class
        {
            return Resolve(typeof(T), name) as T;
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            return _entries.Select(e => e.Value).OfType<T>().Distinct().ToList();
        }

        public void Inject(object obj)
        {
            if (obj == null) return;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var p in obj.GetType().GetProperties(flags))
            {
                var attr = (InjectAttribute)Attribute.GetCustomAttribute(p, typeof(InjectAttribute), true);
                if (attr == null || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                var value = Resolve(p.PropertyType, attr.Name);
                if (value != null) p.SetValue(obj, value);
            }
            foreach (var f in obj.GetType().GetFields(flags))
            {
                var attr = (InjectAttribute)Attribute.GetCustomAttribute(f, typeof(InjectAttribute), true);
                if (attr == null || f.IsInitOnly) continue;
                var value = Resolve(f.FieldType, attr.Name);
                if (value != null) f.SetValue(obj, value);
            }
        }

        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            var obj = constructorArgs != null && constructorArgs.Length > 0
                ? Activator.CreateInstance(type, constructorArgs)
                : Activator.CreateInstance(type);
            Inject(obj);
            return obj;
        }
    }
}
