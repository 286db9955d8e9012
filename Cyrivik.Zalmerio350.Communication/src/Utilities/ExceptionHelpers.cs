/*
 * Writes an exception's message, full type name and stack trace to Trace, then repeats this for
 * each inner exception, outermost first.
 */
using System;
using System.Diagnostics;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class ExceptionHelpers
    {
        public static void DumpException(Exception ex)
        {
            
            Trace.WriteLine("--------- Outer Exception Data ---------");
            WriteExceptionInfo(ex);

            ex = ex.InnerException;
            if (ex != null)
            {
                Trace.WriteLine("--------- Inner Exception Data ---------");
                // The recursive call prints the outer header again for the inner exception, so a
                // two-level chain gives Outer, Inner, Outer sections in that order.
                DumpException(ex);
            }
        }

        public static void WriteExceptionInfo(Exception ex)
        {
           
                Trace.WriteLine(String.Format("Message: {0}", ex.Message));
                Trace.WriteLine(String.Format("Exception Type: {0}", ex.GetType().FullName));
                Trace.WriteLine(String.Format("StrackTrace: {0}", ex.StackTrace));

        }
    }
}
