/*
 * Drives the settings form and the view of the running example site over HTTP. An admin visitor
 * opens the form and saves labels and picture choices by posting it back, and fresh visitors then
 * read the view. The settings rows are deleted before each test, so a test starts with none and
 * the first save creates the only row.
 */
namespace SiUsersCounter.Tests
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using LorraVo.SIUsersCounter.Components;
    using Xunit;

    /// <summary>
    /// The settings form on the example site, and what the view shows after a save.
    /// </summary>
    public class SettingsTests
    {
        private readonly Visitor _admin = new Visitor();

        public SettingsTests()
        {
            ViewTests.DeleteSettings();
        }

        [Fact]
        public void SavedLabelsAndPicturesShowOnTheViewAndInTheForm()
        {
            // Opens the form first, because FileId reads file ids from its picker and Save posts
            // back its hidden fields.
            _admin.Get("Default.aspx?ctl=Settings");
            // Picker options carry a file's id as their value and its folder and name as their
            // text.
            string today = FileId("Images/today.png");
            Save("Online", "Today", "All", today);
            Visitor view = new Visitor().Get("Default.aspx");
            Assert.Equal("Online", view.Text("ALB_OnlineUserCounterLabel"));
            Assert.Equal("Today", view.Text("ALB_DailyOnlineUsersLa"));
            Assert.Equal("All", view.Text("ALB_FullOnlineUsersLa"));
            Assert.Equal("/Portals/0/Images/today.png", view.Attribute("AIM_DailyOnlineUsers", "src"));
            // No online picture is set, so the built-in one shows.
            Assert.EndsWith("images/online22.png", view.Attribute("AIMA_OnlineUsersCounter", "src"));

            // Read from the page the first save returned, which still lists the files.
            string all = FileId("Images/all.png");
            Save("Online 2", "Today 2", "All 2", string.Empty, all);
            // A second save updates the one row instead of adding another.
            Assert.Single(SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig());
            view.Get("Default.aspx");
            Assert.Equal("Today 2", view.Text("ALB_DailyOnlineUsersLa"));
            // An empty picture choice falls back to the built-in picture.
            Assert.EndsWith("images/Calendar Search.png", view.Attribute("AIM_DailyOnlineUsers", "src"));
            Assert.Equal("/Portals/0/Images/all.png", view.Attribute("AIM_fullOnlineUsers", "src"));

            _admin.Get("Default.aspx?ctl=Settings");
            Assert.Equal("Online 2", _admin.Attribute("ATB_TitleOnlineUsers", "value"));
            // The matching option comes after the "-" option and is marked selected, so the form
            // restores the saved pick.
            Assert.Matches("_FUP_AllVisitsPic\"[^>]*>\\s*<option value=\"\">-</option>(\\s*<option[^>]*>[^<]*</option>)*?\\s*<option selected=\"selected\" value=\"" + all + "\">", _admin.Html);

            // A saved picture whose file is gone (an id with no file) shows as none, on the view and in the form.
            SIUsersCounterConfig saved = SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig().Single();
            saved.fullUsersCounter = "1";
            SIUsersCounterConfigController.SIUpdateUsersCounterConfig(saved.Id, saved);
            Assert.Equal("All 2", view.Get("Default.aspx").Text("ALB_FullOnlineUsersLa"));
            Assert.Equal(string.Empty, view.Attribute("AIM_fullOnlineUsers", "src"));
            // The form still loads, with the saved labels in place.
            Assert.Equal("Online 2", _admin.Get("Default.aspx?ctl=Settings").Attribute("ATB_TitleOnlineUsers", "value"));
        }

        [Fact]
        public void SavedEmptyLabelShowsTheDefaultText()
        {
            _admin.Get("Default.aspx?ctl=Settings");
            Save(string.Empty, "Today", "All", string.Empty);
            // An empty label is saved, but the view shows its built-in text instead.
            Assert.Equal("کاربران آنلاین", new Visitor().Get("Default.aspx").Text("ALB_OnlineUserCounterLabel"));
        }

        private string FileId(string path)
        {
            return Regex.Match(_admin.Html, "value=\"(\\d+)\">" + path + "<").Groups[1].Value;
        }

        /// <summary>
        /// Posts the form as a click on the save button; each picture is a file id, and empty means
        /// none.
        /// </summary>
        private void Save(string online, string today, string all, string todayPicture, string allPicture = "")
        {
            _admin.Click(
                "Default.aspx?ctl=Settings",
                "ImageButton1",
                "ATB_TitleOnlineUsers",
                online,
                "ATB_TitleOfTodayUsers",
                today,
                "ATB_TitleOfAllUsers",
                all,
                "FUP_TodayVisitsPic",
                todayPicture,
                "FUP_AllVisitsPic",
                allPicture);
        }
    }
}
