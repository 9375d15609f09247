using System.Configuration;
using System.Security.Permissions;

namespace SCRUM.Core.DataProviders
{
    /// <summary>
    /// Util class for the config section handler
    /// </summary>
    public class DataProviderSection : ConfigurationSection
    {
        /// <summary>
        /// Initializes a new instance of the DataProviderSection class
        /// </summary>
        public DataProviderSection()
            : base()
        {
        }

        /// <summary>
        /// Gets the Provider setting of the configuration file
        /// </summary>
        /// <value>The str providers</value>
        [ConfigurationProperty("providers")]
        public ProviderSettingsCollection Providers
        {
            get
            {
                // Holds the data provider entries; the one named by DefaultProvider is expected
                // among them.
                return (ProviderSettingsCollection)this["providers"];
            }
        }

        /// <summary>
        /// Gets the default provider setting of the configuration file
        /// </summary>
        /// <value>The name of the str default provider</value>
        [ConfigurationProperty("defaultProvider", DefaultValue="DBDataProvider"), StringValidator(MinLength=1)]
        public string DefaultProvider
        {
            get
            {
                return (string)this["defaultProvider"];
            }
            set
            {
                this["defaultProvider"] = value;
            }
        }
    }
}
