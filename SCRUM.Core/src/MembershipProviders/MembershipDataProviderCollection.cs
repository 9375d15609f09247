/*
 * Keeps a provider collection that accepts only MembershipDataProvider instances, so reads by name
 * come back already typed.
 */
using System;
using System.Configuration.Provider;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// A collection of MembershipDataProviders.
    /// </summary>
    public class MembershipDataProviderCollection : ProviderCollection
    {
        new public MembershipDataProvider this[string name] { get { return (MembershipDataProvider)base[name]; } }

        public override void Add(ProviderBase provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }
            // Rejecting every other ProviderBase type here is what lets the name indexer cast
            // stored entries without a type check.
            if (!(provider is MembershipDataProvider))
            {
                throw new ArgumentException("Invalid provider type", "provider");
            }
            base.Add(provider);
        }
    }
}
