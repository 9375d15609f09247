using System.Configuration.Provider;
using System.Web.Configuration;

namespace SCRUM.Core.DataProviders
{
    /// <summary>
    /// This class is based on ProviderFactory of Community Server project. It defines a default data provider(s) and loads data providers defined in web.config
    /// </summary>
    public static class ProviderFactory
    {
        private static DataProvider provider;
        private static DataProviderCollection providers;
        private static object lockObject = new object();

        /// <summary>
        /// Every read calls LoadProviders. After the first successful load, that costs only one
        /// null check.
        /// </summary>
        public static DataProvider Provider
        {
            get
            {
                LoadProviders();
                return provider;
            }
        }

        public static DataProviderCollection Providers
        {
            get
            {
                LoadProviders();
                return providers;
            }
        }

        public static void LoadProviders()
        {
            // This check takes no lock, so the common path stays cheap. The second check inside
            // the lock is needed because another thread may have finished loading while this one
            // waited.
            if (provider == null)
            {
                lock(lockObject)
                {
                    if (provider == null)
                    {
                        // Load registered providers and point provider
                        // to the default provider
                        DataProviderSection section = (DataProviderSection)System.Configuration.ConfigurationManager.GetSection("DataEngine/dataProvider");
                        providers = new DataProviderCollection();

                        ProvidersHelper.InstantiateProviders(section.Providers, providers, typeof(DataProvider));
                        // A default name with no matching entry gives null here, not an exception.
                        // The check below turns that into ProviderException and leaves provider
                        // null, so the next access tries again.
                        provider = providers[section.DefaultProvider];

                        if (provider == null)
                            throw new ProviderException("Unable to load default provider");
                    }
                }
            }
        }
    }
}
