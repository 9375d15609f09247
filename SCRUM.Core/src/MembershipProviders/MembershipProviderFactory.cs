using System.Configuration.Provider;
using System.Web.Configuration;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// This class is based on ProviderFactory of Community Server project. It defines membership and role data providers and loads them from web.config
    /// </summary>
    public static class MembershipProviderFactory
    {
        private static MembershipDataProvider membershipProvider;
        private static MembershipDataProviderCollection membershipProviders;

        private static RoleDataProvider roleProvider;
        private static RoleDataProviderCollection roleProviders;

        private static object lockObject = new object();

        /// <summary>
        /// Each getter runs LoadProviders first, so the first read of any of the four properties
        /// does the whole load.
        /// </summary>
        public static MembershipDataProvider MembershipProvider
        {
            get
            {
                LoadProviders();
                return membershipProvider;
            }
        }

        public static MembershipDataProviderCollection MembershipProviders
        {
            get
            {
                LoadProviders();
                return membershipProviders;
            }
        }

        public static RoleDataProvider RoleProvider
        {
            get
            {
                LoadProviders();
                return roleProvider;
            }
        }

        public static RoleDataProviderCollection RoleProviders
        {
            get
            {
                LoadProviders();
                return roleProviders;
            }
        }

        /// <summary>
        /// Loads the membership and role providers in one pass, membership first. Only roleProvider,
        /// set last, is tested, so a load that failed or is still running is not taken as done.
        /// </summary>
        public static void LoadProviders()
        {
            if (roleProvider == null)
            {
                lock(lockObject)
                {
                    if (roleProvider == null)
                    {
                        // Load registered providers and point membershipProvider
                        // to the default provider
                        MembershipDataProviderSection section = (MembershipDataProviderSection)System.Configuration.ConfigurationManager.GetSection("DataEngine/membershipDataProvider");
                        membershipProviders = new MembershipDataProviderCollection();

                        ProvidersHelper.InstantiateProviders(section.Providers, membershipProviders, typeof(MembershipDataProvider));
                        // A default name with no matching entry gives null. The exception below
                        // then stops the load before the role section is read; the next read
                        // tries again.
                        membershipProvider = membershipProviders[section.DefaultProvider];

                        if (membershipProvider == null)
                            throw new ProviderException("Unable to load default MembershipDataProvider");

                        // Load registered providers and point roleProvider
                        // to the default provider
                        RoleDataProviderSection roleSection = (RoleDataProviderSection)System.Configuration.ConfigurationManager.GetSection("DataEngine/roleDataProvider");
                        roleProviders = new RoleDataProviderCollection();

                        ProvidersHelper.InstantiateProviders(roleSection.Providers, roleProviders, typeof(RoleDataProvider));
                        // The role section follows the same rule: a default name with no matching
                        // entry ends in ProviderException.
                        roleProvider = roleProviders[roleSection.DefaultProvider];

                        if (roleProvider == null)
                            throw new ProviderException("Unable to load default RoleDataProvider");
                    }
                }
            }
        }
    }
}
