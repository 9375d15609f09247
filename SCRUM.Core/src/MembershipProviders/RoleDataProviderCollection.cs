/*
 * Keyed collection that accepts only RoleDataProvider entries, so the factory can look up the
 * default role provider by name.
 */
using System;
using System.Configuration.Provider;

namespace SCRUM.Core.MembershipProviders
{
    public class RoleDataProviderCollection : ProviderCollection
    {
        public new RoleDataProvider this[string name]
        {
            // An unknown name gives null, which the factory rejects.
            get { return (RoleDataProvider)base[name]; }
        }

        public override void Add(ProviderBase provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");
            // This check keeps the indexer's cast from failing.
            if (!(provider is RoleDataProvider))
                throw new ArgumentException("Invalid provider type", "provider");
            base.Add(provider);
        }
    }
}
