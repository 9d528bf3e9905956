/*
 * Checks frmMain's unread count, the options flow through btnOptions_Click, and frmMembers'
 * preselection, using the Db and Settings inherited from StoreTest.
 */
using System.Windows.Forms;
using WelveFen.Models;
using WelveFen.Services;
using WelveFen.UI;
using Xunit;

namespace WelveFen.Tests
{
    public class MainTests : StoreTest
    {
        private frmMain OpenMain()
        {
            var main = new frmMain(Db, Settings, Path.Combine(Dir, "settings.json"));
            main.Show();
            // Processes queued window messages so the shown form settles before the assertions.
            Application.DoEvents();
            return main;
        }

        [Fact]
        public void InboxStateCountsUnreadMessagesToThisCode()
        {
            // Only message 1 counts: message 2 is marked read and message 3 is addressed to OTH.
            // "me1" matches only because the comparison ignores case.
            Db.SaveMessages(new[] { Msg(1, "OTH", "me1"), Msg(2, "OTH", "ME1"), Msg(3, "ME1", "OTH") });
            Db.MarkMessageRead(2);

            using var main = OpenMain();
            Assert.StartsWith("1 unread", Ui.Get<Label>(main, "lblInbox").Text);

            // RefreshInboxState is called directly, since nothing else recounts after a change
            // made straight to the store.
            Db.MarkMessageRead(1);
            main.RefreshInboxState();
            Assert.StartsWith("0 unread", Ui.Get<Label>(main, "lblInbox").Text);
        }

        [Fact]
        public void OptionsDefaultsAreSavedKeepingLastViewedAndLayouts()
        {
            // Every value here differs from a new UiSettingsModel, so the later assertions can
            // tell the fields that were reset from the ones that were kept.
            UiSettingsService.Save(new UiSettingsModel
            {
                FontSize = 20F,
                SoundEnabled = false,
                IgnoredIncomingCodes = { "SPAM" },
                LastViewedOids = { ["Review"] = 7 },
                FormLayouts = { ["frmReview"] = new[] { 1, 2, 300, 400 } }
            });
            using var main = OpenMain();
            Ui.Modal(() => Ui.Call(main, "btnOptions_Click", null, EventArgs.Empty), () =>
            {
                var dlg = Ui.Open<frmOptionsSetup>();
                if (dlg == null) return false;
                Assert.Equal("20", Ui.Get<Label>(dlg, "lblFontSizeValue").Text);
                // Defaults followed by Save replaces the dialog's values, so btnOptions_Click must
                // copy LastViewedOids and FormLayouts back for the last two assertions to hold.
                Ui.Click(dlg, "btnDefaults");
                Ui.Click(dlg, "btnSave");
                return true;
            });

            var saved = UiSettingsService.Load();
            var defaults = new UiSettingsModel();
            Assert.Equal(defaults.FontSize, saved.FontSize);
            Assert.Equal(defaults.HeaderBackColorArgb, saved.HeaderBackColorArgb);
            Assert.True(saved.SoundEnabled);
            Assert.Empty(saved.IgnoredIncomingCodes);
            Assert.Equal(7, saved.LastViewedOids["Review"]);
            Assert.Equal(new[] { 1, 2, 300, 400 }, saved.FormLayouts["frmReview"]);
        }

        [Fact]
        public void MembersListPreselectsTheCodeIgnoringCase()
        {
            Db.SaveMembers(new[]
            {
                new MemberModel { code = "ABC", name = "Alpha" },
                new MemberModel { code = "DEF", name = "Delta", city = "Boise", state = "ID" }
            });

            using var members = new frmMembers(Db, Settings);
            // Lower-case "def" still selects row DEF because PreSelectCode ignores case, and the
            // constructor has already loaded the stored rows.
            members.PreSelectCode("def");
            members.Show();
            Application.DoEvents();

            var item = Ui.Get<ListView>(members, "lvMembers").SelectedItems.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "DEF", "Delta", "Boise", "ID" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }
    }
}
