using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace SourceCode.Errors
{
    /// <summary>
    /// Represents a chain of <see cref="ErrorInfo"/> errors ordered like an Exception's inner exception.
    /// </summary>
    public sealed class ErrorChain
    {
        /// <summary>
        /// Gets a readonly list of <see cref="ErrorInfo"/> that makes up the link of errors.
        /// </summary>
        [JsonProperty("errors")]
        public IReadOnlyList<ErrorInfo> Errors { get; }

        /// <summary>
        /// Constructs an empty <see cref="ErrorChain"/>.
        /// </summary>
        public ErrorChain()
        {
            Errors = Array.Empty<ErrorInfo>();
        }

        /// <summary>
        /// Constructs a new <see cref="ErrorChain"/> with the specified set of errors.
        /// </summary>
        /// <param name="errors">The set of errors to include in the chain</param>
        public ErrorChain(IReadOnlyList<ErrorInfo> errors)
        {
            // A caller's list is wrapped rather than exposed directly, so callers holding Errors
            // cannot cast it back and add or remove entries. The wrapper still reflects later
            // changes made to the original list.
            if (errors is IList<ErrorInfo> list)
            {
                Errors = new ReadOnlyCollection<ErrorInfo>(list);
            }
            else
            {
                // A null argument yields an empty chain, so Errors is never null.
                Errors = errors ?? Array.Empty<ErrorInfo>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="ErrorChain"/> where all the contained <see cref="ErrorInfo"/>
        /// are sanitized so that they do not contain any sensitive information.
        /// </summary>
        /// <returns>A new <see cref="ErrorChain"/> that does not contain sensitive data.</returns>
        public ErrorChain Sanitize()
        {
            var newChain = new List<ErrorInfo>(Errors.Count);

            for (int i = 0; i < Errors.Count; i++)
            {
                var error = Errors[i];
                // Null entries can come from the public constructor and are dropped, so the
                // sanitized chain may be shorter than the original.
                if (error == null)
                {
                    continue;
                }

                error = error.Sanitize();
                // A subclass override of SanitizeCore may return null to remove an entry entirely
                // instead of replacing it.
                if (error != null)
                {
                    newChain.Add(error);
                }
            }

            return new ErrorChain(new ReadOnlyCollection<ErrorInfo>(newChain));
        }
    }
}
