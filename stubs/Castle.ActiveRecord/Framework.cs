// Replacement for Castle ActiveRecord (not served by NuGet here): the configuration read from the
// program's App.config, and the holder of NHibernate's session factory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using NHibernate;

namespace Castle.ActiveRecord.Framework
{
    /// <summary>
    /// NHibernate's properties, such as dialect and connection.connection_string.
    /// </summary>
    public interface IConfigurationSource
    {
        IDictionary<string, string> Properties { get; }
    }

    public class SessionFactoryHolder
    {
        private readonly ISessionFactory sessionFactory;

        internal SessionFactoryHolder(ISessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }

        /// <summary>
        /// Opens a session that the caller closes; every type shares one database.
        /// </summary>
        public ISession CreateSession(Type type)
        {
            return sessionFactory.OpenSession();
        }
    }

    public static class SupportingUtils
    {
        public static Array BuildArray(Type type, ICollection items)
        {
            Array array = Array.CreateInstance(type, items.Count);
            items.CopyTo(array, 0);
            return array;
        }
    }
}

namespace Castle.ActiveRecord.Framework.Config
{
    /// <summary>
    /// The activerecord section of App.config: each &lt;config&gt;&lt;add key value/&gt; is one NHibernate property.
    /// </summary>
    public class ActiveRecordSectionHandler : IConfigurationSectionHandler, IConfigurationSource
    {
        public static IConfigurationSource Instance
        {
            get { return (IConfigurationSource)ConfigurationManager.GetSection("activerecord"); }
        }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public object Create(object parent, object configContext, XmlNode section)
        {
            foreach (XmlElement add in section.SelectNodes("config/add"))
            {
                Properties[add.GetAttribute("key")] = add.GetAttribute("value");
            }
            return this;
        }
    }
}
