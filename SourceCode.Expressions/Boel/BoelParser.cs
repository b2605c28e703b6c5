/*
 * Compiles Boel source read from a stream into a serialized Sceil program, using a Parser driven
 * by a Scanner over that stream. While parsing, the Parser's requests for a function's type are
 * relayed to this class's own FunctionTypeRequested subscribers. If any errors are recorded, the
 * result carries an empty byte array and a null return type instead of program bytes.
 */
using System;
using System.IO;
using SourceCode.Expressions.Sceil;

namespace SourceCode.Expressions.Boel
{
    public class BoelParser : ILanguageParser
    {
        public event EventHandler<FunctionTypeRequestEventArgs> FunctionTypeRequested;

        public ExpressionCompilerResults Parse(Stream stream)
        {
            SceilProgram _program = new SceilProgram();
            Parser engine = new Parser(new Scanner(stream), _program);
            engine.FunctionTypeRequested += new EventHandler<FunctionTypeRequestEventArgs>(parser_FunctionTypeRequested);

            engine.Parse();

            // The same error collection is passed into the result on both the failure and the
            // success path.
            var parseErrors = engine.errors._errors;
            if(parseErrors.HasErrors)
            {
                return new ExpressionCompilerResults(new byte[0], null, parseErrors);
            }
            else
            {
                using(MemoryStream ms = new MemoryStream())
                {
                    _program.Save(ms);
                    return new ExpressionCompilerResults(ms.ToArray(), engine.ReturnType, parseErrors);                    
                }
            }
        }

        /// <summary>
        /// Without a subscriber the type request cannot be answered, so NotSupportedException is
        /// thrown while engine.Parse is running.
        /// </summary>
        private void parser_FunctionTypeRequested(object sender, FunctionTypeRequestEventArgs e)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            EventHandler<FunctionTypeRequestEventArgs> functionTypeRequested = this.FunctionTypeRequested;
            if (functionTypeRequested != null)
            {
                functionTypeRequested(this, e);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #region Members
        public string Name
        {
            get { return "Boel"; }
        }

        public string Identifier
        {
            get { return "SourceCode.Boel"; }
        }
        #endregion
    }
}
