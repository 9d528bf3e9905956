/*
 * Runs frmMain, frmSend and ApiClient after StartStub, which the constructor calls once for each
 * test. The tests then check the store, the settings file and the form controls after fetches, a
 * failed fetch, a reply sent from a Direct review, and a refused send.
 */
using System.Text.Json;
using System.Windows.Forms;
using WelveFen.Models;
using WelveFen.Services;
using WelveFen.UI;
using Xunit;

namespace WelveFen.Tests
{
    public class MessagingTests : StoreTest
    {
        public MessagingTests() => StartStub();

        private string SettingsPath => Path.Combine(Dir, "settings.json");

        private frmMain OpenMain()
        {
            var main = new frmMain(Db, Settings, SettingsPath);
            main.Show();
            Ui.Pump(() => Settings.LastOID > 0);
            return main;
        }

        [Fact]
        public void ReceivingStoresNewMessagesAndMovesLastOid()
        {
            using var main = OpenMain();

            // After the first fetch the store holds oids 1, 2, 3 and 5, and the written settings
            // file already records 5 as LastOID.
            Assert.Equal(new long[] { 1, 2, 3, 5 }, Db.GetAllMessages(false, false).Select(m => m.oid));
            Assert.Equal(5, JsonSerializer.Deserialize<AppSettingsModel>(File.ReadAllText(SettingsPath))!.LastOID);
            Assert.Contains(Db.GetAllMembers(), m => m.code == "PDUES");
            // Three of the four stored messages are unread and addressed to this user's code.
            Assert.StartsWith("3 unread", Ui.Get<Label>(main, "lblInbox").Text);

            Db.MarkMessageRead(2);
            Db.MarkMessageFlag(5, true);
            // Task.Run keeps ApiClient's awaits off this thread, which gained a WinForms
            // synchronization context when the form was created. Blocking on Result here would
            // otherwise wait for continuations queued to this same blocked thread.
            var sent = Task.Run(() => new ApiClient().SendMessageAsync("YARD2", "yard2-key", "YARD1", "a second door?")).Result;
            Assert.True(sent!.ok);
            // The private fetch is invoked directly instead of waiting 30 seconds for the timer.
            var fetch = (Task)Ui.Call(main, "FetchMessagesAsync")!;
            Ui.Pump(() => fetch.IsCompleted);
            Assert.Equal(6, Settings.LastOID);

            var all = Db.GetAllMessages(false, false);
            Assert.Equal(new long[] { 1, 2, 3, 5, 6 }, all.Select(m => m.oid));
            // The local read mark on message 2 and the flag on message 5 survive the second fetch.
            Assert.True(all.Single(m => m.oid == 2).isread);
            Assert.True(all.Single(m => m.oid == 5).isflag);
            Assert.Equal("a second door?", all.Last().msg);
        }

        [Fact]
        public void AFailedFetchChangesNothing()
        {
            Settings.AuthKey = "wrong";
            using var main = new frmMain(Db, Settings, SettingsPath);
            main.Show();
            var fetch = (Task)Ui.Call(main, "FetchMessagesAsync")!;
            Ui.Pump(() => fetch.IsCompleted);

            // With the wrong key every call yields null, so LastOID stays 0, no settings file is
            // written, and nothing is stored.
            Assert.Equal(0, Settings.LastOID);
            Assert.False(File.Exists(SettingsPath));
            Assert.Empty(Db.GetAllMessages(false, false));
        }

        [Fact]
        public void AReplyIsSentReceivedAndListedInDirectMode()
        {
            using var main = OpenMain();
            List<MessageModel>? listed = null;

            Ui.Modal(() => Ui.Call(main, "OpenReview", ReviewMode.Direct),
                () =>
                {
                    var review = Ui.Open<frmReview>();
                    if (review == null) return false;
                    // BeginInvoke queues the click, so this callback returns before the click's
                    // handler runs.
                    review.BeginInvoke(new Action(() => Ui.Click(review, "btnReply")));
                    return true;
                },
                () =>
                {
                    var send = Ui.Open<frmSend>();
                    if (send == null) return false;
                    Assert.Equal("YARD3", Ui.Get<TextBox>(send, "txtTo").Text);
                    Ui.Get<TextBox>(send, "txtBody").Text = "Yes, it is still here.";
                    Ui.Click(send, "btnSend");
                    return true;
                },
                () =>
                {
                    var review = Ui.Open<frmReview>()!;
                    listed = Ui.Get<List<MessageModel>>(review, "_messages");
                    // The step is done only once frmSend has closed and the review's _messages
                    // holds the fetched reply as a fourth entry.
                    if (Ui.Open<frmSend>() != null || listed.Count < 4) return false;
                    review.Close();
                    return true;
                });

            // The reply arrives as oid 6, sent under this user's code YARD1 to YARD3.
            Assert.Equal(new long[] { 2, 3, 5, 6 }, listed!.Select(m => m.oid));
            Assert.Equal(("YARD1", "YARD3", "Yes, it is still here."), (listed[3].msgfrom, listed[3].msgto, listed[3].msg));
        }

        [Fact]
        public void AWrongKeyShowsTheServersErrorAndNothingIsSent()
        {
            Settings.AuthKey = "wrong";
            using var send = new frmSend(Settings, Db, Msg(2, "YARD2", "YARD1"));
            send.Show();
            Ui.Get<TextBox>(send, "txtBody").Text = "never arrives";
            Ui.Click(send, "btnSend");

            Ui.Pump(() => Ui.Get<Label>(send, "lblError").Text != "");
            // The server's own error text can appear only if the reply was parsed with ok set to
            // false. A failing status would make ReadAsync return null, and the form would show
            // the generic text instead.
            Assert.Equal("Invalid user or key", Ui.Get<Label>(send, "lblError").Text);
            Assert.True(send.Visible);
            var yard2 = Task.Run(() => new ApiClient().GetMessagesAsync("YARD2", "yard2-key", 0)).Result!;
            Assert.DoesNotContain(yard2.messages!, m => m.msg == "never arrives");
            // frmSend never writes to the store, so the store stays empty.
            Assert.Empty(Db.GetAllMessages(false, false));
        }
    }
}
