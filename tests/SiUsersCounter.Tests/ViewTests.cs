/*
 * Exercises the counter view through separate visitors, each with its own cookies and so its own
 * session. It checks labels, pictures, the three counts, the online list and the buttons that
 * redirect to the edit page. Some tests add visit rows straight through the data controller under
 * a fresh session id and delete them by that id at the end. The constructor deletes every settings
 * row before each test, so the view shows its built-in texts and pictures.
 */
namespace SiUsersCounter.Tests
{
    using System;
    using System.Net;
    using LorraVo.SIUsersCounter.Components;
    using Xunit;

    /// <summary>
    /// The view control as visitors use it on the example site.
    /// </summary>
    public class ViewTests
    {
        public ViewTests()
        {
            DeleteSettings();
        }

        /// <summary>
        /// Deletes every saved settings row, so the view starts from its built-in texts and pictures.
        /// </summary>
        internal static void DeleteSettings()
        {
            // Also called from the constructor of SettingsTests.
            foreach (SIUsersCounterConfig config in SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig())
            {
                SIUsersCounterConfigController.SIDeleteUsersCounterConfig(config.Id);
            }
        }

        [Fact]
        public void FirstVisitShowsDefaultLabelsPicturesAndCounts()
        {
            Visitor visitor = new Visitor().Get("Default.aspx");
            Assert.Equal(HttpStatusCode.OK, visitor.Response.StatusCode);
            Assert.Equal("کاربران آنلاین", visitor.Text("ALB_OnlineUserCounterLabel"));
            Assert.Equal("کابران امروز", visitor.Text("ALB_DailyOnlineUsersLa"));
            Assert.Equal("کلیه بازدیدها", visitor.Text("ALB_FullOnlineUsersLa"));
            Assert.EndsWith("images/online22.png", visitor.Attribute("AIMA_OnlineUsersCounter", "src"));
            Assert.EndsWith("images/Calendar Search.png", visitor.Attribute("AIM_DailyOnlineUsers", "src"));
            Assert.EndsWith("images/Calendar Refresh.png", visitor.Attribute("AIM_fullOnlineUsers", "src"));
            // The visit of this very request is already counted, so at least one user is online.
            Assert.True(int.Parse(visitor.Text("ALB_OnlineUsersCounter")) >= 1);
        }

        [Fact]
        public void EachSessionCountsOnceInEachWindow()
        {
            Visitor visitor = new Visitor().Get("Default.aspx");
            int[] before = Counts(visitor);
            // A second page view in the same session leaves all three counts as they were.
            Assert.Equal(before, Counts(visitor.Get("Default.aspx")));

            // A new visitor's session raises each count by one.
            Assert.Equal(new[] { before[0] + 1, before[1] + 1, before[2] + 1 }, Counts(new Visitor().Get("Default.aspx")));

            // One visit from a quarter of an hour ago and one from just over a day ago.
            string session = Guid.NewGuid().ToString();
            foreach (TimeSpan age in new[] { TimeSpan.FromMinutes(15), TimeSpan.FromMinutes((24 * 60) + 5) })
            {
                AddVisit(session, DateTime.Now - age, 0);
            }

            // Compared with the earlier counts, online rises only by the new visitor. Today's
            // count also rises by the quarter-hour-old visit, and the total by both added visits,
            // even though they share one session id.
            Assert.Equal(new[] { before[0] + 1, before[1] + 2, before[2] + 3 }, Counts(visitor.Get("Default.aspx")));
            DeleteVisits(session);
        }

        [Fact]
        public void ListShowsOnlineVisitorsAndBackReturnsToCounters()
        {
            // This visitor, opened with signin=2, leaves a visit of that user for the list to show
            // under a name and a photo.
            new Visitor().Get("Default.aspx?signin=2").Get("Default.aspx");

            // A visit of user 9, whose account is gone since, is listed as an anonymous one.
            string session = Guid.NewGuid().ToString();
            AddVisit(session, DateTime.Now, 9);
            Visitor visitor = new Visitor().Get("Default.aspx").Click("Default.aspx", "ImageButton1");
            Assert.Matches("<img src=\"DesktopModules/SIUsersCounter/images/stock_people.png\" />\\s*<span>ناشناس</span>", visitor.Html);
            Assert.Matches("<img src=\"/Portals/0/Users/ali.png\" />\\s*<span>علی رضایی</span>", visitor.Html);
            // While the list shows, the online counter's text is empty.
            Assert.Equal(string.Empty, visitor.Text("ALB_OnlineUsersCounter"));

            visitor.Click("Default.aspx", "ImageButton9");
            Assert.Equal("کاربران آنلاین", visitor.Text("ALB_OnlineUserCounterLabel"));
            // Back on the counters, the list's entries are gone.
            Assert.DoesNotContain("<span>ناشناس</span>", visitor.Html);
            DeleteVisits(session);
        }

        [Fact]
        public void IntroductionsButtonsOpenTheEditPage()
        {
            Visitor visitor = new Visitor().Get("Default.aspx").Click("Default.aspx", "ImageButton2");
            // Redirects are not followed, so the 302 and its Location can be checked; the edit URL
            // is the page path plus ctl=Edit.
            Assert.Equal(HttpStatusCode.Found, visitor.Response.StatusCode);
            Assert.Equal("/Default.aspx?ctl=Edit", visitor.Response.Headers.Location.OriginalString);
            // The edit page itself opens.
            Assert.Equal(HttpStatusCode.OK, visitor.Get("Default.aspx?ctl=Edit").Response.StatusCode);

            // The button on the list view leads to the same edit URL.
            visitor.Get("Default.aspx").Click("Default.aspx", "ImageButton1").Click("Default.aspx", "ImageButton3");
            Assert.Equal("/Default.aspx?ctl=Edit", visitor.Response.Headers.Location.OriginalString);
        }

        /// <summary>
        /// Writes a visit row directly, without a page request; the view counts it like any other
        /// visit.
        /// </summary>
        private static void AddVisit(string session, DateTime comeIn, int userId)
        {
            SIUsersCounterLogins visit = new SIUsersCounterLogins();
            visit.SessionID = session;
            visit.UserId = userId;
            visit.ComeInDateTime = comeIn;
            visit.GoOutDateTime = comeIn;
            SIUsersCounterLoginsController.SIInsertUsersCounterLogins(visit);
        }

        /// <summary>
        /// Removes every row of the session, so the counts return to what the site alone recorded.
        /// </summary>
        private static void DeleteVisits(string session)
        {
            foreach (SIUsersCounterLogins visit in SIUsersCounterLoginsController.SISelectBySessionIDCounterLogins(session))
            {
                SIUsersCounterLoginsController.SIDeleteByIdtUsersCounterLogins(visit.Id);
            }
        }

        private static int[] Counts(Visitor visitor)
        {
            // The online, today's and total counts, in that order, parsed from the counter labels;
            // int.Parse throws on an empty label, as the online one is while the list shows.
            return new[]
            {
                int.Parse(visitor.Text("ALB_OnlineUsersCounter")),
                int.Parse(visitor.Text("ALB_DailOnlineUsersCounter")),
                int.Parse(visitor.Text("LaALB_FullOnlineUsersCounter")),
            };
        }
    }
}
