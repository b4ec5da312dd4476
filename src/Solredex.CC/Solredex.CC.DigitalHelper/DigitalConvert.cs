/*
 * Parses a loosely typed value, such as a database cell, to int through its text form.
 */
using System;

namespace Solredex.CC.DigitalHelper
{
    /// <summary>
    /// 数字转换
    /// </summary>
    public static class DigitalConvert
    {
        /// <summary>
        /// 转换为int，为空或不是数字时返回默认值
        /// </summary>
        public static int ToInt(object value, int defaultValue)
        {
            int iResult;
            // "12" gives 12, while DBNull, "1.5" or "x" give the default.
            if (value == null || value == DBNull.Value || !int.TryParse(value.ToString(), out iResult))
            {
                return defaultValue;
            }
            return iResult;
        }
    }
}
