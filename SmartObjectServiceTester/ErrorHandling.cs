using System;

namespace SmartObjectServiceTester
{
    internal static class ErrorHandling
    {
        /// <summary>The innermost exception of the chain.</summary>
        internal static Exception GetInnerException(Exception ex)
        {
            while (ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }
    }
}
