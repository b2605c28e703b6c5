using System;
using System.IO;
using System.Text;

namespace SourceCode.Expressions.Boel
{
    /// <summary>
    /// One token of the source: kind is the token number that Errors.SynErr names, line and col are
    /// one-based, pos is the character offset and val the text as written.
    /// </summary>
    internal class Token
    {
        public int kind;
        public int pos;
        public int col;
        public int line;
        public string val;
    }

    /// <summary>
    /// Splits the source text into tokens. Keywords are matched without regard to case; a
    /// placeholder is written "@TypeName#"; strings are enclosed in double quotes, with "" standing
    /// for one quote; anything else yields the unknown token (maxT).
    /// </summary>
    internal class Scanner
    {
        const int maxT = 39;
        const int noSym = maxT;

        readonly string _text;
        int _pos;
        int _line = 1;
        int _col = 1;

        public Scanner(Stream s)
        {
            // The byte order mark that ILanguageParserExtensions.Parse writes is detected and
            // skipped by the reader; the stream is left open for its owner.
            _text = new StreamReader(s, Encoding.UTF8, true, 1024, true).ReadToEnd();
        }

        char Ch(int offset)
        {
            int i = _pos + offset;
            return i < _text.Length ? _text[i] : '\0';
        }

        void Advance()
        {
            if (_text[_pos] == '\n')
            {
                _line++;
                _col = 1;
            }
            else
            {
                _col++;
            }
            _pos++;
        }

        public Token Scan()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                Advance();
            }

            Token t = new Token { pos = _pos, line = _line, col = _col };
            if (_pos >= _text.Length)
            {
                t.kind = Parser._EOF;
                t.val = "";
                return t;
            }

            char c = _text[_pos];
            if (char.IsLetter(c) || c == '_')
            {
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                {
                    Advance();
                }
                t.val = _text.Substring(t.pos, _pos - t.pos);
                t.kind = KeywordKind(t.val);
            }
            else if (char.IsDigit(c))
            {
                while (char.IsDigit(Ch(0)))
                {
                    Advance();
                }
                if (Ch(0) == '.' && char.IsDigit(Ch(1)))
                {
                    Advance();
                    while (char.IsDigit(Ch(0)))
                    {
                        Advance();
                    }
                }
                t.kind = Parser._NumberConstant;
            }
            else if (c == '"')
            {
                t.kind = noSym;
                Advance();
                while (_pos < _text.Length)
                {
                    if (_text[_pos] == '"')
                    {
                        Advance();
                        if (Ch(0) != '"')
                        {
                            t.kind = Parser._StringConstant;
                            break;
                        }
                    }
                    Advance();
                }
            }
            else if (c == '@')
            {
                // The type name runs to the closing '#' on the same line.
                t.kind = noSym;
                Advance();
                while (_pos < _text.Length && _text[_pos] != '\n')
                {
                    bool end = _text[_pos] == '#';
                    Advance();
                    if (end)
                    {
                        t.kind = Parser._TypeConstant;
                        break;
                    }
                }
            }
            else
            {
                Advance();
                t.kind = noSym;
                switch (c)
                {
                    case ':': t.kind = Parser._colon; break;
                    case ';': t.kind = Parser._semicolon; break;
                    case ',': t.kind = Parser._comma; break;
                    case '.': t.kind = Parser._period; break;
                    case '(': t.kind = Parser._lpar; break;
                    case ')': t.kind = Parser._rpar; break;
                    case '[': t.kind = Parser._lbrack; break;
                    case ']': t.kind = Parser._rbrack; break;
                    case '=': t.kind = Parser._eq; break;
                    case '-': t.kind = Parser._minus; break;
                    case '+': t.kind = Parser._plus; break;
                    case '/': t.kind = Parser._div; break;
                    case '*': t.kind = Parser._mul; break;
                    case '&': t.kind = Parser._concat; break;
                    case '>':
                        t.kind = Parser._gt;
                        if (Ch(0) == '=') { Advance(); t.kind = Parser._gteq; }
                        break;
                    case '<':
                        t.kind = Parser._lt;
                        if (Ch(0) == '=') { Advance(); t.kind = Parser._lteq; }
                        else if (Ch(0) == '>') { Advance(); t.kind = Parser._neq; }
                        break;
                }
            }

            if (t.val == null)
            {
                t.val = _text.Substring(t.pos, _pos - t.pos);
            }
            return t;
        }

        static int KeywordKind(string word)
        {
            switch (word.ToLowerInvariant())
            {
                case "when": return Parser._when;
                case "otherwise": return Parser._otherwise;
                case "format": return Parser._format;
                case "true": return Parser._true;
                case "false": return Parser._false;
                case "yes": return Parser._yes;
                case "no": return Parser._no;
                case "at": return Parser._at;
                case "then": return Parser._then;
                case "and": return Parser._and;
                case "or": return Parser._or;
                case "xor": return Parser._xor;
                case "pow": return Parser._pow;
                case "mod": return Parser._mod;
                case "not": return Parser._not;
                default: return Parser._Identifier;
            }
        }
    }
}
