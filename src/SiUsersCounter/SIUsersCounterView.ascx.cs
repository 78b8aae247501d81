/*
 * Displays three visitor counters and a list of recent visitors in a DotNetNuke module.
 * MainContainerOnLoad first, on non-postback requests only, sets captions and images from the
 * first stored config row or built-in defaults; it then records the session's visit, inserting a
 * row once per session and refreshing it afterwards, and finally counts visit rows for the last 10
 * minutes, the last day and all time up to now. Image-button handlers switch AMV_userCounter
 * between the counter view and a repeater of recent rows, while userName, GetUserImageUrl and
 * GetFilePath turn stored ids into display text and URLs.
 */
namespace SiUsersCounter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Services.FileSystem;
    using LorraVo.SIUsersCounter.Components;

    public partial class SIUsersCounterView : PortalModuleBase
    {
        
        private int _countOfOnlineUsers;
        private int _fullUsersOnlined;
        private string _onlineUserLabel;
        private string _dailyOnlineUsers;
        private string _fullOnlineIsers;
        private string _onlineUserLabelPic;
        private string _dailyOnlineUsersPic;
        private string _fullOnlineIsersPic;
        private int _dailUsersCount;


        public int CountOfOnlineUsers
        {
            get
            {
                return this._countOfOnlineUsers;
            }

            set
            {
                this._countOfOnlineUsers = value;
            }
        }

        public int FullUsersOnlined
        {
            get
            {
                return this._fullUsersOnlined;
            }

            set
            {
                this._fullUsersOnlined = value;
            }
        }

        public string OnlineUserLabel
        {
            get
            {
                return this._onlineUserLabel;
            }

            set
            {
                this._onlineUserLabel = value;
            }
        }

        public string DailyOnlineUsers
        {
            get
            {
                return this._dailyOnlineUsers;
            }

            set
            {
                this._dailyOnlineUsers = value;
            }
        }

        public string FullOnlineIsers
        {
            get
            {
                return this._fullOnlineIsers;
            }

            set
            {
                this._fullOnlineIsers = value;
            }
        }

        public string OnlineUserLabelPic
        {
            get
            {
                return this._onlineUserLabelPic;
            }

            set
            {
                this._onlineUserLabelPic = value;
            }
        }

        public string DailyOnlineUsersPic
        {
            get
            {
                return this._dailyOnlineUsersPic;
            }

            set
            {
                this._dailyOnlineUsersPic = value;
            }
        }

        public string FullOnlineIsersPic
        {
            get
            {
                return this._fullOnlineIsersPic;
            }

            set
            {
                this._fullOnlineIsersPic = value;
            }
        }

        public int DailUsersCount
        {
            get
            {
                return this._dailUsersCount;
            }

            set
            {
                this._dailUsersCount = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
           

        }

        /// <summary>
        /// Code after the IsPostBack block runs whenever this handler runs, postbacks included, so
        /// each such request also refreshes the visitor's row and the shown numbers.
        /// </summary>
        protected void MainContainerOnLoad(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Only the first row returned is used; with no rows a blank SIUsersCounterConfig
                // is made, whose null strings select every default below.
                SIUsersCounterConfig usersCounterConfig = SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig().FirstOrDefault();

                if (usersCounterConfig == null)
                {
                    usersCounterConfig = new SIUsersCounterConfig();
                }

                if (usersCounterConfig != null)
                {
                    // "0" and empty both mean no file chosen and fall back to the bundled image;
                    // any other value goes to GetFilePath as a file id, e.g. "57" becomes the home
                    // directory plus that file's folder and name, or an empty URL if file 57 no
                    // longer exists.
                    if (usersCounterConfig.DailyUsersCounter == "0" || string.IsNullOrEmpty(usersCounterConfig.DailyUsersCounter))
                    {
                        this.AIM_DailyOnlineUsers.ImageUrl = "images/Calendar Search.png";
                    }
                    else
                    {
                        this.AIM_DailyOnlineUsers.ImageUrl = GetFilePath(usersCounterConfig.DailyUsersCounter);
                    }

                    // Empty label settings fall back to fixed built-in captions. These assignments
                    // happen only on the first load; Label.Text and Image.ImageUrl are kept in
                    // view state across postbacks.
                    if (string.IsNullOrEmpty(usersCounterConfig.OnlineUsersLabel))
                    {
                        this.ALB_OnlineUserCounterLabel.Text = "کاربران آنلاین";
                    }
                    else
                    {
                        this.ALB_OnlineUserCounterLabel.Text = usersCounterConfig.OnlineUsersLabel;
                    }

                    if (string.IsNullOrEmpty(usersCounterConfig.fullUsersCounterLable))
                    {
                        this.ALB_FullOnlineUsersLa.Text = "کلیه بازدیدها";
                    }
                    else
                    {
                        this.ALB_FullOnlineUsersLa.Text = usersCounterConfig.fullUsersCounterLable;
                    }

                    if (string.IsNullOrEmpty(usersCounterConfig.DailyUsersCounterLabel))
                    {
                        this.ALB_DailyOnlineUsersLa.Text = "کابران امروز";
                    }
                    else
                    {
                        this.ALB_DailyOnlineUsersLa.Text = usersCounterConfig.DailyUsersCounterLabel;
                    }
                    if (usersCounterConfig.OnlineUsersPic == "0" || string.IsNullOrEmpty(usersCounterConfig.OnlineUsersPic))
                    {
                        this.AIMA_OnlineUsersCounter.ImageUrl = "images/online22.png";
                    }
                    else
                    {
                        this.AIMA_OnlineUsersCounter.ImageUrl = GetFilePath(usersCounterConfig.OnlineUsersPic);
                    }

                    if (usersCounterConfig.fullUsersCounter == "0" || string.IsNullOrEmpty(usersCounterConfig.fullUsersCounter))
                    {
                        this.AIM_fullOnlineUsers.ImageUrl = "images/Calendar Refresh.png";
                    }
                    else
                    {
                        this.AIM_fullOnlineUsers.ImageUrl = GetFilePath(usersCounterConfig.fullUsersCounter);
                    }
                }
            }

            // The session entry marks that this session already has a visit row; only its presence
            // is checked, not its content.
            if (this.Session["SIUserCounterControl"] == null)
            {
                SIUsersCounterLogins newsiusercounterLogin = new SIUsersCounterLogins();
                newsiusercounterLogin.SessionID = this.Session.SessionID;
                newsiusercounterLogin.UserId = this.UserId;
                // Both times start at the moment of the first request in the session.
                newsiusercounterLogin.GoOutDateTime = System.DateTime.Now;
                newsiusercounterLogin.ComeInDateTime = DateTime.Now;
                // The row is written before the session entry is set, so an insert that throws
                // leaves the session unmarked and the next request tries again.
                SIUsersCounterLoginsController.SIInsertUsersCounterLogins(newsiusercounterLogin);
                this.Session["SIUserCounterControl"] = newsiusercounterLogin;
            }
            else
            {
                // Later requests find the row again by session id rather than through the object
                // stored in Session, and update the first match with the current time and current
                // user id, so a visitor who logs in mid-session has the row reassigned to their
                // account. With no matching row nothing is written.
                List<SIUsersCounterLogins> oldSiusercounterLogin = SIUsersCounterLoginsController.SISelectBySessionIDCounterLogins(this.Session.SessionID);
                
                if (oldSiusercounterLogin.Count > 0)
                {
                    oldSiusercounterLogin.FirstOrDefault().ComeInDateTime = System.DateTime.Now;
                    oldSiusercounterLogin.FirstOrDefault().UserId = this.UserId;
                    SIUsersCounterLoginsController.SIUpdatetUsersCounterLogins(oldSiusercounterLogin.FirstOrDefault().Id, oldSiusercounterLogin.FirstOrDefault());
                    
                }
            }

            // The online count is the number of rows the provider returns for the range from 10
            // minutes ago to now; goToIndexOfListOfUsers uses the same range, so its list matches
            // this count.
            List<SIUsersCounterLogins> allUsersonline = SIUsersCounterLoginsController.SISelectBetweenDatesUsersCounterLogins(System.DateTime.Now.AddMinutes(-10), System.DateTime.Now);
            this.ALB_OnlineUsersCounter.Text = allUsersonline.Count.ToString();

            // The daily window is the last day up to now: at 12:00 it starts at 12:00 on the
            // previous day.
            List<SIUsersCounterLogins> DailyUsersonline = SIUsersCounterLoginsController.SISelectBetweenDatesUsersCounterLogins(System.DateTime.Now.AddDays(-1), System.DateTime.Now);
            this.ALB_DailOnlineUsersCounter.Text = DailyUsersonline.Count.ToString();

            // Passing the current time as the end date makes this the all-time total of rows up to
            // now.
            List<SIUsersCounterLogins> FullUsersonline = SIUsersCounterLoginsController.SISelectToDatesUsersCounterLogins(System.DateTime.Now);
            this.LaALB_FullOnlineUsersCounter.Text = FullUsersonline.Count.ToString();
        }

        public string GetUserImageUrl(string UserIdinp)
        {
            // Convert.ToInt32 gives 0 for a null string, which lands in the stock image branch;
            // text that is not a number throws FormatException.
            int UserId = Convert.ToInt32(UserIdinp);

            if (UserId < 1)
            {
                return "images/stock_people.png";
            }

            // GetUserById is called twice. A user id with no matching portal user gets the stock
            // image as well.
            if (string.IsNullOrEmpty(UserController.GetUserById(this.PortalId, UserId)?.Profile.PhotoURL))
            {
                return "images/stock_people.png";
            }
            else
            {
                return UserController.GetUserById(this.PortalId, UserId).Profile.PhotoURL;
            }
        }

        public void showTHeIntroductions(object sender, ImageClickEventArgs e)
        {
            // EditUrl() points at the module's edit control; Response.Redirect ends the current
            // response, so nothing after it runs.
            this.Response.Redirect(this.EditUrl());
        }

        protected void goToIndexOfListOfUsers(object sender, ImageClickEventArgs e)
        {
            // Binds the rows of the last 10 minutes to the repeater, then shows the view at index
            // 1 of AMV_userCounter.
            List<SIUsersCounterLogins> onlineuser = SIUsersCounterLoginsController.SISelectBetweenDatesUsersCounterLogins(System.DateTime.Now.AddMinutes(-10), DateTime.Now);
            ARE_ListOfOnlineUsers.DataSource = onlineuser;
            ARE_ListOfOnlineUsers.DataBind();
            AMV_userCounter.ActiveViewIndex = 1;
        }

        protected void gotoAmarPage(object sender, ImageClickEventArgs e)
        {
            // Index 0 returns to the counter view.
            AMV_userCounter.ActiveViewIndex = 0;
        }

        /// <summary>
        /// The argument is a data-bound id string. Anonymous rows (id below 1), ids with no portal
        /// user and users with no display name all show the fixed fallback text.
        /// </summary>
        public string userName(string UserIdd)
        {
            // Convert.ToInt32 of null gives 0 and so the fallback text; non-numeric text throws
            // FormatException.
            int UserId = Convert.ToInt32(UserIdd);

            if (UserId < 1)
            {
                return "ناشناس";
            }

            if (!string.IsNullOrEmpty(UserController.GetUserById(this.PortalId, UserId)?.DisplayName))
            {
                return UserController.GetUserById(this.PortalId, UserId).DisplayName;
            }

            return "ناشناس";
        }

        /// <summary>
        /// This turns a stored file id into a portal-relative URL. A null or zero id, or one whose
        /// file is gone, yields an empty string, and text that is not a number makes Convert.ToInt32 throw.
        /// </summary>
        public string GetFilePath(string fileid)
        {
            if (fileid == null)
                return "";

            FileController fc = new FileController();

            int fileId = Convert.ToInt32(fileid);

            if (fileId == 0)
                return "";

            FileInfo fileInfo = fc.GetFileById(fileId, this.PortalId);
            if (fileInfo == null)
                return "";
            // The URL joins the portal's home directory with the file's folder and name, e.g. a
            // home directory of /Portals/0/, folder images/ and file counter.png give
            // /Portals/0/images/counter.png.
            return PortalSettings.HomeDirectory + fileInfo.Folder + fileInfo.FileName;
        }

    }
}
