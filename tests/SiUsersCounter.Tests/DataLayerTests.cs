/*
 * Drives the two data controllers straight against the database, without the site. One test takes
 * a settings row through insert, both selects, update and delete. The other records visits at
 * fixed times on a past day and checks each time-window query and its count against them. Rows are
 * told apart by a fresh Guid in a label or session id, so rows left by the site or by other runs
 * don't disturb the single-row lookups, and each test removes what it added.
 */
namespace SiUsersCounter.Tests
{
    using System;
    using System.Linq;
    using LorraVo.SIUsersCounter.Components;
    using Xunit;

    /// <summary>
    /// The two controllers as the module calls them, against the MariaDB that .ci/run starts.
    /// </summary>
    public class DataLayerTests
    {
        [Fact]
        public void ConfigRowIsInsertedSelectedUpdatedAndDeleted()
        {
            // The Guid makes the label unique, so the Single below finds exactly this row whatever
            // else the table holds.
            string label = "config " + Guid.NewGuid();
            SIUsersCounterConfig config = new SIUsersCounterConfig();
            config.OnlineUsersLabel = label;
            config.DailyUsersCounterLabel = "today";
            config.fullUsersCounterLable = "all";
            config.OnlineUsersPic = "0";
            config.DailyUsersCounter = "0";
            config.fullUsersCounter = "0";
            // Insert returns the affected row count, 1 for one row, and gives back no id, which is
            // why the row is looked up again by its label.
            Assert.Equal(1, SIUsersCounterConfigController.InsertUsersCounterConfig(config));

            SIUsersCounterConfig saved = SIUsersCounterConfigController.SISelectALlIdUsersCounterConfig().Single(c => c.OnlineUsersLabel == label);
            Assert.Equal("all", SIUsersCounterConfigController.SISelectByIdUsersCounterConfig(saved.Id).fullUsersCounterLable);

            saved.DailyUsersCounterLabel = "changed";
            saved.OnlineUsersPic = "42";
            SIUsersCounterConfigController.SIUpdateUsersCounterConfig(saved.Id, saved);
            SIUsersCounterConfig updated = SIUsersCounterConfigController.SISelectByIdUsersCounterConfig(saved.Id);
            Assert.Equal("changed", updated.DailyUsersCounterLabel);
            Assert.Equal("42", updated.OnlineUsersPic);

            Assert.Equal(1, SIUsersCounterConfigController.SIDeleteUsersCounterConfig(saved.Id));
            // After the delete the select by id finds no row, and the object filler gives null for
            // an empty result.
            Assert.Null(SIUsersCounterConfigController.SISelectByIdUsersCounterConfig(saved.Id));
        }

        [Fact]
        public void VisitsAreRecordedFoundByTimeAndCounted()
        {
            // A day long past, so the site's own visits fall outside every window used here.
            DateTime day = new DateTime(2001, 2, 3, 10, 0, 0);
            // Clears rows that an earlier failed run may have left on that day, which would
            // otherwise change the counts below.
            DeleteVisits(day, day.AddDays(1));
            string session = Guid.NewGuid().ToString();
            // Visits at 10:00, at 10:30 and at exactly 10:00 the next day; only the first gets the
            // tracked session id.
            foreach (int minutes in new[] { 0, 30, 24 * 60 })
            {
                SIUsersCounterLogins visit = new SIUsersCounterLogins();
                visit.SessionID = minutes == 0 ? session : Guid.NewGuid().ToString();
                visit.UserId = -1;
                visit.ComeInDateTime = day.AddMinutes(minutes);
                visit.GoOutDateTime = day.AddMinutes(minutes);
                Assert.Equal(1, SIUsersCounterLoginsController.SIInsertUsersCounterLogins(visit));
            }

            SIUsersCounterLogins first = SIUsersCounterLoginsController.SISelectBySessionIDCounterLogins(session).Single();
            Assert.Equal(day, first.ComeInDateTime);
            // UserOS is never set, and it comes back as an empty string rather than null.
            Assert.Equal(string.Empty, first.UserOS);
            first.UserId = 7;
            first.ComeInDateTime = day.AddMinutes(5);
            SIUsersCounterLoginsController.SIUpdatetUsersCounterLogins(first.Id, first);
            SIUsersCounterLogins updated = SIUsersCounterLoginsController.SISelectByIdtUsersCounterLogins(first.Id);
            Assert.Equal(7, updated.UserId);
            Assert.Equal(day.AddMinutes(5), updated.ComeInDateTime);
            // GoOutDateTime was not changed, so the update must write it back as it was read while
            // changing only UserId and ComeInDateTime.
            Assert.Equal(day, updated.GoOutDateTime);
            Assert.Equal(session, updated.SessionID);

            DateTime begin = day, end = day.AddMinutes(10);
            // The first visit now sits at 10:05, the only one between 10:00 and 10:10; the 10:30
            // one lies outside.
            Assert.Equal(new[] { first.Id }, SIUsersCounterLoginsController.SISelectBetweenDatesUsersCounterLogins(begin, end).Select(v => v.Id));
            Assert.Equal(1, SIUsersCounterLoginsController.SISelectBetweenDatesCountUsersCounterLogins(begin, end));
            // Given 23:00 of the day, the in-date queries find 2: the 10:05 and 10:30 visits, but
            // not the one at 10:00 the next day.
            Assert.Equal(2, SIUsersCounterLoginsController.SISelectByInDateUsersCounterLogins(day.Date.AddHours(23)).Count);
            Assert.Equal(2, SIUsersCounterLoginsController.SISelectByInDateCountUsersCounterLogins(day.Date.AddHours(23)));
            // Up-to queries also count any older rows in the table, so only the difference is
            // checked. Moving the bound from 11:00 to 10:00 the next day adds exactly the visit
            // lying on that bound, so the bound is inclusive.
            int upToDay = SIUsersCounterLoginsController.SISelectToDatesUsersCounterLogins(day.AddHours(1)).Count;
            Assert.Equal(upToDay, SIUsersCounterLoginsController.SISelectToDatesCountUsersCounterLogins(day.AddHours(1)));
            Assert.Equal(upToDay + 1, SIUsersCounterLoginsController.SISelectToDatesCountUsersCounterLogins(day.AddDays(1)));

            DeleteVisits(day, day.AddDays(1));
            Assert.Null(SIUsersCounterLoginsController.SISelectByIdtUsersCounterLogins(first.Id));
            Assert.DoesNotContain(SIUsersCounterLoginsController.SISelectAllUsersCounterLogins(), v => v.SessionID == session);
        }

        private static void DeleteVisits(DateTime begin, DateTime end)
        {
            // Each delete must affect exactly one row.
            foreach (SIUsersCounterLogins visit in SIUsersCounterLoginsController.SISelectBetweenDatesUsersCounterLogins(begin, end))
            {
                Assert.Equal(1, SIUsersCounterLoginsController.SIDeleteByIdtUsersCounterLogins(visit.Id));
            }
        }
    }
}
