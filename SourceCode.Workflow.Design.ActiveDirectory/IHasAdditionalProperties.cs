/*
 * Contract for items carrying an AdditionalProperties collection: exposes matching SmartObject
 * properties, the names excluded from it, and a change-notification event.
 */
using SourceCode.Framework;
using SourceCode.SmartObjects.Client;
using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public interface IHasAdditionalProperties
    {
        AdditionalProperties AdditionalProperties { get; set; }

        IEnumerable<SmartProperty> GetAdditionalSmartObjectProperties();

        event EventHandler<PropertyChangedEventArgs> PropertyChanged;

        IEnumerable<string> NonAdditionalPropertyNames { get; }
    }
}
