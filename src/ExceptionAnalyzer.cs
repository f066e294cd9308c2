/*
 * Joins an exception chain into one message. Each level's message and source follow the given
 * prefix, outermost first, and the outermost exception's stack trace comes last on a new line.
 */
using System;

namespace DordaLia
{
    internal abstract class ExceptionAnalyzer
    {
        public static string MsgBuilder(string message, Exception e)
        {
            string returnMessage = message;
            string extraInfo = String.Empty;
            for (; e != null; e = e.InnerException)
            {
                if (String.IsNullOrEmpty(extraInfo))
                {
                    extraInfo = "\r\n" + e.StackTrace;
                }
                returnMessage += " -> " + e.Message + " [from " + e.Source + "]";
            }
            return returnMessage + extraInfo;
        }
    }
}
