/*
 * Unity lifetime manager that keeps one instance per HTTP request in HttpContext.Current.Items.
 * All managers for the same T share one slot, keyed by the type's assembly-qualified name.
 * Repeated resolutions within a request therefore get the same object, and each new request starts
 * empty.
 */
using System.Web;
using Unity.Lifetime;

namespace ProjectManageMobile
{
    public class HttpContextLifetimeManager<T> : LifetimeManager, ITypeLifetimeManager
    {
        private readonly string key = typeof(T).AssemblyQualifiedName;

        public override object GetValue(ILifetimeContainer container = null)
        {
            // Returning NoValue when the slot is empty tells Unity to build a new instance and
            // store it through SetValue.
            return HttpContext.Current.Items[key] ?? NoValue;
        }

        public override void SetValue(object newValue, ILifetimeContainer container = null)
        {
            HttpContext.Current.Items[key] = newValue;
        }

        public override void RemoveValue(ILifetimeContainer container = null)
        {
            HttpContext.Current.Items.Remove(key);
        }

        /// <summary>
        /// Each registration gets a fresh manager of the same kind, but it reads the same
        /// per-request slot because the key depends only on T.
        /// </summary>
        protected override LifetimeManager OnCreateLifetimeManager()
        {
            return new HttpContextLifetimeManager<T>();
        }
    }
}
