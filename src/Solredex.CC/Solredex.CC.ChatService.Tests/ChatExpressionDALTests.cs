/*
 * Checks that expressions added under mixed group numbers come back filtered by a raw SQL
 * condition, in insertion order, with their bytes unchanged.
 */
using Solredex.CC.ChatModel;
using Xunit;

namespace Solredex.CC.ChatService.Tests
{
    public class ChatExpressionDALTests : DatabaseTest
    {
        [Fact]
        public void AddedExpressionsAreListedByGroup()
        {
            ChatExpressionDAL dal = new ChatExpressionDAL(m_Path);
            dal.Add(new ExpressionModel { GroupID = 1, Name = "smile", Binarys = new byte[] { 1, 2 } });
            dal.Add(new ExpressionModel { GroupID = 2, Name = "cry", Binarys = new byte[] { 3 } });
            dal.Add(new ExpressionModel { GroupID = 1, Name = "wink", Binarys = new byte[] { 4, 5, 6 } });

            // The argument is a bare condition with no leading 'where', unlike the string passed
            // to ChatMessagesDAL.GetListArray.
            var list = dal.GetListArray("GroupID=1");

            Assert.Equal(new[] { "smile", "wink" }, list.ConvertAll(m => m.Name));
            Assert.Equal(new byte[] { 4, 5, 6 }, list[1].Binarys);
            Assert.All(list, m => Assert.Equal(1, m.GroupID));
        }
    }
}
