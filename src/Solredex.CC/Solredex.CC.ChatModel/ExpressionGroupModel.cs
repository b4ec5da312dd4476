/*
 * Entity row for the ExpressionGroup table: an ID and a display name.
 */
namespace Solredex.CC.ChatModel
{
    /// <summary>
    /// 表：ExpressionGroup的实体
    /// </summary>
    public class ExpressionGroupModel
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
    }
}
