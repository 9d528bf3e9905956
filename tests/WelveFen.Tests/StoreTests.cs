/*
 * Checks that saving messages again with the same oids keeps the read and flag marks already
 * stored. It also checks the filters of GetAllMessages: (false, false) returns every message,
 * (true, true) only flagged ones and (true, false) only unflagged ones.
 */
using WelveFen.Models;
using Xunit;

namespace WelveFen.Tests
{
    public class StoreTests : StoreTest
    {
        [Fact]
        public void ReadAndFlagMarksAreStoredAndKeptWhenTheServerSendsTheMessageAgain()
        {
            Db.SaveMessages(new[] { Msg(1, "A", "ME1"), Msg(2, "B", "ME1") });
            Db.MarkMessageRead(1);
            Db.MarkMessageFlag(2, true);

            Db.SaveMessages(new[] { Msg(1, "A", "ME1"), Msg(2, "B", "ME1"), Msg(3, "C", "ME1") });

            var all = Db.GetAllMessages(includeFlagged: false, isFlagged: false);
            Assert.Equal(new[] { (1L, true, false), (2L, false, true), (3L, false, false) },
                all.Select(m => (m.oid, m.isread, m.isflag)));
            Assert.Equal(new long[] { 2 }, Db.GetAllMessages(true, true).Select(m => m.oid));
            Assert.Equal(new long[] { 1, 3 }, Db.GetAllMessages(true, false).Select(m => m.oid));

            // Clearing the only flag leaves the flagged view empty.
            Db.MarkMessageFlag(2, false);
            Assert.Empty(Db.GetAllMessages(true, true));
        }
    }
}
