using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using SourceCode.Errors.SmartObjects.SmartBox;

namespace SourceCode.Errors
{
    /// <summary>
    /// Contains the fundamental mechanism for translating Exceptions and AggregateExceptions into a <see cref="ErrorChain"/>
    /// </summary>
    public static class ExceptionTranslator
    {
        /// <summary>
        /// The key for looking up Data in an Exception object.
        /// </summary>
        public const string ExceptionTranslatorDataName = "SourceCode.Errors.ErrorInfo";

        /// <summary>
        /// Translate an <see cref="Exception"/> or <see cref="AggregateException"/> into an <see cref="ErrorChain"/>.
        /// </summary>
        /// <param name="exception">The exception to convert.</param>
        /// <returns>A new <see cref="ErrorChain"/> object that represents the given exception.</returns>
        public static ErrorChain GetErrorChain(this Exception exception)
        {
            if (exception == null)
            {
                return new ErrorChain(null);
            }

            var result = new List<ErrorInfo>();

            var exceptions = FlattenException(exception);
            foreach (var ex in exceptions)
            {
                result.Add(GetErrorInfo(ex));
            }

            return new ErrorChain(result);
        }

        /// <summary>
        /// Displayable data about exceptions.
        /// </summary>
        /// <param name="exception">The exception to attach the data to.</param>
        /// <param name="errorInfo">The error information to attach.</param>
        /// <returns>The exception with data attached.</returns>
        public static TException SetErrorInfo<TException>(this TException exception, ErrorInfo errorInfo) where TException : Exception
        {
            // The first ErrorInfo attached wins, and later calls leave it in place. This prevents
            // outer handlers from overwriting a more specific error set nearer the source.
            if (exception == null || errorInfo == null || exception.Data.Contains(ExceptionTranslatorDataName))
            {
                return exception;
            }

            exception.Data.Add(ExceptionTranslatorDataName, errorInfo);
            return exception;
        }

        private static IEnumerable<Exception> FlattenException(Exception exception)
        {

            // Aggregates are expanded recursively, so nested groups become one flat sequence in
            // inner-exception order. The aggregate itself produces no entry.
            if (exception is AggregateException ae)
            {
                foreach (var innerException in ae.InnerExceptions)
                {
                    foreach (var ex in FlattenException(innerException))
                        yield return ex;
                }
            }
            else
            {
                if (exception is TargetInvocationException tie)
                {
                    // A reflection wrapper that carries its own ErrorInfo is yielded itself, so that
                    // attached info appears in the chain.
                    if (!tie.Data.Contains(ExceptionTranslatorDataName))
                    {
                        if (tie.InnerException != null)
                        {
                            // The wrapper is replaced by the exception thrown by the invoked
                            // method, since that exception holds the meaningful message.
                            yield return tie.InnerException;
                        }
                        else
                        {
                            yield return exception;
                        }
                    }
                    else
                    {
                        yield return exception;
                    }
                }
                else if (exception != null)
                {
                    yield return exception;

                    // Only one level of inner exception is added. Deeper inner exceptions, and
                    // aggregates nested as an InnerException, are not expanded further.
                    if (exception.InnerException != null)
                    {
                        yield return exception.InnerException;
                    }
                }
            }
        }

        private static ErrorInfo GetErrorInfo(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }
            else
            {
                ErrorInfo errorInfo = null;

                // Data is checked before any translator, so an ErrorInfo attached via SetErrorInfo
                // always takes precedence over the generic translation.
                if (exception.Data.Contains(ExceptionTranslatorDataName) && exception.Data[ExceptionTranslatorDataName] is ErrorInfo exceptionTranslatorData)
                {
                    errorInfo = exceptionTranslatorData;
                    return errorInfo;
                }

                if (SourceCode.Errors.SmartObjects.SmartBox.ExceptionTranslator.TryTranslate(exception, out errorInfo))
                {
                    return errorInfo;
                }

                // This is the fallback when nothing more specific applies. It keeps the raw
                // message, which the base sensitivity default causes to be sanitized.
                return new UnknownErrorInfo(exception);
            }
        }
    }
}
