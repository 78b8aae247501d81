/*
 * Loads and saves the counter settings: a title and a picture for each of three counters (online,
 * today and all visitors), with the pictures kept as file ID strings. loadingTheContent copies the
 * first configuration row from SIUsersCounterConfigController into the text boxes and file
 * pickers, using GetFilePath to turn stored file IDs into portal paths. OnClick writes the control
 * values back, updating that first row if the controller returns any rows and inserting a new one
 * if it returns none. Only the first row is read or changed, so any further rows stay as they are.
 */
using System;
using System.IO;
using System.Web.UI;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.FileSystem;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Framework;

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.UI.WebControls;
using DotNetNuke.Common;

using DotNetNuke.Entities.Users;
using DotNetNuke.Common.Utilities;
using System.Reflection;
using LorraVo.SIUsersCounter.Components;


namespace LorraVo.SIUsersCounter
{
    /// <summary>
    /// The Settings class manages Module Settings
    /// </summary>
    public class SIUserCounterSettings : ModuleSettingsBase
    {
        /// <summary>
        /// Controls of the settings form: the three text boxes carry the counter titles and the
        /// three DnnFilePickers carry the counter pictures, which are saved by FileID rather than
        /// by path.
        /// </summary>
        protected System.Web.UI.WebControls.Panel APA_ModuleContainer;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox ATB_TitleOnlineUsers;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox ATB_TitleOfTodayUsers;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox ATB_TitleOfAllUsers;
        protected DotNetNuke.Web.UI.WebControls.DnnFilePicker FUP_OnlineVisitsPic;
        protected DotNetNuke.Web.UI.WebControls.DnnFilePicker FUP_TodayVisitsPic;
        protected DotNetNuke.Web.UI.WebControls.DnnFilePicker FUP_AllVisitsPic;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Upsert of the single configuration row: with at least one stored row, the first row is
        /// overwritten and updated by its own Id; with none, a new row is inserted. Both branches
        /// copy the same six values.
        /// </summary>
        protected void OnClick(object sender, ImageClickEventArgs e)
        {
            List<SIUsersCounterConfig> siucc = SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig();
            SIUsersCounterConfig miucc;
            if (siucc.Count>0)
            {
                // The Count check above guarantees a row here, so FirstOrDefault cannot return
                // null.
                miucc = siucc.FirstOrDefault();
                miucc.OnlineUsersLabel =  ATB_TitleOnlineUsers.Text;
                miucc.DailyUsersCounterLabel = ATB_TitleOfTodayUsers.Text;
                miucc.fullUsersCounterLable =  ATB_TitleOfAllUsers.Text;
                // File IDs are stored as their decimal text; loadingTheContent treats the text "0"
                // as no picture chosen.
                miucc.OnlineUsersPic = FUP_OnlineVisitsPic.FileID.ToString();
                miucc.DailyUsersCounter = FUP_TodayVisitsPic.FileID.ToString();
                miucc.fullUsersCounter = FUP_AllVisitsPic.FileID.ToString();
                // Updating by miucc.Id keeps the row that was loaded instead of creating a second
                // one.
                SIUsersCounterConfigController.SIUpdateUsersCounterConfig(miucc.Id, miucc);
            }
            else
            {
                miucc = new SIUsersCounterConfig();
                miucc.OnlineUsersLabel = ATB_TitleOnlineUsers.Text;
                miucc.DailyUsersCounterLabel = ATB_TitleOfTodayUsers.Text;
                miucc.fullUsersCounterLable = ATB_TitleOfAllUsers.Text;
                miucc.OnlineUsersPic = FUP_OnlineVisitsPic.FileID.ToString();
                miucc.DailyUsersCounter = FUP_TodayVisitsPic.FileID.ToString();
                miucc.fullUsersCounter = FUP_AllVisitsPic.FileID.ToString();
                SIUsersCounterConfigController.InsertUsersCounterConfig(miucc);
            }
        }

        /// <summary>
        /// Without a stored row the controls keep their markup defaults, so the form starts empty
        /// until OnClick inserts the first row.
        /// </summary>
        protected void loadingTheContent(object sender, EventArgs e)
        {
            List<SIUsersCounterConfig> siucc = SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig();
            if (siucc.Count > 0)
            {
                ATB_TitleOnlineUsers.Text = siucc.FirstOrDefault().OnlineUsersLabel;
                ATB_TitleOfTodayUsers.Text = siucc.FirstOrDefault().DailyUsersCounterLabel;
                ATB_TitleOfAllUsers.Text = siucc.FirstOrDefault().fullUsersCounterLable;
                // A stored "0" skips the picker, leaving its path unset instead of looking up file
                // 0.
                if (siucc.FirstOrDefault().OnlineUsersPic != "0")
                {
                    FUP_OnlineVisitsPic.FilePath = GetFilePath(siucc.FirstOrDefault().OnlineUsersPic);
                }
                if (siucc.FirstOrDefault().DailyUsersCounter != "0")
                {
                    FUP_TodayVisitsPic.FilePath = GetFilePath(siucc.FirstOrDefault().DailyUsersCounter);
                }
                if (siucc.FirstOrDefault().fullUsersCounter != "0")
                {
                    FUP_AllVisitsPic.FilePath = GetFilePath(siucc.FirstOrDefault().fullUsersCounter);
                }
            }
        }

        /// <summary>
        /// Turns a stored file ID into a path under the portal home directory, e.g. "Images/" +
        /// "a.png" appended to HomeDirectory; null, "0" or the ID of a file that is gone gives "".
        /// </summary>
        public string GetFilePath(string fileid)
        {
            if (fileid == null) return "";
            FileController fileController = new FileController();
            // Non-numeric text, including an empty string, makes Convert.ToInt32 throw instead of
            // returning "".
            int fid = Convert.ToInt32(fileid);
             if (fid == 0) return "";
            // The lookup is limited to the module's portal, so a file ID from another portal may
            // not resolve.
            DotNetNuke.Services.FileSystem.FileInfo info = fileController.GetFileById(fid, base.PortalId);
            if (info == null) return "";
            return base.PortalSettings.HomeDirectory + info.Folder + info.FileName;
        }

    }

}
