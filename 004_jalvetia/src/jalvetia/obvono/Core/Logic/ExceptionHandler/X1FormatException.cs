/*
 * Formats decoded error records as fixed-width text lines under a matching column header, deriving
 * a severity label and a display number from bit fields of the record id.
 */
using jalvetia.ex1.logicalMaster.errorHandling;
using System;
using System.Collections.Generic;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;

namespace Jalvetia.Obvono.Core.Logic.ExceptionHandler
{
    public class X1FormatException
    {
        public static string PrintTitle()
        {
            string RET =
                "Timestamp          ID          ID (HEX)    Display#   Type       Line       SN    Device Type   Additional Info" +
                Environment.NewLine + "-------------------------------------------------------------------------------------------------------" +
                "--------------" + Environment.NewLine;
            return RET;
        }

        /// <summary>
        /// Masks out the top bit and the low 16 bits and maps the remaining code to a label; for
        /// example 0x82010005 &amp; 0x7FFF0000 gives 0x02010000, so the result is DEFECT, and any
        /// unlisted code gives UNKNOWN.
        /// </summary>
        public static string PrintId(uint id)
        {
            string RET;
            if ((id & 0x7FFF0000) == 0x02000000)
            {
                RET = "ANOMALY";
            }
            else if ((id & 0x7FFF0000) == 0x02010000)
            {
                RET = "DEFECT";
            }
            else if ((id & 0x7FFF0000) == 0x02020000)
            {
                RET = "ERROR";
            }
            else if ((id & 0x7FFF0000) == 0x02030000)
            {
                RET = "FAULT";
            }
            else if ((id & 0x7FFF0000) == 0x02040000)
            {
                RET = "FAILURE";
            }
            else
            {
                RET = "UNKNOWN";
            }

            return RET;
        }
        
        /// <summary>
        /// Joins the values as decimals separated by a comma and a space, so {3, 17} gives "3, 17"
        /// and an empty list gives an empty string.
        /// </summary>
        public static string PrintAdditionalInfo(List<UInt32> uintList)
        {
            string RET = "";
            for (int idx = 0; idx < uintList.Count; idx++)
            {
                RET += uintList[idx];
                if (idx < uintList.Count - 1)
                {
                    RET += ", ";
                }
            }

            return RET;
        }

        /// <summary>
        /// Columns follow PrintTitle: month/day/year and the time, each padded to at least two
        /// digits, then the id in decimal and as eight hex digits, its low 16 bits as the display
        /// number, and its label. Example: id 0x02020007 prints 33685511, 02020007, 7 and ERROR.
        /// </summary>
        public static string PrintException(Exception ex)
        {
            String RET = String.Format(
                "{0}/{1}/{2} {3}:{4}:{5}  {6,4}   {7,8}    {8,8}  {9,-7}  {10,6}  {11,8}   {12,8}    {13}",
                ex.timestamp.date.month.ToString("D2"),
                ex.timestamp.date.day.ToString("D2"),
                ex.timestamp.date.year.ToString("D2"),
                ex.timestamp.time.hours.ToString("D2"),
                ex.timestamp.time.minutes.ToString("D2"),
                ex.timestamp.time.seconds.ToString("D2"),
                ex.id,
                ex.id.ToString("X8"),
                ex.id & 0x0000FFFF,
                X1FormatException.PrintId(ex.id),
                ex.lineNumber,
                ex.deviceSerialNumber,
                ex.deviceType,
                X1FormatException.PrintAdditionalInfo(ex.additionalInfo)
            );
            return RET;
        }
    }
}
