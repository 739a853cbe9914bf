/*
 * Doubles single quotes so a value can sit inside a quoted SQL literal: it's becomes it''s, and
 * null stays null.
 */
using System;

namespace DataOper
{
    /// <summary>
    /// 转义写入SQL字符串常量的值
    /// </summary>
    internal static class SqlEscape
    {
        public static string Text(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
