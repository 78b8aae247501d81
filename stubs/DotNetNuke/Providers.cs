// Stand-in for DotNetNuke's provider configuration: the <dotnetnuke><data> section of the application's
// own config file, read by this class as that section's handler.
namespace DotNetNuke.Framework.Providers
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Xml;

    public class ProviderConfiguration : IConfigurationSectionHandler
    {
        private readonly Hashtable _providers = new Hashtable();

        public string DefaultProvider { get; private set; }

        public Hashtable Providers
        {
            get
            {
                return _providers;
            }
        }

        public static ProviderConfiguration GetProviderConfiguration(string strProvider)
        {
            return (ProviderConfiguration)ConfigurationManager.GetSection("dotnetnuke/" + strProvider);
        }

        public object Create(object parent, object configContext, XmlNode section)
        {
            ProviderConfiguration configuration = new ProviderConfiguration();
            configuration.DefaultProvider = section.Attributes["defaultProvider"].Value;
            // Only add entries are read, and a later one with a name already used replaces the
            // earlier; DotNetNuke also applies remove and clear entries.
            foreach (XmlNode node in section.SelectNodes("providers/add"))
            {
                Provider provider = new Provider();
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    // Name and type go into Attributes too, whereas DotNetNuke's Provider keeps
                    // them out as its own properties.
                    provider.Attributes.Add(attribute.Name, attribute.Value);
                }

                configuration.Providers[node.Attributes["name"].Value] = provider;
            }

            return configuration;
        }
    }

    public class Provider
    {
        private readonly NameValueCollection _attributes = new NameValueCollection();

        public NameValueCollection Attributes
        {
            get
            {
                return _attributes;
            }
        }
    }
}
