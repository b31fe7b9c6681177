/*
 * Formats the current local time as year-month-day and hour:minute:second on a 24-hour clock.
 */
using System;

namespace norneto
{
    public class DateHelper
    {
        /// <summary>
        /// 当前时间，格式 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string GetDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
