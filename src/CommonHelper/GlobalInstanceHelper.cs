using System;
using System.Collections.Generic;

namespace CommonHelper
{
    /// <summary>
    /// Instances the host program makes available to the library, one per type, for example its
    /// <see cref="IMessageOutput"/>.
    /// </summary>
    public static class GlobalInstanceHelper
    {
        private static readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();
        private static readonly object _lock = new object();

        /// <summary>
        /// Registers <paramref name="instance"/> as the instance of <typeparamref name="T"/>,
        /// replacing any earlier one.
        /// </summary>
        public static void Register<T>(T instance)
        {
            lock (_lock)
            {
                _instances[typeof(T)] = instance;
            }
        }

        /// <summary>
        /// The registered instance of <typeparamref name="T"/>, or null (default) when none is.
        /// </summary>
        public static T Resolve<T>()
        {
            lock (_lock)
            {
                object instance;
                if (_instances.TryGetValue(typeof(T), out instance) && instance is T)
                {
                    return (T)instance;
                }

                return default(T);
            }
        }
    }
}
