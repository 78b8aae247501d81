/*
 * A SQL Server implementation of the module's DataProvider. It works only through stored
 * procedures run by SqlHelper. The constructor reads the DotNetNuke "data" provider configuration
 * once to fix the connection string, database owner and object qualifier. Every method builds its
 * procedure name as NamePrefix plus a fixed name, fills an object array with SqlParameters and
 * calls one of three SqlHelper methods. ExecuteNonQuery serves inserts, updates and deletes,
 * ExecuteReader serves the selects and ExecuteScalar serves the counts. The procedures fall into
 * two groups: the counter configuration row and the per-visit login records.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DotNetNuke.Common.Utilities;
using DotNetNuke.Framework.Providers;

using Microsoft.ApplicationBlocks.Data;
using LorraVo.SIUsersCounter.Components;

namespace SiUsersCounter.Providers.DataProviders.SqlDataProviders
{
    public class SqlDataProvider : LorraVo.SIUsersCounter.DataProvider
    {
        #region Private Members
        /// <summary>
        /// The section name passed to ProviderConfiguration to pick the data providers from the
        /// DotNetNuke configuration.
        /// </summary>
        private const string ProviderType = "data";
        private readonly string _connectionString;
        private readonly string _providerPath;
        private readonly string _objectQualifier;
        private readonly string _databaseOwner;
        /// <summary>
        /// Field initializers run before the constructor body, so this configuration is already
        /// loaded when the constructor reads the default provider.
        /// </summary>
        private readonly ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration(ProviderType);
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SqlDataProvider" /> class.
        /// </summary>
        public SqlDataProvider()
        {
            // The provider entry named by the configured DefaultProvider supplies every attribute
            // read below.
            var defaultProvider = (Provider)_providerConfiguration.Providers[_providerConfiguration.DefaultProvider];

            // The site-wide connection string takes precedence; the provider's own
            // connectionString attribute is used only when that string is null or empty.
            _connectionString = Config.GetConnectionString();
            if (string.IsNullOrEmpty(_connectionString))
            {
                _connectionString = defaultProvider.Attributes["connectionString"];
            }
            _providerPath = defaultProvider.Attributes["providerPath"];
            _objectQualifier = defaultProvider.Attributes["objectQualifier"];
            // The qualifier is normalized to end in an underscore, e.g. "dnn" becomes "dnn_". An
            // empty or missing qualifier stays as it is, so no stray "_" is added.
            if (!string.IsNullOrEmpty(_objectQualifier) && !_objectQualifier.EndsWith("_", StringComparison.Ordinal))
            {
                _objectQualifier += "_";
            }
            _databaseOwner = defaultProvider.Attributes["databaseOwner"];
            // The owner is normalized to end in a dot, e.g. "dbo" becomes "dbo.", so it can be
            // placed directly before a qualified object name.
            if (!string.IsNullOrEmpty(_databaseOwner) && !_databaseOwner.EndsWith(".", StringComparison.Ordinal))
            {
                _databaseOwner += ".";
            }
        }

        #endregion

        #region Properties
        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
        }

        public string ProviderPath
        {
            get
            {
                return _providerPath;
            }
        }

        public string ObjectQualifier
        {
            get
            {
                return _objectQualifier;
            }
        }

        public string DatabaseOwner
        {
            get
            {
                return _databaseOwner;
            }
        }

        public string NamePrefix
        {
            get
            {
                // Owner first, then qualifier: "dbo." and "dnn_" give "dbo.dnn_", so the insert
                // runs "dbo.dnn_SIInsertUsersCounterConfig". With both values empty, the procedure
                // name is used bare.
                return DatabaseOwner + ObjectQualifier;
            }
        }

        /// <summary>
        /// Null.GetNull maps DotNetNuke's Null sentinel values, such as Null.NullInteger, to
        /// DBNull.Value and returns other values unchanged.
        /// </summary>
        private static object GetNull(object field)
        {
            return Null.GetNull(field, DBNull.Value);
        }

        #endregion

        #region Methods
        public string GetNamePrefix()
        {
            return NamePrefix;
        }
        public override int InsertUsersCounterConfig(SIUsersCounterConfig ucc)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIInsertUsersCounterConfig";
            // SqlHelper's object-array overloads discover the procedure's parameters and assign
            // these values by position, taking only each SqlParameter's Value. The array order
            // must therefore follow the procedure's parameter order and the counts must match; the
            // names given here are not used for matching.
            object[] Parameters = new object[6];
            Parameters[0] =  new SqlParameter("OnlineUsersPic", ucc.OnlineUsersPic) ;
            Parameters[1] =  new SqlParameter("DailyUsersCounter", ucc.DailyUsersCounter);
            Parameters[2] =  new SqlParameter("fullUsersCounter", ucc.fullUsersCounter);
            Parameters[3] =  new SqlParameter("OnlineUsersLabel", ucc.OnlineUsersLabel);
            Parameters[4] = new SqlParameter("DailyUsersCounterLabel", ucc.DailyUsersCounterLabel);
            Parameters[5] = new SqlParameter("fullUsersCounterLable", ucc.fullUsersCounterLable);
            // The result is ExecuteNonQuery's affected-row count as reported by SQL Server.
            return SqlHelper.ExecuteNonQuery(connectionString, spname,Parameters);
        }

        public override int SIDeleteUsersCounterConfig(int Id)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIDeleteUsersCounterConfig";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("Id",Id);
            return SqlHelper.ExecuteNonQuery(connectionString, spname, Parameters);
        }

        public override int SIUpdateUsersCounterConfig(int Id, SIUsersCounterConfig uss)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIUpdateUsersCounterConfig";
            object[] Parameters = new object[7];
            // Id comes first, followed by the same six values in the same order as the insert.
            Parameters[0] = new SqlParameter("Id",Id);
            Parameters[1] = new SqlParameter("OnlineUsersPic", uss.OnlineUsersPic);
            Parameters[2] = new SqlParameter("DailyUsersCounter", uss.DailyUsersCounter);
            Parameters[3] = new SqlParameter("fullUsersCounter", uss.fullUsersCounter);
            Parameters[4] = new SqlParameter("OnlineUsersLabel", uss.OnlineUsersLabel);
            Parameters[5] = new SqlParameter("DailyUsersCounterLabel", uss.DailyUsersCounterLabel);
            Parameters[6] = new SqlParameter("fullUsersCounterLable", uss.fullUsersCounterLable);
            return SqlHelper.ExecuteNonQuery(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Each reader returned by this class holds an open connection until the caller closes or
        /// disposes it.
        /// </summary>
        public override IDataReader SISelectByIdUsersCounterConfig(int ID)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectByIdUsersCounterConfig";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("SISelectByIdUsersCounterConfig", ID);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        public override IDataReader SISelectALlIdUsersCounterConfig()
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectALlIdUsersCounterConfig";
            // With an empty array, SqlHelper runs the procedure without parameter discovery.
            object[] Parameters = new object[0];
            return SqlHelper.ExecuteReader(connectionString, spname,Parameters);
        }
        public override IDataReader SISelectByIdtUsersCounterLogins(int id)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectByIdtUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("Id", id);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Seven values per visit: the user, the entry and exit times, the client's OS, browser and
        /// screen resolution, and the session ID.
        /// </summary>
        public override int SIInsertUsersCounterLogins(SIUsersCounterLogins ul)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIInsertUsersCounterLogins";
            object[] Parameters = new object[7];
            Parameters[0] = new SqlParameter("UserId" , ul.UserId);
            Parameters[1] = new SqlParameter("ComeInDateTime", ul.ComeInDateTime);
            Parameters[2] = new SqlParameter("GoOutDateTime", ul.GoOutDateTime);
            Parameters[3] = new SqlParameter("UserOS", ul.UserOS);
            Parameters[4] = new SqlParameter("UserBrowser", ul.UserBrowser);
            Parameters[5] = new SqlParameter("UserResolution", ul.UserResolution);
            Parameters[6] = new SqlParameter("SessinID", ul.SessionID);
            return SqlHelper.ExecuteNonQuery(connectionString, spname, Parameters);
        }

        public override int SIDeleteByIdtUsersCounterLogins(int id)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIDeleteByIdtUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("Id", id);
            return SqlHelper.ExecuteNonQuery(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Whether the two bounds are inclusive is decided by the procedure, not by this method.
        /// </summary>
        public override IDataReader SISelectBetweenDatesUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectBetweenDatesUsersCounterLogins";
            object[] Parameters = new object[2];
            Parameters[0] = new SqlParameter("BeginDateTime", BeginDateTime);
            Parameters[1] = new SqlParameter("EndDateTime", EndDateTime);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Returns the number of visits the procedure selects.
        /// </summary>
        public override int SISelectBetweenDatesCountUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectBetweenDatesCountUsersCounterLogins";
            object[] Parameters = new object[2];
            Parameters[0] = new SqlParameter("BeginDateTime", BeginDateTime);
            Parameters[1] = new SqlParameter("EndDateTime", EndDateTime);
            // ExecuteScalar returns the first column of the first row. If the procedure returns no
            // rows, the result is null and Convert.ToInt32 turns it into 0; a DBNull value would
            // make the conversion throw.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(connectionString, spname, Parameters));
        }

        public override IDataReader SISelectByInDateUsersCounterLogins(DateTime InDate)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectByInDateUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("InDate", InDate);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Returns the number of visits the procedure selects.
        /// </summary>
        public override int SISelectByInDateCountUsersCounterLogins(DateTime InDate)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectByInDateCountUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("InDate", InDate);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(connectionString, spname, Parameters));
        }

        public override int SIUpdatetUsersCounterLogins(int id, SIUsersCounterLogins ul)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SIUpdatetUsersCounterLogins";
            // The Id of the record comes first, followed by the same seven visit values in the
            // same order as the insert.
            object[] Parameters = new object[8];
            Parameters[0] = new SqlParameter("Id",id);
            Parameters[1] = new SqlParameter("UserId", ul.UserId);
            Parameters[2] = new SqlParameter("ComeInDateTime",ul.ComeInDateTime);
            Parameters[3] = new SqlParameter("GoOutDateTime", ul.GoOutDateTime);
            Parameters[4] = new SqlParameter("UserOS", ul.UserOS);
            Parameters[5] = new SqlParameter("UserBrowser",ul.UserBrowser);
            Parameters[6] = new SqlParameter("UserResolution",ul.UserResolution);
            Parameters[7] = new SqlParameter("sessionID", ul.SessionID);
            return SqlHelper.ExecuteNonQuery(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Returns every login record with no filtering in this method.
        /// </summary>
        public override IDataReader SISelectAllUsersCounterLogins()
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectAllUsersCounterLogins";
            object[] Parameters = new object[0];
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Only an end date is sent, so the procedure chooses the lower bound.
        /// </summary>
        public override IDataReader SISelectToDatesUsersCounterLogins(DateTime EndDate)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectToDatesUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("EndDate",EndDate);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }

        /// <summary>
        /// Returns the number of visits the procedure selects.
        /// </summary>
        public override int SISelectToDatesCountUsersCounterLogins(DateTime EndDate)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectToDatesCountUsersCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("EndDate", EndDate);
            // Converted the same way as the other counts, so no rows gives 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(connectionString, spname,Parameters));
        }

        /// <summary>
        /// Looks up login records by session ID, with matching done by the procedure.
        /// </summary>
        public override IDataReader SISelectBySessionIDCounterLogins(string SessionID)
        {
            string connectionString = ConnectionString;
            string spname = NamePrefix + "SISelectBySessionIDCounterLogins";
            object[] Parameters = new object[1];
            Parameters[0] = new SqlParameter("sessionID",SessionID);
            return SqlHelper.ExecuteReader(connectionString, spname, Parameters);
        }
        #endregion
    }
}
