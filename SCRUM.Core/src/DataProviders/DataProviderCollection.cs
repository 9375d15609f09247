using System;
using System.Configuration.Provider;

namespace SCRUM.Core.DataProviders
{
    /// <summary>
    /// DataProvider Collection
    /// </summary>
    public class DataProviderCollection : ProviderCollection
    {
        /// <summary>
        /// Gets a DataProvider
        /// </summary>
        /// <param name="name">The DataProvider to get</param>
        /// <value>The DataProvider</value>
        public new DataProvider this[string name]
        {
            get
            {
                // Cast is safe to rely on because Add only accepts DataProvider instances.
                return (DataProvider)base[name];
            }
        }

        /// <summary>
        /// Adds a new DataProvider
        /// </summary>
        /// <param name="provider">The DataProvider to add</param>
        public override void Add(ProviderBase provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // Rejects any other ProviderBase so the typed indexer above never gets a wrong type.
            if (!(provider is DataProvider))
            {
                throw new ArgumentException("Invalid provider type", "provider");
            }

            base.Add(provider);
        }
    }
}
