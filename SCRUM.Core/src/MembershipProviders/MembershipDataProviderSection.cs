using System.Configuration;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// Util class for the Membership Config Section Handler
    /// </summary>
    public class MembershipDataProviderSection : ConfigurationSection
    {
        /// <summary>
        /// Constructs a MembershipDataProviderSection
        /// </summary>
        public MembershipDataProviderSection()
            : base()
        {
        }

        /// <summary>
        /// Gets the field "providers" of the configuration file
        /// </summary>
        [ConfigurationProperty("providers")]
        public ProviderSettingsCollection Providers
        {
            // Returns the configured provider entries; an absent element comes back as an empty
            // collection.
            get
            {
                return (ProviderSettingsCollection)this["providers"];
            }
        }

        /// <summary>
        /// Gets the string "defaultProvider" from the configuration file 
        /// </summary>
        /// <value>The string defaultProvider</value>
        [StringValidator(MinLength=1), ConfigurationProperty("defaultProvider", DefaultValue="MembershipDBDataProvider")]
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
