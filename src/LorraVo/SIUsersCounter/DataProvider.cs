/*
 * Defines the abstract set of storage operations for counter settings and visit rows, and a static
 * Instance() that loads the concrete SQL provider by type name through reflection and keeps it for
 * the rest of the process. Both controller classes reach storage only through Instance(), so the
 * provider must be creatable before any page uses them. Select methods return readers that the
 * controllers give to DotNetNuke's CBO; GetConnection offers a separately opened SQL connection
 * built from DotNetNuke's data provider settings.
 */
namespace LorraVo.SIUsersCounter
{
    using System;
    using System.Data;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Framework;
    using DotNetNuke.Framework.Providers;
    using SiUsersCounter;
    using LorraVo.SIUsersCounter.Components;
    using System.Configuration.Provider;

    public abstract class DataProvider
    {

        /// <summary>
        /// Set once by Instance() and then reused for every later call.
        /// </summary>
        private static DataProvider provider = null;
        
        public abstract int InsertUsersCounterConfig(SIUsersCounterConfig ucc);

        public abstract int SIDeleteUsersCounterConfig(int Id);

        public abstract int SIUpdateUsersCounterConfig(int Id, SIUsersCounterConfig uss);

        public abstract IDataReader SISelectByIdUsersCounterConfig(int ID);

        public abstract IDataReader SISelectALlIdUsersCounterConfig();

        public abstract IDataReader SISelectByIdtUsersCounterLogins(int id);

        public abstract int SIInsertUsersCounterLogins(SIUsersCounterLogins ul);

        public abstract int SIDeleteByIdtUsersCounterLogins(int id);

        public abstract IDataReader SISelectBetweenDatesUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime);

        public abstract int SISelectBetweenDatesCountUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime);

        public abstract IDataReader SISelectByInDateUsersCounterLogins(DateTime InDate);

        public abstract int SISelectByInDateCountUsersCounterLogins(DateTime InDate);

        public abstract int SIUpdatetUsersCounterLogins(int id, SIUsersCounterLogins ul);

        public abstract IDataReader SISelectAllUsersCounterLogins();

        public abstract IDataReader SISelectToDatesUsersCounterLogins(DateTime EndDate);

        public abstract int SISelectToDatesCountUsersCounterLogins(DateTime EndDate);

        public abstract IDataReader SISelectBySessionIDCounterLogins(string SessionID);
      

        public static DataProvider Instance()
        {
            if (provider == null)
            {
                if (provider == null)
                {
                    // The type is looked up by its assembly-qualified name with throwOnError and
                    // ignoreCase both true, so a missing assembly or class raises a type load
                    // error here instead of returning null; the class needs a public parameterless
                    // constructor for Activator.CreateInstance.
                    Type objType = System.Type.GetType("SiUsersCounter.Providers.DataProviders.SqlDataProviders.SqlDataProvider,SiUsersCounter", true, true);
                    provider = (DataProvider)Activator.CreateInstance(objType);
                    // The instance is also put in DotNetNuke's cache under the class's full name;
                    // Instance() itself only reads the static field.
                    DataCache.SetCache(objType.FullName, provider);
                }

                return provider;
            }
            else
            {
                return provider;
            }
        }

        public static IDbConnection GetConnection()
        {
            DotNetNuke.Framework.Providers.ProviderConfiguration configuration = DotNetNuke.Framework.Providers.ProviderConfiguration.GetProviderConfiguration("data");
            //get connectionString
            DotNetNuke.Framework.Providers.Provider objProvider = ((DotNetNuke.Framework.Providers.Provider)(configuration.Providers[configuration.DefaultProvider]));
            string _connectionString;
            // A connectionStringName attribute wins only when it names a non-empty appSettings
            // entry; otherwise the provider's own connectionString attribute is used.
            if (!string.IsNullOrEmpty(objProvider.Attributes["connectionStringName"]) && !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings[objProvider.Attributes["connectionStringName"]]))
            {
                _connectionString = System.Configuration.ConfigurationManager.AppSettings[objProvider.Attributes["connectionStringName"]];
            }
            else
            {
                _connectionString = objProvider.Attributes["connectionString"];
            }

            //create a new data connection
            var DataConnection = new System.Data.SqlClient.SqlConnection();
            DataConnection.ConnectionString = _connectionString;
            // The connection is returned already open, so the caller owns it and must close or
            // dispose it.
            DataConnection.Open();
            return DataConnection;
        }
    }
}
