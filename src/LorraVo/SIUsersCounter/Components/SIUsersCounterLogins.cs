/*
 * Holds one visit row: who (UserId), when the visit came in and went out, client details, and the
 * ASP.NET session id the row is tied to. The view creates one per new session, later looks it up
 * again by SessionID to refresh it, and counts these rows over time ranges to produce its numbers;
 * Fill is how CBO turns a reader row into this object.
 */
namespace LorraVo.SIUsersCounter.Components
{
    using System;
    using System.Data;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Content;

    public class SIUsersCounterLogins : ContentItem
    {

        private int _id;
        /// <summary>
        /// _userId comes from the module's UserId, so visitors who are not logged in are stored
        /// with DotNetNuke's -1, which userName and GetUserImageUrl in the view map to fallback
        /// text and a stock image.
        /// </summary>
        private int _userId;
        private DateTime _comeInDateTime;
        private DateTime _goOutDateTime;
        private string _userOS;
        private string _userBrowser;
        private string _userResolution;
        /// <summary>
        /// _sessionId is the key the view uses to find the visit again on later requests of the
        /// same session.
        /// </summary>
        private string _sessionId;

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

        public int UserId
        {
            get
            {
                return this._userId;
            }

            set
            {
                this._userId = value;
            }
        }

        public DateTime ComeInDateTime
        {
            get
            {
                return this._comeInDateTime;
            }

            set
            {
                this._comeInDateTime = value;
            }
        }

        public DateTime GoOutDateTime
        {
            get
            {
                return this._goOutDateTime;
            }

            set
            {
                this._goOutDateTime = value;
            }
        }

        public string UserOS
        {
            get
            {
                return this._userOS;
            }

            set
            {
                this._userOS = value;
            }
        }

        public string UserBrowser
        {
            get
            {
                return this._userBrowser;
            }

            set
            {
                this._userBrowser = value;
            }
        }

        public string UserResolution
        {
            get
            {
                return this._userResolution;
            }

            set
            {
                this._userResolution = value;
            }
        }

        public string SessionID
        {
            get
            {
                return this._sessionId;
            }

            set
            {
                this._sessionId = value;
            }
        }

        /// <summary>
        /// Columns are read by name, so all eight must be present in every result set this type is
        /// filled from. Null.SetNullDateTime keeps a null date from throwing on DBNull.
        /// </summary>
        public override void Fill(IDataReader dr)
        {
            this.Id = Null.SetNullInteger(dr["Id"]);
            this.UserId = Null.SetNullInteger(dr["UserId"]);
            this.ComeInDateTime = Null.SetNullDateTime(dr["ComeInDateTime"]);
            this.UserOS = Null.SetNullString(dr["UserOS"]);
            this.GoOutDateTime = Null.SetNullDateTime(dr["GoOutDateTime"]);
            this.UserBrowser = Null.SetNullString(dr["UserBrowser"]);
            this.UserResolution = Null.SetNullString(dr["UserResolution"]);
            this.SessionID = Null.SetNullString(dr["SessionID"]);
        }

    }
}
