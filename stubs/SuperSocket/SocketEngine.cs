// Stand-in for SuperSocket.SocketEngine (SuperSocket 1.6 is not served by a registry): the
// bootstrap that builds the servers of the "superSocket" configuration section and its section
// handler.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;

namespace SuperSocket.SocketEngine
{
    public static class BootstrapFactory
    {
        public static IBootstrap CreateBootstrap(IConfigurationSource config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));
            return new DefaultBootstrap(config);
        }
    }

    internal class DefaultBootstrap : IBootstrap
    {
        private readonly IConfigurationSource _config;
        private readonly List<IWorkItem> _appServers = new List<IWorkItem>();

        public DefaultBootstrap(IConfigurationSource config)
        {
            _config = config;
        }

        public IEnumerable<IWorkItem> AppServers => _appServers;

        /// <summary>
        /// Creates each configured server from its server type; false when a type or a setup fails.
        /// </summary>
        public bool Initialize()
        {
            _appServers.Clear();
            foreach (var serverConfig in _config.Servers)
            {
                var typeName = _config.ServerTypes?.FirstOrDefault(t => t.Name == serverConfig.ServerTypeName)?.Type
                               ?? serverConfig.ServerTypeName;
                var type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);
                if (type == null || !typeof(IWorkItem).IsAssignableFrom(type))
                    return false;
                var server = (IWorkItem)Activator.CreateInstance(type);
                if (!server.Setup(serverConfig))
                    return false;
                _appServers.Add(server);
            }
            return _appServers.Count > 0;
        }

        /// <summary>
        /// Start does not check that Initialize ran, so before it, or after a failed one, the list
        /// is empty and the result is None, while SuperSocket's bootstrap refuses a start before
        /// initialising and reports Failed.
        /// </summary>
        public StartResult Start()
        {
            if (_appServers.Count == 0)
                return StartResult.None;
            var started = _appServers.Count(s => s.Start());
            if (started == _appServers.Count)
                return StartResult.Success;
            return started == 0 ? StartResult.Failed : StartResult.PartialSuccess;
        }

        public void Stop()
        {
            foreach (var server in _appServers)
                server.Stop();
        }
    }
}

namespace SuperSocket.SocketEngine.Configuration
{
    /// <summary>
    /// The "superSocket" section: &lt;servers&gt;&lt;server name ip port serverTypeName/&gt;&lt;/servers&gt;
    /// and &lt;serverTypes&gt;&lt;add name type/&gt;&lt;/serverTypes&gt;.
    /// </summary>
    public class SocketServiceConfig : ConfigurationSection, IConfigurationSource
    {
        [ConfigurationProperty("servers")]
        public ServerCollection ServerElements => (ServerCollection)this["servers"];

        [ConfigurationProperty("serverTypes")]
        public TypeProviderCollection ServerTypeElements => (TypeProviderCollection)this["serverTypes"];

        public IEnumerable<IServerConfig> Servers => ServerElements.Cast<Server>();

        public IEnumerable<IServerTypeConfig> ServerTypes => ServerTypeElements.Cast<TypeProvider>();
    }

    public class Server : ConfigurationElement, IServerConfig
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name => (string)this["name"];

        [ConfigurationProperty("serverTypeName")]
        public string ServerTypeName => (string)this["serverTypeName"];

        [ConfigurationProperty("ip", DefaultValue = "Any")]
        public string Ip => (string)this["ip"];

        [ConfigurationProperty("port", IsRequired = true)]
        public int Port => (int)this["port"];

        [ConfigurationProperty("maxConnectionNumber", DefaultValue = 100)]
        public int MaxConnectionNumber => (int)this["maxConnectionNumber"];
    }

    [ConfigurationCollection(typeof(Server), AddItemName = "server")]
    public class ServerCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() => new Server();

        protected override object GetElementKey(ConfigurationElement element) => ((Server)element).Name;

        public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;

        protected override string ElementName => "server";
    }

    public class TypeProvider : ConfigurationElement, IServerTypeConfig
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name => (string)this["name"];

        [ConfigurationProperty("type", IsRequired = true)]
        public string Type => (string)this["type"];
    }

    [ConfigurationCollection(typeof(TypeProvider))]
    public class TypeProviderCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() => new TypeProvider();

        protected override object GetElementKey(ConfigurationElement element) => ((TypeProvider)element).Name;
    }
}
