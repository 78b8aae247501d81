/*
 * Static pass-throughs from the page to the configuration operations of the provider returned by
 * DataProvider.Instance(); the two select methods hand the returned reader to DotNetNuke's CBO,
 * which builds SIUsersCounterConfig objects through their Fill override.
 */
namespace LorraVo.SIUsersCounter.Components
{
    using System.Collections.Generic;
    using DotNetNuke.Common.Utilities;
    using LorraVo.SIUsersCounter;

    public class SIUsersCounterConfigController
    {
        public static int InsertUsersCounterConfig(SIUsersCounterConfig uc)
        {
            return DataProvider.Instance().InsertUsersCounterConfig(uc);
        }

        public static int SIDeleteUsersCounterConfig(int id)
        {
            return DataProvider.Instance().SIDeleteUsersCounterConfig(id);
        }

        public static int SIUpdateUsersCounterConfig(int id, SIUsersCounterConfig ucc)
        {
            return DataProvider.Instance().SIUpdateUsersCounterConfig(id,ucc);
        }

        public static SIUsersCounterConfig SISelectByIdUsersCounterConfig(int ID)
        {
            return CBO.FillObject<SIUsersCounterConfig>(DataProvider.Instance().SISelectByIdUsersCounterConfig(ID));
        }

        /// <summary>
        /// An empty table yields an empty list, which the view turns into a blank config through
        /// FirstOrDefault.
        /// </summary>
        public static List<SIUsersCounterConfig> SISelectALlIdUsersCounterConfig()
        {
            return CBO.FillCollection<SIUsersCounterConfig>(DataProvider.Instance().SISelectALlIdUsersCounterConfig());
        }
        
    }
}
