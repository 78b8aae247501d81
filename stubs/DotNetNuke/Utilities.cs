// Stand-in for DotNetNuke's common utilities and content item: DNN's null values, the object filler,
// the data cache and the site's connection string, with only the members the module calls.
namespace DotNetNuke.Common.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using DotNetNuke.Entities.Content;

    public class Null
    {
        public static int SetNullInteger(object objValue)
        {
            return objValue == DBNull.Value ? -1 : Convert.ToInt32(objValue);
        }

        public static string SetNullString(object objValue)
        {
            return objValue == DBNull.Value ? string.Empty : Convert.ToString(objValue);
        }

        public static DateTime SetNullDateTime(object objValue)
        {
            return objValue == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(objValue);
        }

        /// <summary>
        /// Gives objDBNull for a null field or for DNN's null value of its type.
        /// </summary>
        public static object GetNull(object objField, object objDBNull)
        {
            if (objField == null || objField.Equals(-1) || objField.Equals(DateTime.MinValue) || objField.Equals(string.Empty))
            {
                return objDBNull;
            }

            return objField;
        }
    }

    public class CBO
    {
        /// <summary>
        /// The object of the first row, null when there is none.
        /// </summary>
        public static T FillObject<T>(IDataReader dr) where T : ContentItem, new()
        {
            return FillCollection<T>(dr).FirstOrDefault();
        }

        /// <summary>
        /// One object a row, each filled by its own Fill; the reader is closed at the end.
        /// </summary>
        public static List<T> FillCollection<T>(IDataReader dr) where T : ContentItem, new()
        {
            List<T> objects = new List<T>();
            using (dr)
            {
                while (dr.Read())
                {
                    T item = new T();
                    item.Fill(dr);
                    objects.Add(item);
                }
            }

            return objects;
        }
    }

    public class DataCache
    {
        private static readonly Hashtable Cache = Hashtable.Synchronized(new Hashtable());

        public static void SetCache(string cacheKey, object objObject)
        {
            Cache[cacheKey] = objObject;
        }
    }

    public class Config
    {
        /// <summary>
        /// The site's connection string, named SiteSqlServer; null when the config file has none.
        /// </summary>
        public static string GetConnectionString()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["SiteSqlServer"];
            return settings == null ? null : settings.ConnectionString;
        }
    }
}

namespace DotNetNuke.Entities.Content
{
    using System.Data;

    public class ContentItem
    {
        public virtual void Fill(IDataReader dr)
        {
        }
    }
}
