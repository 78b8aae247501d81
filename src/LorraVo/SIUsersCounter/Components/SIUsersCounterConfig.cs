/*
 * Holds one row of the counter module's settings: three picture values and three label texts. Fill
 * copies the named reader columns into the properties, and the view reads the first stored row to
 * choose its images and captions. The picture values are strings that the view treats as file ids,
 * with "0" or empty meaning the built-in image.
 */
namespace LorraVo.SIUsersCounter.Components
{
    using System.Data;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Content;

    public class SIUsersCounterConfig : ContentItem
    {
        private int _id;
        private string _onlineUsersPic;
        /// <summary>
        /// _DailyUsersCounter, like _onlineUsersPic and _fullUsersCounter, holds a file id as text
        /// rather than a count; GetFilePath in the view converts it with Convert.ToInt32.
        /// </summary>
        private string _DailyUsersCounter;
        private string _fullUsersCounter;
        private string _onlineUsersLabel;
        private string _DailyUsersCounterLabel;
        private string _fullUsersCounterLable;

        public int Id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        public string OnlineUsersPic
        {
            get
            {
                return this._onlineUsersPic;
            }

            set
            {
                this._onlineUsersPic = value;
            }
        }

        public string DailyUsersCounter
        {
            get
            {
                return this._DailyUsersCounter;
            }

            set
            {
                this._DailyUsersCounter = value;
            }
        }

        public string fullUsersCounter
        {
            get
            {
                return this._fullUsersCounter;
            }

            set
            {
                this._fullUsersCounter = value;
            }
        }

        public string OnlineUsersLabel
        {
            get
            {
                return this._onlineUsersLabel;
            }

            set
            {
                this._onlineUsersLabel = value;
            }
        }

        public string DailyUsersCounterLabel
        {
            get
            {
                return this._DailyUsersCounterLabel;
            }

            set
            {
                this._DailyUsersCounterLabel = value;
            }
        }

        public string fullUsersCounterLable
        {
            get
            {
                return this._fullUsersCounterLable;
            }

            set
            {
                this._fullUsersCounterLable = value;
            }
        }

        /// <summary>
        /// Each column is read by name, so a reader without any of these seven columns makes the
        /// indexer throw; the names, including the spelling fullUsersCounterLable, must match the
        /// result set. Null.SetNullInteger and Null.SetNullString turn database nulls into
        /// DotNetNuke's null placeholders instead of failing on DBNull.
        /// </summary>
        public override void Fill(IDataReader dr)
        {
            this.Id = Null.SetNullInteger(dr["Id"]);
            this.OnlineUsersPic = Null.SetNullString(dr["OnlineUsersPic"]);
            this.DailyUsersCounter = Null.SetNullString(dr["DailyUsersCounter"]);
            this.fullUsersCounter = Null.SetNullString(dr["fullUsersCounter"]);
            this.OnlineUsersLabel = Null.SetNullString(dr["OnlineUsersLabel"]);
            this.DailyUsersCounterLabel = Null.SetNullString(dr["DailyUsersCounterLabel"]);
            this.fullUsersCounterLable = Null.SetNullString(dr["fullUsersCounterLable"]);
        }

    }
}
