/*
 * Turns numbered parser diagnostics into error records and collects them in one list. Syntax
 * errors go through a table that maps the error number to an error kind and the item that was
 * expected or invalid. Semantic errors and warnings build their keys straight from the number. All
 * three paths build a resource key, look up the message text under that key and append the result
 * to the shared collection.
 */
using System;
namespace SourceCode.Expressions.Boel
{
internal class Errors
{
    public Parser _parser;
    /// <summary>
    /// Numbers 0 to 39 name a token that was expected, and 40 to 48 name a grammar rule that
    /// failed, marked "Invalid". For example, n = 23 gives the key "Expected_lpar" and n = 44 gives
    /// "Invalid_mulop".
    /// </summary>
    public void SynErr(int line, int col, int length, int n)
    {
        string errorType = "Expected";
        string expectedItem = null;
        switch (n) {
            case 0: expectedItem = "EOF"; break;
            case 1: expectedItem = "Identifier"; break;
            case 2: expectedItem = "NumberConstant"; break;
            case 3: expectedItem = "StringConstant"; break;
            case 4: expectedItem = "TypeConstant"; break;
            case 5: expectedItem = "when"; break;
            case 6: expectedItem = "otherwise"; break;
            case 7: expectedItem = "format"; break;
            case 8: expectedItem = "true"; break;
            case 9: expectedItem = "false"; break;
            case 10: expectedItem = "yes"; break;
            case 11: expectedItem = "no"; break;
            case 12: expectedItem = "at"; break;
            case 13: expectedItem = "then"; break;
            case 14: expectedItem = "and"; break;
            case 15: expectedItem = "or"; break;
            case 16: expectedItem = "xor"; break;
            case 17: expectedItem = "pow"; break;
            case 18: expectedItem = "mod"; break;
            case 19: expectedItem = "colon"; break;
            case 20: expectedItem = "semicolon"; break;
            case 21: expectedItem = "comma"; break;
            case 22: expectedItem = "period"; break;
            case 23: expectedItem = "lpar"; break;
            case 24: expectedItem = "rpar"; break;
            case 25: expectedItem = "lbrack"; break;
            case 26: expectedItem = "rbrack"; break;
            case 27: expectedItem = "eq"; break;
            case 28: expectedItem = "neq"; break;
            case 29: expectedItem = "gt"; break;
            case 30: expectedItem = "gteq"; break;
            case 31: expectedItem = "lt"; break;
            case 32: expectedItem = "lteq"; break;
            case 33: expectedItem = "minus"; break;
            case 34: expectedItem = "plus"; break;
            case 35: expectedItem = "div"; break;
            case 36: expectedItem = "mul"; break;
            case 37: expectedItem = "concat"; break;
            case 38: expectedItem = "not"; break;
            case 39: expectedItem = "???"; break;
            case 40: errorType = "Invalid"; expectedItem = "BoolOp"; break;
            case 41: errorType = "Invalid"; expectedItem = "RelOp"; break;
            case 42: errorType = "Invalid"; expectedItem = "AddOp"; break;
            case 43: errorType = "Invalid"; expectedItem = "Factor"; break;
            case 44: errorType = "Invalid"; expectedItem = "MulOp"; break;
            case 45: errorType = "Invalid"; expectedItem = "IfConstruct"; break;
            case 46: errorType = "Invalid"; expectedItem = "ConstantConstruct"; break;
            case 47: errorType = "Invalid"; expectedItem = "BoolConstant"; break;
            case 48: errorType = "Invalid"; expectedItem = "DateConstant"; break;
            default: errorType = "error " + n; break;
        }

        // The item is lowercased before the key is built. Any spaces in the key become
        // underscores, and "???" becomes "unknown", so n = 39 yields "Expected_unknown".
        string resource = errorType + "_" + expectedItem.ToLowerInvariant();
        CreateError(false, line, col, length, resource.Replace(" ", "_").Replace("???", "unknown"), errorType, expectedItem);
    }
    /// <summary>
    /// Holds every syntax error, semantic error and warning in the order they were reported.
    /// </summary>
    public ExpressionCompilerErrorCollection _errors = new ExpressionCompilerErrorCollection();
    /// <summary>
    /// The key is "Semantic" followed by the number, so n = 3 looks up "Semantic3"; args travel
    /// with the error alongside the message.
    /// </summary>
    public void SemErr(int line, int col, int length, int n, params object[] args)
    {
        CreateError(false, line, col, length, "Semantic" + n, args);
    }
	/// <summary>
	/// Same as SemErr, but the key uses the "Warning" prefix and the record is flagged as a
	/// warning.
	/// </summary>
	public void Warning(int line, int col, int length, int n, params object[] args) {
		CreateError(true, line, col, length, "Warning" + n, args);
	}
	private void CreateError(bool warning, int line, int col, int length, string errNum, params object[] args)
	{
		// Case-insensitive lookup lets mixed-case keys such as "Expected_lpar" match resource
		// names regardless of case.
		ErrorResources.ResourceManager.IgnoreCase = true;
		ExpressionCompilerError ece = new ExpressionCompilerError(warning, line, col, length, errNum, ErrorResources.ResourceManager.GetString(errNum), args);
		_errors.Add(ece);
	}
}
}
