/*
 * Entity row for the Expression table; Binarys holds the raw content bytes and GroupID the number
 * of its group.
 */
namespace Solredex.CC.ChatModel
{
    /// <summary>
    /// 表：Expression的实体
    /// </summary>
    public class ExpressionModel
    {
        public int ID { get; set; }
        public int GroupID { get; set; }
        public string Name { get; set; }
        public byte[] Binarys { get; set; }
    }
}
