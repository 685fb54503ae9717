/*
 * Debug logging through Trace and parsing of compact date strings. The date parser writes its
 * results into ref arguments and returns false for an unsupported length.
 */
using System;

using System.Diagnostics;

namespace CGIServer.Utility
{
    public static class Utility
    {
        /// <summary>
        /// Logs at level 2.
        /// </summary>
        public static void printDebugMsg(string msg)
        {
            printDebugMsg(2, msg);
        }
        public static void printDebugMsg(int nLevel, string msg)
        {
            // The line has the form "[level][yyyy-MM-dd HH:mm:ss][tag]message", and it reaches
            // only the trace listeners that are configured.
            string msgOut = string.Format("[{0}][{1}][SSM.MG.CGISERVER]{2}",
                                          nLevel,
                                          DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                          msg);
            Trace.WriteLine(msgOut);
        }

        /// <summary>
        /// dateString must be non-null. Lengths 8 and 9 read a four-digit year, and lengths 6 and 7
        /// read a two-digit year stored as written, so "24" stays 24. For any other length the
        /// method returns false and leaves the ref values untouched. Non-digit characters make
        /// Convert.ToInt32 throw.
        /// </summary>
        public static bool ParseDateString(string dateString,
                                               ref int year,
                                               ref int month,
                                               ref int day,
                                               ref int nDst)
        {
            if (dateString.Length == 8)
            {
                year = Convert.ToInt32(dateString.Substring(0, 4));
                month = Convert.ToInt32(dateString.Substring(4, 2));
                day = Convert.ToInt32(dateString.Substring(6, 2));
                nDst = 0;
                return true;
            }
            else if (dateString.Length == 9)
            {
                year = Convert.ToInt32(dateString.Substring(0, 4));
                month = Convert.ToInt32(dateString.Substring(4, 2));
                day = Convert.ToInt32(dateString.Substring(6, 2));
                
                // For a 9-character string, a final 'z' or 'Z' sets nDst to 1; any other final
                // character sets it to 0.
                String strDst = dateString.Substring(8, 1);
                if (strDst == "z" || strDst == "Z")
                {
                    nDst = 1;
                }
                else
                {
                    nDst = 0;
                }
                
                return true;
            }
            else if (dateString.Length == 6)
            {
                year = Convert.ToInt32(dateString.Substring(0, 2));
                month = Convert.ToInt32(dateString.Substring(2, 2));
                day = Convert.ToInt32(dateString.Substring(4, 2));
                nDst = 0;
                return true;
            }
            else if (dateString.Length == 7)
            {
                year = Convert.ToInt32(dateString.Substring(0, 2));
                month = Convert.ToInt32(dateString.Substring(2, 2));
                day = Convert.ToInt32(dateString.Substring(4, 2));

                // Same flag rule as the 9-character case, read at index 6.
                String strDst = dateString.Substring(6, 1);
                if (strDst == "z" || strDst == "Z")
                {
                    nDst = 1;
                }
                else
                {
                    nDst = 0;
                }
                
                return true;
            }
            
            return false;
        }


    }
}
