using System;

namespace SourceCode.Errors.SmartObjects.SmartBox
{
    /// <summary>
    /// Translates exceptions raised by SmartBox data storage into <see cref="ErrorInfo"/>.
    /// </summary>
    internal static class ExceptionTranslator
    {
        /// <summary>
        /// Tries to turn an exception into a SmartBox <see cref="ErrorInfo"/>. SmartBox storage
        /// reports a conflict with existing data by attaching an <see cref="ExistingDataErrorInfo"/>
        /// to the exception it throws (SetErrorInfo), which the caller reads before coming here; no
        /// other SmartBox exception is known to this assembly, so nothing else is translated and the
        /// caller falls back to <see cref="UnknownErrorInfo"/>.
        /// </summary>
        internal static bool TryTranslate(Exception exception, out ErrorInfo errorInfo)
        {
            errorInfo = null;
            return false;
        }
    }
}
