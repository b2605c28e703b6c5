using System;
using System.Collections.Generic;
using System.Globalization;
using SourceCode.Expressions.Sceil;
using SourceCode.Expressions.Sceil.Instructions;

namespace SourceCode.Expressions.Boel
{
    /// <summary>
    /// Recursive descent parser of the Boel language; it checks the types of the expression as it
    /// goes and emits the Sceil instructions into the program it was given.
    /// <code>
    /// Boel              = Expr { ";" Expr } EOF.          (every value but the last is discarded)
    /// Expr              = RelExpr { BoolOp RelExpr }.
    /// BoolOp            = "and" | "or" | "xor".
    /// RelExpr           = AddExpr [ RelOp AddExpr ].
    /// RelOp             = "=" | "&lt;&gt;" | "&gt;" | "&gt;=" | "&lt;" | "&lt;=".
    /// AddExpr           = MulExpr { AddOp MulExpr }.
    /// AddOp             = "-" | "+" | "&amp;".            (&amp; joins both sides as text)
    /// MulExpr           = Factor { MulOp Factor }.
    /// MulOp             = "*" | "/" | "mod".
    /// Factor            = "-" Factor | "not" Factor
    ///                   | ( ConstantConstruct | IfConstruct | FormatConstruct | TypeConstant
    ///                     | Identifier { "." Identifier } "(" [ Expr { "," Expr } ] ")"
    ///                     | "(" Expr ")" ) [ "pow" Factor ].
    /// IfConstruct       = "when" Expr "then" Expr ( IfConstruct | "otherwise" Expr ).
    /// FormatConstruct   = "format" "(" Expr "," Expr ")".
    /// ConstantConstruct = NumberConstant | StringConstant | BoolConstant | DateConstant.
    /// BoolConstant      = "true" | "false" | "yes" | "no".
    /// DateConstant      = "[" NumberConstant
    ///                     ( "-" NumberConstant "-" NumberConstant
    ///                       [ "at" NumberConstant ":" NumberConstant [ ":" NumberConstant ] ]
    ///                     | ":" NumberConstant ":" NumberConstant
    ///                       [ ":" NumberConstant [ ":" NumberConstant ] ] ) "]".
    /// </code>
    /// A date is year-month-day [at hour:minute[:second]]; a time span is hours:minutes:seconds,
    /// days:hours:minutes:seconds or days:hours:minutes:seconds:milliseconds.
    /// </summary>
    internal class Parser
    {
        public const int _EOF = 0;
        public const int _Identifier = 1;
        public const int _NumberConstant = 2;
        public const int _StringConstant = 3;
        public const int _TypeConstant = 4;
        public const int _when = 5;
        public const int _otherwise = 6;
        public const int _format = 7;
        public const int _true = 8;
        public const int _false = 9;
        public const int _yes = 10;
        public const int _no = 11;
        public const int _at = 12;
        public const int _then = 13;
        public const int _and = 14;
        public const int _or = 15;
        public const int _xor = 16;
        public const int _pow = 17;
        public const int _mod = 18;
        public const int _colon = 19;
        public const int _semicolon = 20;
        public const int _comma = 21;
        public const int _period = 22;
        public const int _lpar = 23;
        public const int _rpar = 24;
        public const int _lbrack = 25;
        public const int _rbrack = 26;
        public const int _eq = 27;
        public const int _neq = 28;
        public const int _gt = 29;
        public const int _gteq = 30;
        public const int _lt = 31;
        public const int _lteq = 32;
        public const int _minus = 33;
        public const int _plus = 34;
        public const int _div = 35;
        public const int _mul = 36;
        public const int _concat = 37;
        public const int _not = 38;
        const int minErrDist = 2;

        public Scanner scanner;
        public Errors errors;
        public Token t;    // last recognized token
        public Token la;   // lookahead token
        int errDist = minErrDist;

        readonly SceilProgram _program;
        int _placeholderCount;

        /// <summary>
        /// The type of the value the program leaves, set once Parse has run.
        /// </summary>
        public Type ReturnType;

        public event EventHandler<FunctionTypeRequestEventArgs> FunctionTypeRequested;

        public Parser(Scanner scanner, SceilProgram program)
        {
            this.scanner = scanner;
            _program = program;
            errors = new Errors();
            errors._parser = this;
        }

        #region Coco/R style driver

        void SynErr(int n)
        {
            if (errDist >= minErrDist) errors.SynErr(la.line, la.col, la.val.Length, n);
            errDist = 0;
        }

        /// <summary>
        /// Reports a semantic error over the text from start to the last recognized token.
        /// </summary>
        void SemErr(Token start, ParseError error, params object[] args)
        {
            int length = t != null && t.pos >= start.pos ? t.pos + t.val.Length - start.pos : start.val.Length;
            errors.SemErr(start.line, start.col, length, (int)error, args);
            errDist = 0;
        }

        void Get()
        {
            t = la;
            la = scanner.Scan();
            ++errDist;
        }

        void Expect(int n)
        {
            if (la.kind == n) Get(); else SynErr(n);
        }

        public void Parse()
        {
            la = new Token { val = "" };
            Get();
            Boel();
        }

        #endregion

        #region Productions

        void Boel()
        {
            Type type;
            Expr(out type);
            while (la.kind == _semicolon)
            {
                Get();
                Emit(new DiscardInstruction());
                Expr(out type);
            }
            Expect(_EOF);
            ReturnType = type;
        }

        void Expr(out Type type)
        {
            RelExpr(out type);
            while (la.kind == _and || la.kind == _or || la.kind == _xor)
            {
                Operator op;
                BoolOp(out op);
                Token opToken = t;
                Type right;
                RelExpr(out right);
                type = Combine(opToken, op, type, right);
            }
        }

        void BoolOp(out Operator op)
        {
            op = Operator.And;
            if (la.kind == _and) { Get(); op = Operator.And; }
            else if (la.kind == _or) { Get(); op = Operator.Or; }
            else if (la.kind == _xor) { Get(); op = Operator.Xor; }
            else SynErr(40);
        }

        void RelExpr(out Type type)
        {
            AddExpr(out type);
            if (la.kind >= _eq && la.kind <= _lteq)
            {
                Operator op;
                RelOp(out op);
                Token opToken = t;
                Type right;
                AddExpr(out right);
                type = Combine(opToken, op, type, right);
            }
        }

        void RelOp(out Operator op)
        {
            op = Operator.EqualTo;
            switch (la.kind)
            {
                case _eq: Get(); op = Operator.EqualTo; break;
                case _neq: Get(); op = Operator.NotEqualTo; break;
                case _gt: Get(); op = Operator.GreaterThan; break;
                case _gteq: Get(); op = Operator.GreaterThanOrEqual; break;
                case _lt: Get(); op = Operator.LessThan; break;
                case _lteq: Get(); op = Operator.LessThanOrEqual; break;
                default: SynErr(41); break;
            }
        }

        void AddExpr(out Type type)
        {
            MulExpr(out type);
            while (la.kind == _minus || la.kind == _plus || la.kind == _concat)
            {
                Operator op;
                AddOp(out op);
                Token opToken = t;
                Type right;
                if (op == Operator.Concatenate)
                {
                    // Both sides are joined as text: whatever is not text yet is converted first.
                    ToText(opToken, ref type);
                    MulExpr(out right);
                    ToText(opToken, ref right);
                }
                else
                {
                    MulExpr(out right);
                }
                type = Combine(opToken, op, type, right);
            }
        }

        void AddOp(out Operator op)
        {
            op = Operator.Add;
            if (la.kind == _minus) { Get(); op = Operator.Subtract; }
            else if (la.kind == _plus) { Get(); op = Operator.Add; }
            else if (la.kind == _concat) { Get(); op = Operator.Concatenate; }
            else SynErr(42);
        }

        void MulExpr(out Type type)
        {
            Factor(out type);
            while (la.kind == _mul || la.kind == _div || la.kind == _mod)
            {
                Operator op;
                MulOp(out op);
                Token opToken = t;
                Type right;
                Factor(out right);
                type = Combine(opToken, op, type, right);
            }
        }

        void Factor(out Type type)
        {
            type = typeof(object);
            switch (la.kind)
            {
                case _minus:
                case _not:
                    {
                        Get();
                        Token opToken = t;
                        Operator op = opToken.kind == _minus ? Operator.Negate : Operator.Not;
                        Type operand;
                        Factor(out operand);
                        type = Combine(opToken, op, operand, null);
                        return;
                    }
                case _NumberConstant:
                case _StringConstant:
                case _true:
                case _false:
                case _yes:
                case _no:
                case _lbrack:
                    ConstantConstruct(out type);
                    break;
                case _when:
                    IfConstruct(out type);
                    break;
                case _format:
                    FormatConstruct(out type);
                    break;
                case _TypeConstant:
                    Get();
                    type = PlaceholderConstant(t);
                    break;
                case _Identifier:
                    FunctionCall(out type);
                    break;
                case _lpar:
                    Get();
                    Expr(out type);
                    Expect(_rpar);
                    break;
                default:
                    SynErr(43);
                    return;
            }
            if (la.kind == _pow)
            {
                Get();
                Token opToken = t;
                Type right;
                Factor(out right);
                type = Combine(opToken, Operator.Power, type, right);
            }
        }

        void MulOp(out Operator op)
        {
            op = Operator.Multiply;
            if (la.kind == _mul) { Get(); op = Operator.Multiply; }
            else if (la.kind == _div) { Get(); op = Operator.Divide; }
            else if (la.kind == _mod) { Get(); op = Operator.Modulus; }
            else SynErr(44);
        }

        void IfConstruct(out Type type)
        {
            Expect(_when);
            Token conditionStart = la;
            Type condition;
            Expr(out condition);
            if (condition != typeof(bool) && condition != typeof(object))
            {
                SemErr(conditionStart, ParseError.TypeRequirement, Name(typeof(bool)), Name(condition));
            }
            var jumpFalse = new JumpFalseInstruction();
            Emit(jumpFalse);
            Expect(_then);
            Token thenStart = la;
            Type thenType;
            Expr(out thenType);
            int thenEnd = _program.Instructions.Count;
            var jumpEnd = new JumpInstruction();
            Emit(jumpEnd);
            jumpFalse.Offset = _program.Instructions.Count;

            Type elseType = typeof(object);
            if (la.kind == _when)
            {
                IfConstruct(out elseType);
            }
            else if (la.kind == _otherwise)
            {
                Get();
                Expr(out elseType);
            }
            else
            {
                SynErr(45);
            }

            type = thenType;
            if (thenType != elseType)
            {
                if (IsNumber(thenType) && IsNumber(elseType))
                {
                    // Numbers of two kinds meet in the kind their sum has.
                    type = ResultType(Operator.Add, thenType, elseType);
                    if (elseType != type) Emit(new ConvertInstruction(TypeIndex(type)));
                    if (thenType != type) Insert(thenEnd, new ConvertInstruction(TypeIndex(type)));
                }
                else if (thenType == typeof(object) || elseType == typeof(object))
                {
                    type = typeof(object);
                }
                else
                {
                    SemErr(thenStart, ParseError.IfThenTypeRequirement, Name(thenType), Name(elseType));
                }
            }
            jumpEnd.Offset = _program.Instructions.Count;
        }

        void FormatConstruct(out Type type)
        {
            Expect(_format);
            Expect(_lpar);
            Type value;
            Expr(out value);
            Expect(_comma);
            Token patternStart = la;
            Type pattern;
            Expr(out pattern);
            if (pattern != typeof(string) && pattern != typeof(object))
            {
                SemErr(patternStart, ParseError.FormatTypeRequirement, Name(pattern));
            }
            Expect(_rpar);
            Emit(new FormatInstruction());
            type = typeof(string);
        }

        void FunctionCall(out Type type)
        {
            Expect(_Identifier);
            Token start = t;
            string name = t.val;
            while (la.kind == _period)
            {
                Get();
                Expect(_Identifier);
                name += "." + t.val;
            }
            Expect(_lpar);
            var types = new TypeList();
            if (la.kind != _rpar)
            {
                Type argument;
                Expr(out argument);
                types.Add(argument);
                while (la.kind == _comma)
                {
                    Get();
                    Expr(out argument);
                    types.Add(argument);
                }
            }
            Expect(_rpar);

            type = typeof(object);
            var request = new FunctionTypeRequestEventArgs(errors._errors, name, types.ToArray());
            FunctionTypeRequested?.Invoke(this, request);
            if (request.MethodInfo == null)
            {
                SemErr(start, ParseError.CouldNotResolveFunction, name);
                return;
            }
            // The call carries the function's name as written ("Category.Function"), for the host
            // to find and run it when FunctionCalled is raised; integer results are widened to
            // Int64, like every integer the machine carries.
            type = (Type)request.MethodInfo.ReturnType.NormalizeType();
            Emit(new CallInstruction(_program.ConstantTable.Get(name), TypeIndex(type), types.Count));
        }

        void ConstantConstruct(out Type type)
        {
            type = typeof(object);
            switch (la.kind)
            {
                case _NumberConstant:
                    {
                        Get();
                        IComparable number = Number(t, false);
                        if (number != null)
                        {
                            _program.LoadConstant(number);
                            type = number.GetType();
                        }
                        break;
                    }
                case _StringConstant:
                    Get();
                    _program.LoadConstant(t.val.Substring(1, t.val.Length - 2).Replace("\"\"", "\""));
                    type = typeof(string);
                    break;
                case _true:
                case _false:
                case _yes:
                case _no:
                    {
                        bool value;
                        BoolConstant(out value);
                        _program.LoadConstant(value);
                        type = typeof(bool);
                        break;
                    }
                case _lbrack:
                    DateConstant(out type);
                    break;
                default:
                    SynErr(46);
                    break;
            }
        }

        void BoolConstant(out bool value)
        {
            value = false;
            if (la.kind == _true || la.kind == _yes) { Get(); value = true; }
            else if (la.kind == _false || la.kind == _no) { Get(); value = false; }
            else SynErr(47);
        }

        void DateConstant(out Type type)
        {
            type = typeof(object);
            Expect(_lbrack);
            int count = 1;
            DatePart();
            if (la.kind == _minus)
            {
                Get();
                DatePart();
                Expect(_minus);
                DatePart();
                count = 3;
                if (la.kind == _at)
                {
                    Get();
                    DatePart();
                    Expect(_colon);
                    DatePart();
                    count = 5;
                    if (la.kind == _colon)
                    {
                        Get();
                        DatePart();
                        count = 6;
                    }
                }
                Emit(new DateTimeInstruction((byte)count));
                type = typeof(DateTime);
            }
            else if (la.kind == _colon)
            {
                Get();
                DatePart();
                Expect(_colon);
                DatePart();
                count = 3;
                while (la.kind == _colon && count < 5)
                {
                    Get();
                    DatePart();
                    count++;
                }
                Emit(new TimeSpanInstruction((byte)count));
                type = typeof(TimeSpan);
            }
            else
            {
                SynErr(48);
            }
            Expect(_rbrack);
        }

        /// <summary>
        /// One whole number of a date or time span, loaded as an integer constant.
        /// </summary>
        void DatePart()
        {
            Expect(_NumberConstant);
            if (t.kind == _NumberConstant)
            {
                IComparable number = Number(t, true);
                if (number != null) _program.LoadConstant(number);
            }
        }

        #endregion

        #region Semantics and code generation

        void Emit(Instruction instruction)
        {
            _program.Instructions.Add(instruction);
        }

        /// <summary>
        /// Inserts an instruction and moves every jump target behind it one place on.
        /// </summary>
        void Insert(int index, Instruction instruction)
        {
            foreach (var jump in _program.Instructions)
            {
                var jumpInstruction = jump as JumpInstruction;
                if (jumpInstruction != null && jumpInstruction.Offset > index) jumpInstruction.Offset++;
            }
            _program.Instructions.Insert(index, instruction);
        }

        /// <summary>
        /// Reads a number constant: whole numbers are Int64, numbers with a fraction (or too large
        /// for Int64) Decimal; the parts of a date must be whole numbers.
        /// </summary>
        IComparable Number(Token token, bool whole)
        {
            long integer;
            decimal fraction;
            if (long.TryParse(token.val, NumberStyles.None, CultureInfo.InvariantCulture, out integer)) return integer;
            if (!whole && decimal.TryParse(token.val, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fraction)) return fraction;
            SemErr(token, ParseError.InvalidNumber, token.val);
            return null;
        }

        /// <summary>
        /// A placeholder " @TypeName# " stands for the next field of the host, numbered from zero in
        /// the order they are written; its value is asked for when the program runs.
        /// </summary>
        Type PlaceholderConstant(Token token)
        {
            string typeName = token.val.Substring(1, token.val.Length - 2).Trim();
            int index = _placeholderCount++;
            Type type = null;
            try
            {
                if (typeName.Length > 0) type = Type.GetType(typeName, false);
            }
            catch (ArgumentException) { typeName = ""; }
            catch (System.IO.IOException) { typeName = ""; }

            if (typeName.Length == 0)
            {
                SemErr(token, ParseError.InvalidPlaceholder, token.val);
                return typeof(object);
            }
            if (type == null)
            {
                SemErr(token, ParseError.InvalidPartType, typeName);
                return typeof(object);
            }
            _program.LoadConstant(new Placeholder(typeName, index));
            return type;
        }

        /// <summary>
        /// Emits a conversion to text for one operand of "&amp;"; types the machine cannot convert
        /// are refused.
        /// </summary>
        void ToText(Token opToken, ref Type operand)
        {
            if (operand == typeof(string)) return;
            if (operand != typeof(object) && !typeof(IConvertible).IsAssignableFrom(operand))
            {
                SemErr(opToken, ParseError.CombineType, opToken.val, Name(operand), Name(typeof(string)));
            }
            Emit(new ConvertInstruction(TypeIndex(typeof(string))));
            operand = typeof(string);
        }

        /// <summary>
        /// Emits the operator and gives its result type; right is null for the unary operators.
        /// </summary>
        Type Combine(Token opToken, Operator op, Type left, Type right)
        {
            Type result = ResultType(op, left, right);
            if (result == null)
            {
                SemErr(opToken, ParseError.CombineType, opToken.val, Name(left), Name(right ?? left));
                result = typeof(object);
            }
            Emit(new OperatorInstruction(op));
            return result;
        }

        /// <summary>
        /// Finds the type the machine gives for the operator by running GenericOperators on sample
        /// values of the operand types; null when it has no result for them. Operands of unknown
        /// type (Object) are left to the run.
        /// </summary>
        static Type ResultType(Operator op, Type left, Type right)
        {
            if (left == typeof(object) || right == typeof(object))
            {
                return op >= Operator.LessThan && op <= Operator.GreaterThanOrEqual ? typeof(bool) : typeof(object);
            }
            foreach (object a in Samples(left))
            {
                foreach (object b in right == null ? new object[] { null } : Samples(right))
                {
                    try
                    {
                        object result = GenericOperators.Evaluate(a, b, op);
                        if (result != null) return result.GetType();
                    }
                    catch (Exception)
                    {
                        // This sample is refused (text that is no number, for example); try the next.
                    }
                }
            }
            return null;
        }

        static IEnumerable<object> Samples(Type type)
        {
            if (type == typeof(string))
            {
                yield return "1";
                yield return "True";
            }
            else if (type == typeof(DateTime))
            {
                yield return new DateTime(2000, 1, 1);
            }
            else if (type == typeof(TimeSpan))
            {
                yield return TimeSpan.FromHours(1);
            }
            else if (type == typeof(bool))
            {
                yield return true;
            }
            else if (IsNumber(type))
            {
                yield return Convert.ChangeType(1, type, CultureInfo.InvariantCulture);
            }
            else if (type.IsValueType)
            {
                yield return Activator.CreateInstance(type);
            }
        }

        static bool IsNumber(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The constant the machine reads a type from: the short alias or full name for the core
        /// library's types, the assembly qualified name for others.
        /// </summary>
        int TypeIndex(Type type)
        {
            string name = type.Assembly == typeof(object).Assembly ? type.FullName : type.AssemblyQualifiedName;
            return _program.ConstantTable.Get(name.AliasType());
        }

        static string Name(Type type)
        {
            return type.FullName.AliasType();
        }

        #endregion
    }
}
