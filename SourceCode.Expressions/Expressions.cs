using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SourceCode.Expressions
{
    /// <summary>
    /// An exception that is thrown when a compile fails.
    /// </summary>
    public class CompileFailException : Exception
    {
        /// <summary>
        /// Gets the compiler errors that occured during compilation.
        /// </summary>
        /// <value>The compiler results.</value>
        public CompilerErrorCollection Errors { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileFailException"/> class.
        /// </summary>
        /// <param name="errors">The compiler errors that occured during compilation.</param>
        public CompileFailException(CompilerErrorCollection errors)
            : base(Properties.Resources.Ex_CompileFailed)
        {
            // Stored as given; null is not rejected.
            this.Errors = errors;
        }
    }

    /// <summary>
    /// Represents a compiler error thrown by an <see cref="ILanguageParser"/>.
    /// </summary>
    [Serializable]
    public struct ExpressionCompilerError
    {
        /// <summary>
        /// Gets the length of the expression involved.
        /// </summary>
        /// <value>The length of the expression involved.</value>
        public int Length { get; private set; }
        /// <summary>
        /// Gets the line on which the error occurred.
        /// </summary>
        /// <value>The line.</value>
        public int Line { get; private set; }
        /// <summary>
        /// Gets the column on which the error occurred.
        /// </summary>
        /// <value>The column.</value>
        public int Column { get; private set; }
        /// <summary>
        /// Gets the unique identifier of the error.
        /// </summary>
        /// <value>The unique identifier of the error.</value>
        public string ErrorNumber { get; private set; }
        /// <summary>
        /// Gets the default message for the error.
        /// </summary>
        /// <value>The default message for the error.</value>
        public string DefaultMessage { get; private set; }
        /// <summary>
        /// Gets the arguments for the message format of the error.
        /// </summary>
        /// <value>The arguments for the message format of the error.</value>
        public object[] MessageArguments { get; private set; }
        /// <summary>
        /// Gets if the message is an error or only a warning.
        /// </summary>
        /// <value>True if warning, false if error.</value>
        public bool IsWarning { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionCompilerError"/> struct.
        /// </summary>
        /// <param name="warning">True if error is warning.</param>
        /// <param name="line">The line on which the error occured.</param>
        /// <param name="column">The column on which the error occured.</param>
        /// <param name="length">The length of the involved expression.</param>
        /// <param name="errorNumber">The unique identifier of the error.</param>
        /// <param name="defaultMessageFormat">The default message format to use.</param>
        /// <param name="messageArguments">The arguments for the message format.</param>
        public ExpressionCompilerError(bool warning, int line, int column, int length, string errorNumber, string defaultMessageFormat, params object[] messageArguments)
            : this()
        {
            // The ": this()" initializer zeroes every field first. Older C# compilers require it
            // before auto-property setters can be used in a struct constructor.
            IsWarning = warning;
            Line = line;
            Column = column;
            Length = length;

            // A null number becomes "unknown".
            ErrorNumber = errorNumber ?? "unknown";

            if (messageArguments == null)
                MessageArguments = new object[0];
            else
                MessageArguments = messageArguments;

            // The message is formatted once, here, with MessageArguments. A format with more
            // placeholders than arguments throws FormatException. With a null format the arguments
            // are kept but never used.
            if (defaultMessageFormat == null)
                DefaultMessage = string.Empty;
            else
                DefaultMessage = string.Format(defaultMessageFormat, MessageArguments);
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string format;

            if (Line == 0)
                format = "{2}";
            else if (Column == 0)
                format = "{0}: {2}";
            else
                format = "({0}, {1}): {2}";

            return string.Format(format, Line, Column, DefaultMessage);
        }
    }

    /// <summary>
    /// Represents a collection of compiler errors.
    /// </summary>
    public class ExpressionCompilerErrorCollection : Collection<ExpressionCompilerError>
    {
        /// <summary>
        /// Gets a value indicating whether this instance has any errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors
        {
            get
            {
                return ErrorCount != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has any warnings.
        /// </summary>
        /// <value><c>true</c> if this instance has warnings; otherwise, <c>false</c>.</value>
        public bool HasWarnings
        {
            get
            {
                return WarningCount != 0;
            }
        }

        /// <summary>
        /// Gets the total number errors in the collection.
        /// </summary>
        /// <value>The total number errors in the collection.</value>
        public int ErrorCount { get; private set; }

        /// <summary>
        /// Gets the total number warnings in the collection.
        /// </summary>
        /// <value>The total number warnings in the collection.</value>
        public int WarningCount { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionCompilerErrorCollection" /> class.
        /// </summary>
        public ExpressionCompilerErrorCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionCompilerErrorCollection"/> class.
        /// </summary>
        /// <param name="errors">The errors to populate the collection with.</param>
        public ExpressionCompilerErrorCollection(IEnumerable<ExpressionCompilerError> errors)
        {
            // A null sequence throws NullReferenceException here; each Add passes through
            // InsertItem and updates the counts.
            foreach (var error in errors)
            {
                Add(error);
            }
        }

        /// <summary>
        /// Removes all elements from the <see cref="T:System.Collections.ObjectModel.Collection`1" />.
        /// </summary>
        protected override void ClearItems()
        {
            // Clear() goes through here, so both counts reset together with the items.
            this.ErrorCount = 0;
            this.WarningCount = 0;
            base.ClearItems();
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:System.Collections.ObjectModel.Collection`1" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
        /// <param name="item">The object to insert. The value can be null for reference types.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// 	<paramref name="index" /> is less than zero.-or-<paramref name="index" /> is greater than <see cref="T:System.Collections.ObjectModel.Collection`1" />.Count.</exception>
        protected override void InsertItem(int index, ExpressionCompilerError item)
        {
            // Every insertion path of Collection<T>, including Add and the enumerable constructor,
            // runs through here. This keeps ErrorCount and WarningCount matched to the items.
            if (item.IsWarning)
                this.WarningCount += 1;
            else
                this.ErrorCount += 1;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Removes the element at the specified index of the <see cref="T:System.Collections.ObjectModel.Collection`1" />.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// 	<paramref name="index" /> is less than zero.-or-<paramref name="index" /> is equal to or greater than <see cref="T:System.Collections.ObjectModel.Collection`1" />.Count.</exception>
        protected override void RemoveItem(int index)
        {
            // The item is read before the base removal, while the index still points at it.
            if (Items[index].IsWarning)
                this.WarningCount -= 1;
            else
                this.ErrorCount -= 1;

            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index. The value can be null for reference types.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// 	<paramref name="index" /> is less than zero.-or-<paramref name="index" /> is greater than <see cref="T:System.Collections.ObjectModel.Collection`1" />.Count.</exception>
        protected override void SetItem(int index, ExpressionCompilerError item)
        {
            // Replacing may move an item between the two counts, so the old item is taken off
            // before the new one is added.
            if (Items[index].IsWarning)
                this.WarningCount -= 1;
            else
                this.ErrorCount -= 1;

            if (item.IsWarning)
                this.WarningCount += 1;
            else
                this.ErrorCount += 1;

            base.SetItem(index, item);
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            foreach (var error in this)
            {
                builder.AppendLine(error.ToString());
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns a enumerator that iterates through the errors in the current collection.
        /// </summary>
        /// <returns>An enumerator that iterates through the errors in the current collection.</returns>
        public IEnumerable<ExpressionCompilerError> SelectErrors()
        {
            // Enumeration is deferred, so this count is checked when enumeration starts, not when
            // the method is called. Changing the collection while enumerating throws
            // InvalidOperationException.
            if (this.ErrorCount == 0)
                yield break;

            foreach (var error in this)
            {
                if (error.IsWarning)
                    continue;

                yield return error;
            }
        }

        /// <summary>
        /// Returns a enumerator that iterates through the warnings in the current collection.
        /// </summary>
        /// <returns>An enumerator that iterates through the warnings in the current collection.</returns>
        public IEnumerable<ExpressionCompilerError> SelectWarnings()
        {
            // Same deferred check as SelectErrors, using the warning count.
            if (this.WarningCount == 0)
                yield break;

            foreach (var error in this)
            {
                if (!error.IsWarning)
                    continue;

                yield return error;
            }
        }
    }

    /// <summary>
    /// Represents the results of a compile.
    /// </summary>
    public class ExpressionCompilerResults
    {
        /// <summary>
        /// Gets the byte code.
        /// </summary>
        /// <value>The byte code.</value>
        public byte[] ByteCode { get; private set; }

        /// <summary>
        /// Gets the type of the return.
        /// </summary>
        /// <value>The type of the return.</value>
        public Type ReturnType { get; private set; }

        /// <summary>
        /// Gets the errors and warnings found during compilation.
        /// </summary>
        /// <value>The errors.</value>
        public ExpressionCompilerErrorCollection Errors { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionCompilerResults"/> class.
        /// </summary>
        /// <param name="byteCode">The byte code.</param>
        /// <param name="returnType">The return type of the code.</param>
        /// <param name="errors">The errors and warnings found.</param>
        public ExpressionCompilerResults(byte[] byteCode, Type returnType, ExpressionCompilerErrorCollection errors)
            : base()
        {
            // Null inputs are replaced below, so ByteCode, ReturnType and Errors are never null.
            if (byteCode == null)
                ByteCode = new byte[0];
            else
                ByteCode = byteCode;

            if (returnType == null)
                ReturnType = typeof(Object);
            else
                ReturnType = returnType;

            // The errors are copied into a new collection, so later changes to the caller's
            // collection do not show here.
            if (errors == null)
                Errors = new ExpressionCompilerErrorCollection();
            else
                Errors = new ExpressionCompilerErrorCollection(errors);
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        /// <remarks>If there are errors, a list of errors will be shown
        /// otherwise the string representation of <see cref="ReturnType"/> will be returned</remarks>
        public override string ToString()
        {
            // Warnings never appear in this text. With no errors the result is just the return
            // type name, even when warnings exist.
            if (!Errors.HasErrors)
                return ReturnType.ToString();

            var builder = new StringBuilder();

            builder.AppendLine("Compile failed:");

            foreach (var error in Errors.SelectErrors())
            {
                builder.AppendLine(error.ToString());
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// Event args for use with the FunctionTypeRequest event.
    /// </summary>
    public class FunctionTypeRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the errors registered to the compiler.
        /// </summary>
        /// <value>The errors.</value>
        public ExpressionCompilerErrorCollection Errors { get; private set; }

        /// <summary>
        /// Gets the types of parameters that the method must have.
        /// </summary>
        /// <value>The types of parameters.</value>
        public Type[] Types { get; private set; }

        /// <summary>
        /// Gets the name of the method.
        /// </summary>
        /// <value>The name of the method.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or sets the method info or null if no method found.
        /// </summary>
        /// <value>The info.</value>
        public MethodInfo MethodInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionTypeRequestEventArgs"/> class.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <param name="name">The name of the method.</param>
        /// <param name="types">The types of parameters that the method must have.</param>
        public FunctionTypeRequestEventArgs(ExpressionCompilerErrorCollection errors, string name, Type[] types)
            : base()
        {
            if (errors == null)
                throw new ArgumentNullException("errors");

            // An empty name is rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // A null type list becomes an empty array. MethodInfo stays null until a handler sets
            // it.
            if (types == null)
                types = new Type[0];

            this.Errors = errors;
            this.Types = types;
            this.Name = name;
        }
    }

    /// <summary>
    /// Extension methods to the ILanguageParser interface.
    /// </summary>
    public static class ILanguageParserExtensions
    {
        /// <summary>
        /// Passing true makes GetPreamble return the UTF-8 byte order mark.
        /// </summary>
        private static readonly UTF8Encoding Utf8WithBom = new UTF8Encoding(true);

        /// <summary>
        /// Parses the specified text.
        /// </summary>
        /// <param name="parser">The parser.</param>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="text"/> is <c>null</c> or <see cref="String.Empty"/></exception>
        public static ExpressionCompilerResults Parse(this ILanguageParser parser, string text)
        {
            // An empty string is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(text))
                throw new ArgumentNullException("text");

            using (var source = new MemoryStream())
            {
                var bom = Utf8WithBom.GetPreamble();
                // GetBytes never emits the preamble, so the byte order mark is written separately
                // and the parser always sees it first.
                source.Write(bom, 0, bom.Length);

                var data = Utf8WithBom.GetBytes(text);
                source.Write(data, 0, data.Length);

                // Rewind so the parser starts at the byte order mark rather than at the end of the
                // written data.
                source.Seek(0, SeekOrigin.Begin);

                // The stream is disposed as soon as Parse returns, so the parser must read
                // everything it needs within this call.
                return parser.Parse(source);
            }
        }
    }

    internal static class InternalExtensions
    {
        public static void WriteVarInt(this Stream stream, long value)
        {
            // The cast keeps the bit pattern, so a negative long is written as ten bytes and reads
            // back through ReadVarInt64.
            WriteVarInt(stream, (ulong)value);
        }

        public static void WriteVarInt(this Stream stream, ulong value)
        {
            // Seven bits per byte, lowest group first, with 0x80 set on every byte but the last.
            // Zero still writes one 0x00 byte because the test comes after the write.
            do
            {
                byte temp = (byte)(value & 127); // 0x7F
                value >>= 7;

                if (value > 0)
                {
                    temp |= 128; // 0x80
                }

                Write(stream, temp);
            }
            while (value != 0);
        }

        public static void WriteVarInt(this Stream stream, int value)
        {
            if (value < 0)
            {
                // A negative int is sign-extended to 64 bits, so it always takes ten bytes: -1 is
                // written as nine 0xFF bytes and a final 0x01.
                WriteVarInt(stream, (ulong)value);
                return;
            }

            // Non-negative values use the uint overload and its one- and two-byte shortcuts.
            WriteVarInt(stream, (uint)value);
        }

        public static void WriteVarInt(this Stream stream, uint value)
        {
            if (value < 128) // 0x80
            {
                Write(stream, (byte)value);
                return;
            }

            // Values from 128 to 16383 fit in exactly two 7-bit groups, so they skip the loop.
            if (value < 16384) // 0x4000
            {
                uint b10 = (value & 127u); // 0x7F
                uint b11 = (value & 16256u); // 0x3F80

                // The two-byte case packs both varint bytes into one ushort. The low byte holds
                // the low 7 bits plus the continuation bit. Bits 7 to 13 move up by one into the
                // high byte. Write(ushort) emits the low byte first, so the output matches what
                // the loop below would give: 300 becomes 0xAC then 0x02.
                Write(stream, (ushort)((b11 << 1) | b10 | 128u)); //mark 'has more data' bit
                return;
            }

            do
            {
                byte temp = (byte)(value & 127); // 0x7F
                value >>= 7;

                if (value > 0)
                {
                    temp |= 128; // 0x80
                }

                Write(stream, temp);
            }
            while (value != 0);
        }

        public static void Write(this Stream stream, byte value)
        {
            stream.WriteByte(value);
        }

        public static void Write(this Stream stream, ushort value)
        {
            // Low byte goes first; the two-byte varint path in WriteVarInt(uint) depends on this
            // order.
            stream.WriteByte((byte)(value & 0xFF));
            stream.WriteByte((byte)(value >> 8));
        }

        public static void Write(this Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        public static ulong ReadVarUInt64(this Stream stream)
        {
            // Reinterprets the same 64 bits, so a value written by WriteVarInt(ulong) reads back
            // unchanged.
            return (ulong)ReadVarInt64(stream);
        }

        public static long ReadVarInt64(this Stream stream)
        {
            long value = 0;
            int shift = 0;

            long temp;

            // Stops at a byte without 0x80 or once shift reaches 64, so at most ten bytes are
            // read. Of the tenth byte only its lowest bit lands in the result.
            do
            {
                temp = ReadSingleByte(stream);

                value |= (temp & 127L) << shift;
                shift += 7;
            }
            while (temp > 127 && shift < 64);

            return value;
        }

        public static uint ReadVarUInt32(this Stream stream)
        {
            // Reinterprets the same 32 bits, so a value written by WriteVarInt(uint) reads back
            // unchanged.
            return (uint)ReadVarInt32(stream);
        }

        public static int ReadVarInt32(this Stream stream)
        {
            int data;

            int result = ReadSingleByte(stream);
            // A single byte below 0x80 is the whole value.
            if (result < 128) // 0x80
            {
                return result;
            }

            int shift = 7;
            result &= 127; // 0x7F

            do
            {
                data = ReadSingleByte(stream);

                // Bits past the 32nd are dropped, but the loop keeps reading until a byte without
                // 0x80. A ten-byte negative int written by WriteVarInt(int) is therefore fully
                // consumed, and -1 reads back as -1.
                if (shift < 31)
                {
                    result |= (data & 127) << shift; // 0x7F
                    shift += 7;
                }
            }
            while (data > 127);

            return result;
        }

        #region Stream Helpers

        public static byte ReadSingleByte(this Stream stream)
        {
            int temp = stream.ReadByte();
            // ReadByte returns -1 at end of stream; that becomes EndOfStreamException rather than
            // a 0xFF byte.
            if (temp == -1) throw new EndOfStreamException();

            return (byte)temp;
        }

        public static byte[] ReadBytes(this Stream stream, int requiredLength)
        {
            var data = new byte[requiredLength];
            // This makes a single Read call, and any count short of requiredLength throws
            // EndOfStreamException.
            if (stream.Read(data, 0, requiredLength) != requiredLength)
            {
                throw new EndOfStreamException();
            }

            return data;
        }

        public static int ReadBytes(this Stream stream, int requestedLength, out byte[] buffer)
        {
            buffer = new byte[requestedLength];
            // Returns the count actually read. The buffer always has requestedLength bytes, and
            // those past the count stay zero.
            return stream.Read(buffer, 0, requestedLength);
        }

        #endregion

        public static string ToMethodPath(this MethodInfo method)
        {
            if (method == null) return "";

            // Gives "declaring type full name, assembly full name|method signature"; a null method
            // gives an empty string.
            return method.DeclaringType.FullName + ", " + method.DeclaringType.Assembly.FullName + "|" + method.ToString();
        }

        public static object NormalizeType(this object value)
        {
            if (value == null) return null;
            Type actualType = value.GetType();

            Type type;
            // Every integral type, given either as a Type or as a boxed value, becomes Int64,
            // matching the "Integer" alias. Other types and values pass through unchanged, and
            // null returns null.
            if (value is Type)
            {
                type = (Type)value;

                switch (type.FullName)
                {
                    case "System.Byte":
                    case "System.SByte":
                    case "System.UInt16":
                    case "System.Int16":
                    case "System.UInt32":
                    case "System.Int32":
                    case "System.UInt64":
                    case "System.Int64":
                        value = typeof(Int64);
                        break;
                }
            }
            else
            {
                switch (actualType.FullName)
                {
                    case "System.Byte":
                    case "System.SByte":
                    case "System.UInt16":
                    case "System.Int16":
                    case "System.UInt32":
                    case "System.Int32":
                    case "System.UInt64":
                    case "System.Int64":
                        // (byte)5 becomes 5L. A UInt64 above Int64.MaxValue makes
                        // Convert.ChangeType throw OverflowException.
                        value = Convert.ChangeType(value, typeof(Int64));
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns an alias of the type to conserve memory. Example: transforms System.String into String.
        /// </summary>
        public static string AliasType(this string type)
        {
            // Names not listed come back unchanged; DeAliasType undoes each mapping here.
            switch (type)
            {
                case "System.String":
                    return "String";
                case "System.Int64":
                    return "Integer";
                case "System.Single":
                    return "Single";
                case "System.Double":
                    return "Double";
                case "System.Decimal":
                    return "Decimal";
                case "System.DateTime":
                    return "DateTime";
                case "System.Boolean":
                    return "Boolean";
                case "SourceCode.Expressions.Sceil.Placeholder":
                    return "Placeholder";
                default:
                    return type;
            }
        }

        /// <summary>
        /// Returns the full type name from an aliased type. Example: transforms String into System.String.
        /// </summary>
        public static string DeAliasType(this string type)
        {
            // Inverse of AliasType for the same eight names; anything else is returned as given.
            switch (type)
            {
                case "String":
                    return "System.String";
                case "Integer":
                    return "System.Int64";
                case "Single":
                    return "System.Single";
                case "Double":
                    return "System.Double";
                case "Decimal":
                    return "System.Decimal";
                case "DateTime":
                    return "System.DateTime";
                case "Placeholder":
                    return "SourceCode.Expressions.Sceil.Placeholder";
                case "Boolean":
                    return "System.Boolean";
                default:
                    return type;
            }
        }

        public static void LoadConstant(this Sceil.SceilProgram @this, IComparable value)
        {
            // The instruction carries whatever ConstantTable.Get returns for the value, not the
            // value itself.
            @this.Instructions.Add(new Sceil.Instructions.LoadConstantInstruction(@this.ConstantTable.Get(value)));
        }
    }

    /// <summary>
    /// Represents the Language Parser factory. All language parsers must be registered here.
    /// </summary>
    public static class LanguageParserFactory
    {
        private static Dictionary<string, ILanguageParser> _parsers;

        static LanguageParserFactory()
        {
            _parsers = new Dictionary<string, ILanguageParser>();

            // The Boel parser is registered once, the first time the class is used.
            AddParser(new Boel.BoelParser());
        }

        /// <summary>
        /// Returns an enumerator with all the Language Parsers.
        /// </summary>
        public static IEnumerable<ILanguageParser> GetParsers()
        {
            // This is a live view of the dictionary: parsers added later show up, and adding one
            // while enumerating throws InvalidOperationException.
            return _parsers.Values;
        }

        /// <summary>
        /// Adds a new Language Parser.
        /// </summary>
        /// <param name="parser">The language parser to be added.</param>
        public static void AddParser(ILanguageParser parser)
        {
            // Dictionary.Add throws ArgumentException for an identifier already registered,
            // including a second Boel parser. A null parser throws when its Identifier is read.
            _parsers.Add(parser.Identifier, parser);
        }

        /// <summary>
        /// Gets a Language Parser by system name.
        /// </summary>
        /// <param name="systemName">The language parser system name / identifier</param>
        /// <returns>The respective Language Parser.</returns>
        public static ILanguageParser GetParser(string systemName)
        {
            // An unregistered name throws KeyNotFoundException.
            return _parsers[systemName];
        }
    }
}
