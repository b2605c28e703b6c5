/*
 * Contract for a language front end: name, identifier, stream-to-results parsing, and
 * function-type requests.
 */
using System;
using System.IO;

namespace SourceCode.Expressions
{
    public interface ILanguageParser
    {
        event EventHandler<FunctionTypeRequestEventArgs> FunctionTypeRequested;
        string Name { get; }
        string Identifier { get; }
        ExpressionCompilerResults Parse(Stream stream);
    }
}
