using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;

using System.Configuration;

using SCRUM.Core.Configuration;


namespace SCRUM.Core.Configuration
{
	/// <summary>
    /// Represents a persistent object which wraps the current configuration. 
	/// </summary>
    public class ConfigManager
    {
        public static string fileName;
        private static Config _currentConfig;

        /// <summary>
        /// The configFilePath app setting must exist, or TrimStart throws and the type fails to
        /// initialize. TrimStart drops leading backslashes so the path joins directly onto
        /// BaseDirectory, e.g. "\Config.xml" becomes BaseDirectory + "Config.xml".
        /// </summary>
        static ConfigManager()
        {
            // Get configFilePath location from the Web.Config
            fileName = AppDomain.CurrentDomain.BaseDirectory + System.Configuration.ConfigurationManager.AppSettings["configFilePath"].TrimStart('\\');

            // Read once per AppDomain. Later edits to the file are not picked up.
            CurrentConfig = Load();
        }

        /// <summary>
        /// Gets or sets the current config.
        /// </summary>
        /// <value>The current config.</value>
        public static Config CurrentConfig
        {
            get { return ConfigManager._currentConfig; }
            // Replacing the config changes only memory. Call Save to write it to disk.
            set { ConfigManager._currentConfig = value; }
        }

        /// <summary>
        /// Serializes the current configuration to XML and saves it to the hard disk.
        /// </summary>
        public static void Save()
        {
            XmlSerializer sr = new XmlSerializer(typeof(Config));

            FileStream fStream = null;

            try
            {
                // FileMode.Create truncates an existing file before writing. If serialization
                // throws partway, the file is left incomplete.
                fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                sr.Serialize(fStream, ConfigManager.CurrentConfig);
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Close();
                }
            }
        }

        /// <summary>
        /// Reads the file using the fileName. Deserializes the read file.
        /// </summary>
        /// <returns></returns>
        private static Config Load()
        {
            XmlSerializer sr = new XmlSerializer(typeof(Config));

            FileStream fileStream = null;

            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                return sr.Deserialize(fileStream) as Config;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
    }
}
