using System;
using System.IO;
using System.Xml;
using SCRUM.Core.Configuration;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// A static class which loads an XML file containing all commands for the given provider.
    /// </summary>
    public static class CommandResources
    {
        private static XmlDocument doc;

        static CommandResources()
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            // Same loading rules as the data provider's CommandResources. It uses the membership
            // folder and the membership provider's Name, and a failure here also surfaces as
            // TypeInitializationException.
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + ConfigManager.CurrentConfig.MembershipDBProviderXml, string.Format("{0}.xml", MembershipProviderFactory.MembershipProvider.Name)));
        }

        /// <summary>
        /// Retrieves a single command and all its attributes.
        /// </summary>
        /// <param name="location">A string that points to the location of the command within the document. Example: \'queries/GetTeamsOrdered\'</param>
        /// <returns>A string containing the SQL command</returns>
        public static string GetCommand(string location)
        {
            // An unknown location makes SelectSingleNode return null, and InnerText then throws
            // NullReferenceException.
            XmlNode node = doc.SelectSingleNode("/commands/" + location);
            return node.InnerText;
        }
    }
}
