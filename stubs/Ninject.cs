// Stand-in for Ninject, Ninject.Modules and Ninject.Web.Common, which no registry here serves:
// only the members that the site calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;

namespace Ninject
{
    using Ninject.Modules;

    /// <summary>
    /// Builds objects by constructor injection from the bindings of the loaded modules.
    /// </summary>
    public class StandardKernel
    {
        internal readonly Dictionary<Type, Binding> Bindings = new Dictionary<Type, Binding>();

        public void Load(params Assembly[] assemblies)
        {
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && typeof(NinjectModule).IsAssignableFrom(t)))
            {
                var module = (NinjectModule)Activator.CreateInstance(type);
                module.Kernel = this;
                module.Load();
            }
        }

        /// <summary>
        /// An unbound class is built as itself; an unbound interface, abstract class, value type or
        /// string gives null.
        /// </summary>
        public object TryGet(Type service)
        {
            Binding binding;
            if (this.Bindings.TryGetValue(service, out binding))
            {
                return binding.Get(this);
            }

            return service.IsAbstract || service.IsValueType || service == typeof(string) ? null : new Binding(service).Get(this);
        }
    }

    public class Binding
    {
        internal readonly Dictionary<string, object> Arguments = new Dictionary<string, object>();
        internal Type Implementation;
        internal bool RequestScoped;

        internal Binding(Type service)
        {
            this.Implementation = service;
        }

        public Binding ToSelf()
        {
            return this;
        }

        public Binding To<T>()
        {
            this.Implementation = typeof(T);
            return this;
        }

        public Binding WithConstructorArgument(string name, object value)
        {
            this.Arguments[name] = value;
            return this;
        }

        /// <summary>
        /// Named arguments come first, then the kernel; a request-scoped instance is kept in the
        /// request's items.
        /// </summary>
        internal object Get(StandardKernel kernel)
        {
            var items = this.RequestScoped && HttpContext.Current != null ? HttpContext.Current.Items : null;
            if (items != null && items.Contains(this))
            {
                return items[this];
            }

            var constructor = this.Implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var instance = constructor.Invoke(constructor.GetParameters()
                .Select(p => this.Arguments.TryGetValue(p.Name, out var value) ? value : kernel.TryGet(p.ParameterType))
                .ToArray());
            if (items != null)
            {
                items[this] = instance;
            }

            return instance;
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        internal StandardKernel Kernel;

        public abstract void Load();

        protected Binding Bind<T>()
        {
            return this.Kernel.Bindings[typeof(T)] = new Binding(typeof(T));
        }
    }
}

namespace Ninject.Web.Common
{
    public static class RequestScopeExtensions
    {
        /// <summary>
        /// One instance per HTTP request; a new one each time outside a request.
        /// </summary>
        public static Binding InRequestScope(this Binding binding)
        {
            binding.RequestScoped = true;
            return binding;
        }
    }
}
