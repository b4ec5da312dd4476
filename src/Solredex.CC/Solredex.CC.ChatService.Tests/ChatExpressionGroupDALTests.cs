/*
 * Takes groups through their whole life on one database: Add returns a distinct nonzero ID for
 * each row, GetModel reads by ID and returns null once the row is deleted, Update renames, and an
 * empty condition lists every remaining group.
 */
using Solredex.CC.ChatModel;
using Xunit;

namespace Solredex.CC.ChatService.Tests
{
    public class ChatExpressionGroupDALTests : DatabaseTest
    {
        [Fact]
        public void GroupsAreAddedRenamedDeletedAndListed()
        {
            ChatExpressionGroupDAL dal = new ChatExpressionGroupDAL(m_Path);
            int smiles = dal.Add(new ExpressionGroupModel { GroupName = "Smiles" });
            int animals = dal.Add(new ExpressionGroupModel { GroupName = "Animals" });
            Assert.NotEqual(0, smiles);
            Assert.NotEqual(smiles, animals);

            ExpressionGroupModel group = dal.GetModel(smiles);
            Assert.Equal("Smiles", group.GroupName);
            group.GroupName = "Faces";
            dal.Update(group);
            dal.Delete(animals);

            // The empty condition string lists all rows, and only the renamed group is left.
            ExpressionGroupModel left = Assert.Single(dal.GetListArray(""));
            Assert.Equal(smiles, left.ID);
            Assert.Equal("Faces", left.GroupName);
            Assert.Null(dal.GetModel(animals));
        }
    }
}
