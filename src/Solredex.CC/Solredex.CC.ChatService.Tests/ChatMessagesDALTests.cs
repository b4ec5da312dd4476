/*
 * Tests ChatMessagesDAL on a fresh Chat.sql database: adding, reading, updating and deleting one
 * row, paging an account newest first, and listing by a raw condition. All messages share one
 * fixed send time, so the expected orders rest on insertion order, not on timestamps.
 */
using System;
using System.Text;
using Solredex.CC.ChatModel;
using Xunit;

namespace Solredex.CC.ChatService.Tests
{
    public class ChatMessagesDALTests : DatabaseTest
    {
        /// <summary>
        /// Set in the constructor after the DatabaseTest constructor has created the schema, so
        /// each test gets its own DAL over its own file.
        /// </summary>
        private ChatMessagesDAL m_Dal;

        public ChatMessagesDALTests()
        {
            m_Dal = new ChatMessagesDAL(m_Path);
        }

        private void Add(string account, string text)
        {
            // A fixed time lets tests compare SendTime exactly after the round trip through the
            // database.
            m_Dal.Add(new ChatMessageModel { Account = account, Message = Encoding.UTF8.GetBytes(text), SendTime = new DateTime(2026, 1, 2, 9, 15, 30) });
        }

        private static string Text(ChatMessageModel model)
        {
            return Encoding.UTF8.GetString(model.Message);
        }

        [Fact]
        public void MessageIsAddedUpdatedAndDeleted()
        {
            Add("alice", "hello");
            ChatMessageModel added = Assert.Single(m_Dal.GetMesCountPage(0, 10, "alice"));
            Assert.Equal("hello", Text(added));
            Assert.Equal(new DateTime(2026, 1, 2, 9, 15, 30), added.SendTime);
            ChatMessageModel read = m_Dal.GetModel(added.ID);
            Assert.Equal("alice", read.Account);
            Assert.Equal("hello", Text(read));
            Assert.Equal(added.SendTime, read.SendTime);
            // With only one row stored, the next ID has no row, so GetModel returns null rather
            // than throwing.
            Assert.Null(m_Dal.GetModel(added.ID + 1));

            added.Message = Encoding.UTF8.GetBytes("edited");
            added.SendTime = new DateTime(2026, 3, 4, 10, 30, 0);
            // Update writes Message and SendTime back by the row's ID, and the next page shows the
            // edited values.
            m_Dal.Update(added);
            ChatMessageModel updated = Assert.Single(m_Dal.GetMesCountPage(0, 10, "alice"));
            Assert.Equal("edited", Text(updated));
            Assert.Equal(added.SendTime, updated.SendTime);

            m_Dal.Delete(added.ID);
            Assert.Empty(m_Dal.GetMesCountPage(0, 10, "alice"));
        }

        [Fact]
        public void HistoryIsPagedNewestFirstWithTheAccountsTotal()
        {
            Add("alice", "a1");
            Add("bob", "b1");
            Add("alice", "a2");
            Add("alice", "a3");

            // Page index starts at zero: with 3 alice rows and page size 2, page 0 holds a3 and
            // a2, and page 1 holds a1.
            var first = m_Dal.GetMesCountPage(0, 2, "alice");
            var second = m_Dal.GetMesCountPage(1, 2, "alice");

            Assert.Equal(new[] { "a3", "a2" }, first.ConvertAll(Text));
            Assert.Equal(new[] { "a1" }, second.ConvertAll(Text));
            // SunCount is the account's full match count, 3, not the page length of 2, and bob's
            // rows are not counted.
            Assert.All(first, m => Assert.Equal(3, m.SunCount));
            Assert.Equal(1, Assert.Single(m_Dal.GetMesCountPage(0, 10, "bob")).SunCount);
            Assert.Empty(m_Dal.GetMesCountPage(0, 10, "carol"));
        }

        [Fact]
        public void MessagesAreListedWithTheMatchedTotal()
        {
            Add("alice", "a1");
            Add("bob", "b1");
            Add("alice", "a2");
            Add("bob", "b2");

            // With no argument every row is listed in insertion order; a condition must carry its
            // own 'where'.
            var all = m_Dal.GetListArray();
            var bobs = m_Dal.GetListArray("where Account='bob'");

            Assert.Equal(new[] { "a1", "b1", "a2", "b2" }, all.ConvertAll(Text));
            Assert.All(all, m => Assert.Equal(4, m.SunCount));
            Assert.Equal(new[] { "b1", "b2" }, bobs.ConvertAll(Text));
            Assert.All(bobs, m => Assert.Equal(2, m.SunCount));
        }
    }
}
