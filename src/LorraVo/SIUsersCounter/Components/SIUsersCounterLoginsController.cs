/*
 * Static entry points from the view to the visit-row operations of DataProvider.Instance().
 * Methods returning lists hand the provider's reader to DotNetNuke's CBO, which fills
 * SIUsersCounterLogins objects through their Fill override; methods returning int pass the
 * provider's number through unchanged. The view inserts a row per new session, updates it by id on
 * later requests, and counts the rows returned for time ranges.
 */
namespace LorraVo.SIUsersCounter.Components
{
    using System.Collections.Generic;
    using DotNetNuke.Common.Utilities;
    using LorraVo.SIUsersCounter;
    using System;

    public class SIUsersCounterLoginsController
    {
        /// <summary>
        /// FillObject builds at most one object from the reader; when the id matches no row it
        /// gives null rather than throwing.
        /// </summary>
        public static SIUsersCounterLogins SISelectByIdtUsersCounterLogins(int ucid)
        {
            return CBO.FillObject<SIUsersCounterLogins>(DataProvider.Instance().SISelectByIdtUsersCounterLogins(ucid));
        }

        public static int SIInsertUsersCounterLogins(SIUsersCounterLogins ucl)
        {
            return DataProvider.Instance().SIInsertUsersCounterLogins(ucl);
        }

        public static int SIDeleteByIdtUsersCounterLogins(int id)
        {
            return DataProvider.Instance().SIDeleteByIdtUsersCounterLogins(id);
        }

        public static int SISelectBetweenDatesCountUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime)
        {
            return DataProvider.Instance().SISelectBetweenDatesCountUsersCounterLogins(BeginDateTime, EndDateTime);
        }

        public static int SISelectByInDateCountUsersCounterLogins(DateTime InDate)
        {
            return DataProvider.Instance().SISelectByInDateCountUsersCounterLogins(InDate);
        }

        public static int SISelectToDatesCountUsersCounterLogins(DateTime EndDate)
        {
            return DataProvider.Instance().SISelectToDatesCountUsersCounterLogins(EndDate);
        }

        public static int SIUpdatetUsersCounterLogins(int id, SIUsersCounterLogins ul)
        {
            return DataProvider.Instance().SIUpdatetUsersCounterLogins(id, ul);
        }

        /// <summary>
        /// The view passes DateTime.Now here and shows the Count of the result as its all-time
        /// total, so all matching rows are materialised to produce that number.
        /// </summary>
        public static List<SIUsersCounterLogins> SISelectToDatesUsersCounterLogins(DateTime EndDate)
        {
            return CBO.FillCollection<SIUsersCounterLogins>(DataProvider.Instance().SISelectToDatesUsersCounterLogins(EndDate));
        }

        public static List<SIUsersCounterLogins> SISelectAllUsersCounterLogins()
        {
            return CBO.FillCollection<SIUsersCounterLogins>(DataProvider.Instance().SISelectAllUsersCounterLogins());
        }

        public static List<SIUsersCounterLogins> SISelectByInDateUsersCounterLogins(DateTime InDate)
        {
            return CBO.FillCollection<SIUsersCounterLogins>(DataProvider.Instance().SISelectByInDateUsersCounterLogins(InDate));
        }

        public static List<SIUsersCounterLogins> SISelectBetweenDatesUsersCounterLogins(DateTime BeginDateTime, DateTime EndDateTime)
        {
            return CBO.FillCollection<SIUsersCounterLogins>(DataProvider.Instance().SISelectBetweenDatesUsersCounterLogins(BeginDateTime, EndDateTime));
        }

        /// <summary>
        /// More than one row can share a session id; the view updates only the first one returned.
        /// </summary>
        public static List<SIUsersCounterLogins> SISelectBySessionIDCounterLogins(string SessionID)
        {
            return CBO.FillCollection<SIUsersCounterLogins>(DataProvider.Instance().SISelectBySessionIDCounterLogins(SessionID));
        }
        
    }
}
