/*
 * Opens the review form in each mode over five seeded messages and checks which messages it lists,
 * shows and marks read, and what it keeps in the UI settings file between openings. That file
 * holds the last viewed message per mode and the window bounds. Helpers read the form's private
 * list and index by reflection, and they read read marks straight from the store.
 */
using System.Windows.Forms;
using WelveFen.Models;
using WelveFen.Services;
using WelveFen.UI;
using Xunit;

namespace WelveFen.Tests
{
    public class ReviewTests : StoreTest
    {
        /// <summary>
        /// Signed in as ME1, the seed covers a SYS sender, both directions with OTH, a message
        /// between two other yards and one from XYZ, and only message 4 is flagged.
        /// </summary>
        public ReviewTests()
        {
            Db.SaveMembers(new[] { new MemberModel { code = "OTH", name = "Other Yard", city = "Reno", state = "NV" } });
            Db.SaveMessages(new[]
            {
                Msg(1, "SYS", "ME1", "system notice"),
                Msg(2, "OTH", "ME1", "brake pads in stock"),
                Msg(3, "ME1", "OTH", "reply about the brake"),
                Msg(4, "OTH", "XYZ", "between others"),
                Msg(5, "XYZ", "ME1", "door panel")
            });
            Db.MarkMessageFlag(4, true);
        }

        private frmReview Open(ReviewMode mode)
        {
            var form = new frmReview(Db, Settings, mode);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The shown message is the filtered list at the current index, and both of them are
        /// private fields.
        /// </summary>
        private static long Shown(frmReview f) =>
            Ui.Get<List<MessageModel>>(f, "_filtered")[Ui.Get<int>(f, "_currentIndex")].oid;

        private bool IsRead(long oid) => Db.GetAllMessages(false, false).Single(m => m.oid == oid).isread;

        /// <summary>
        /// Review lists all five messages, Direct drops message 1 from SYS and message 4 between
        /// others, Send keeps the messages to ME1 from OTH and XYZ, and Flagged keeps only 4. Each
        /// mode opens on the last message of its list, and only Flagged leaves that message unread.
        /// </summary>
        [Theory]
        [InlineData(ReviewMode.Review, new long[] { 1, 2, 3, 4, 5 }, 5L, true)]
        [InlineData(ReviewMode.Direct, new long[] { 2, 3, 5 }, 5L, true)]
        [InlineData(ReviewMode.Send, new long[] { 2, 5 }, 5L, true)]
        [InlineData(ReviewMode.Flagged, new long[] { 4 }, 4L, false)]
        public void EachModeListsItsMessagesAndMarksTheShownOneRead(ReviewMode mode, long[] expected, long shown, bool read)
        {
            using var form = Open(mode);

            Assert.Equal(expected, Ui.Get<List<MessageModel>>(form, "_messages").Select(m => m.oid));
            Assert.Equal(shown, Shown(form));
            Assert.Equal(read, IsRead(shown));
            // The shown oid is stored under the mode's name, so each mode keeps its own position.
            Assert.Equal(shown, UiSettingsService.Load().LastViewedOids[mode.ToString()]);
        }

        [Fact]
        public void IgnoredSendersAreLeftOutOfEveryCount()
        {
            // The code is saved in lower case, yet messages 2 and 4 from OTH are dropped while 3,
            // which ME1 sent to OTH, stays, so ignoring goes by sender and disregards case.
            UiSettingsService.Save(new UiSettingsModel { IgnoredIncomingCodes = { "oth" } });
            using var form = Open(ReviewMode.Review);

            Assert.Equal(new long[] { 1, 3, 5 }, Ui.Get<List<MessageModel>>(form, "_messages").Select(m => m.oid));
            Assert.Equal("Messages: 3 (3 shown)", Ui.Get<Label>(form, "lblSearchInfo").Text);
        }

        [Fact]
        public void ReopeningShowsTheLastViewedMessageWithItsSender()
        {
            using (var form = Open(ReviewMode.Direct))
            {
                // btnFirst moves to message 2, the first one in Direct mode, and closing the form
                // stores it as the last viewed.
                Ui.Click(form, "btnFirst");
                form.Close();
            }

            using var again = Open(ReviewMode.Direct);
            Assert.Equal(2, Shown(again));
            Assert.True(IsRead(2));
            // The sender line is built from the member saved in the constructor: code, name, city
            // and state.
            Assert.Contains("OTH , Other Yard , Reno , NV", Ui.Get<RichTextBox>(again, "rtbMessages").Text);
        }

        [Fact]
        public void SearchNarrowsTheListAndFlagIsStored()
        {
            using var form = Open(ReviewMode.Review);
            Ui.Click(form, "btnSearch");
            // BRAKE matches the lower-case bodies of messages 2 and 3, so search ignores case. The
            // label keeps the total of 5 and counts 2 shown.
            Ui.Get<TextBox>(form, "txtSearch").Text = "BRAKE";

            Assert.Equal(new long[] { 2, 3 }, Ui.Get<List<MessageModel>>(form, "_filtered").Select(m => m.oid));
            Assert.Equal("Messages: 5 (2 shown)", Ui.Get<Label>(form, "lblSearchInfo").Text);

            // Message 2, shown after the search, gets flagged, so the Flagged view lists it next
            // to 4.
            Ui.Click(form, "btnFlagged");
            using (var flagged = Open(ReviewMode.Flagged))
                Assert.Equal(new long[] { 2, 4 }, Ui.Get<List<MessageModel>>(flagged, "_messages").Select(m => m.oid));

            // A second click clears that flag, which leaves 4 as the only flagged message in the
            // store.
            Ui.Click(form, "btnFlagged");
            Assert.Equal(new long[] { 4 }, Db.GetAllMessages(true, true).Select(m => m.oid));
        }

        [Fact]
        public void ALinkWithoutSchemeOpensInTheWebView()
        {
            using var form = Open(ReviewMode.Review);
            string? title = null;

            // The private handler is invoked by reflection with a link that has no scheme. The
            // step waits for the frmWebView dialog, records its title and closes it so the call
            // returns.
            Ui.Modal(() => Ui.Call(form, "rtbMessages_LinkClicked", null, new LinkClickedEventArgs("example.com/parts")), () =>
            {
                var view = Ui.Open<frmWebView>();
                if (view == null) return false;
                title = view.Text;
                view.Close();
                return true;
            });

            Assert.Equal("Link", title);
        }

        [Fact]
        public void LayoutIsKeptAcrossOpenings()
        {
            using (var form = Open(ReviewMode.Review))
            {
                // Bounds set before closing are saved and then applied on the next opening.
                form.Bounds = new System.Drawing.Rectangle(40, 30, 900, 640);
                form.Close();
            }

            using var again = Open(ReviewMode.Review);
            Assert.Equal(new System.Drawing.Rectangle(40, 30, 900, 640), again.Bounds);
        }
    }
}
