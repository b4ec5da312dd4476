/*
 * Entity row for the ChatMessages table; Message carries raw bytes, which the example and tests
 * fill with UTF-8 encoded text.
 */
using System;

namespace Solredex.CC.ChatModel
{
    /// <summary>
    /// 表：ChatMessages的实体
    /// </summary>
    public class ChatMessageModel
    {
        public int ID { get; set; }
        public string Account { get; set; }
        public byte[] Message { get; set; }
        public DateTime SendTime { get; set; }
        /// <summary>
        /// 查询所匹配的总行数
        /// </summary>
        public int SunCount { get; set; }
    }
}
