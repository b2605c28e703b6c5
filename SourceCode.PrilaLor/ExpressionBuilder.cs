/*
 * Builds a filter text from a flat or nested list of comparisons and boolean operators. It uses
 * either a SQL-style infix form or an LDAP-style prefix form, chosen by BuildMethod. Callers fill
 * ExpressionObjects with Expression, BoolOp and nested collection entries, then call Generate.
 * Generate walks the list recursively through GenerateFromObjects and, for TSQL, trims redundant
 * outer parentheses afterwards. Each nested collection becomes one parenthesised group, and each
 * operator entry sets the joiner text until the next operator entry.
 */
using Microsoft.VisualBasic;

namespace SourceCode.PrilaLor
{
    ///<summary>
    ///    <para>Facility class to build a criteria expression based on parameter sent. </para>
    ///</summary>
    /// <remarks>
    ///    <para>Return type for the members is a string value.</para>
    /// </remarks>
    public class ExpressionBuilder
    {
        public enum BoolOpEnum
        {
            boAND,
            boOR,
            boNOT
        }

        public enum ExpressionBuildMethodEnum
        {
            TSQL,
            LDAP
        }

        /// <summary>
        /// A public field read at each step of generation, so it can be changed between Generate
        /// calls to render the same objects in the other form.
        /// </summary>
        public ExpressionBuildMethodEnum BuildMethod;

        private ExpressionObjectsCollection m_ExpressionObjectsCollection;

        public ExpressionBuilder()
        {
            BuildMethod = ExpressionBuildMethodEnum.TSQL;
        }

        public ExpressionBuilder(ExpressionBuildMethodEnum tBuildMethod)
        {
            BuildMethod = ExpressionBuildMethodEnum.TSQL;
            BuildMethod = tBuildMethod;
        }

        /// <summary>
        /// Accepts any object. During generation only IExpression, IBoolOp and nested
        /// ExpressionObjectsCollection entries have an effect; anything else is skipped.
        /// </summary>
        public class ExpressionObjectsCollection : System.Collections.CollectionBase
        {
            public ExpressionObjectsCollection()
            {

            }

            public void Add(object ExpressionObject)
            {
                this.List.Add(ExpressionObject);
            }

            public object this[int index]
            {
                get { return List[index]; }
                set
                {
                    List[index] = value;
                }
            }

        }

        /// <summary>
        /// The three parts are concatenated with nothing between them, so any spaces or quotes must
        /// be part of the values. For example, operand1 "Name", compOp " = " and operand2 "'x'"
        /// give Name = 'x'.
        /// </summary>
        public interface IExpression
        {
            string operand1 { get; set; }

            string compOp { get; set; }

            string operand2 { get; set; }
        }


        public interface IBoolOp
        {
            BoolOpEnum value { get; set; }
        }

        public class Expression : IExpression
        {
            //Variables
            private string m_compOp;
            private string m_operand1;
            private string m_operand2;

            //Constructors
            public Expression()
            {

            }

            public Expression(string operand1, string compOp, string operand2)
            {
                m_operand1 = operand1;
                m_operand2 = operand2;
                m_compOp = compOp;
            }

            public string compOp
            {
                get { return this.m_compOp; }
                set { this.m_compOp = value; }
            }

            public string operand1
            {
                get { return this.m_operand1; }
                set { this.m_operand1 = value; }
            }

            public string operand2
            {
                get { return this.m_operand2; }
                set { this.m_operand2 = value; }
            }
        }

        public class BoolOp : IBoolOp
        {
            private BoolOpEnum m_value;

            //Constructors
            public BoolOp()
            {

            }

            public BoolOp(BoolOpEnum value)
            {
                m_value = value;
            }

            public BoolOpEnum value
            {
                get { return this.m_value; }
                set { this.m_value = value; }
            }
        }

        /// <summary>
        /// Created on first read and then reused, so every read returns the same collection.
        /// </summary>
        public ExpressionObjectsCollection ExpressionObjects
        {
            get
            {
                if (m_ExpressionObjectsCollection == null)
                {
                    m_ExpressionObjectsCollection = new ExpressionObjectsCollection();
                }
                return m_ExpressionObjectsCollection;
            }
        }

        /// <summary>
        /// Maps an operator to its text for the current BuildMethod: &amp;, | and ! for LDAP, and
        /// AND, OR and NOT otherwise. A value outside the three members returns null.
        /// </summary>
        private string GetBoolOpText(BoolOpEnum value)
        {
            string tempGetBoolOpText = null;
            switch (value)
            {
                case BoolOpEnum.boAND:
                    if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.LDAP)
                    {
                        tempGetBoolOpText = "&";
                    }
                    else
                    {
                        tempGetBoolOpText = "AND";
                    }
                    break;
                case BoolOpEnum.boOR:
                    if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.LDAP)
                    {
                        tempGetBoolOpText = "|";
                    }
                    else
                    {
                        tempGetBoolOpText = "OR";
                    }
                    break;
                case BoolOpEnum.boNOT:
                    if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.LDAP)
                    {
                        tempGetBoolOpText = "!";
                    }
                    else
                    {
                        tempGetBoolOpText = "NOT";
                    }
                    break;
            }
            return tempGetBoolOpText;
        }

        #region "Generate"
        ///<summary>
        ///    <para>
        ///        Function handling the generation
        ///    </para>
        ///</summary>
        ///<returns type="string">
        ///    <para>Returns a string type value.</para>
        /// </returns>
        public string Generate()
        {
            string strReturn = null;

            // Reads the field, not the property, so ExpressionObjects must have been read at least
            // once beforehand. Otherwise the collection is null and the loop in
            // GenerateFromObjects throws NullReferenceException.
            strReturn = GenerateFromObjects(m_ExpressionObjectsCollection);

            if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.TSQL)
            {
                // Strips one outer paren pair from each end while the text both starts with "(("
                // and ends with "))". For example "((a=1))" becomes "(a=1)". A pair is stripped
                // only when the first paren closes at the very end, so the text stays balanced.
                while (Strings.Left(strReturn, 2) == "((" && Strings.Right(strReturn, 2) == "))" && OuterParensMatch(strReturn))
                {
                    strReturn = Strings.Left(strReturn, (Strings.Len(strReturn) - 1));
                    strReturn = Strings.Right(strReturn, (Strings.Len(strReturn) - 1));
                }
            }

            return strReturn;
        }

        /// <summary>
        /// Walks the text keeping a depth count and returns false when the depth drops to zero
        /// before the last character, meaning the first paren closes early. For example, "((a)) AND
        /// ((b))" reaches zero at index 4 and is left intact, while "((a) AND (b))" returns true.
        /// Parens inside operand values are counted too.
        /// </summary>
        private static bool OuterParensMatch(string s)
        {
            int depth = 0;
            for (int k = 0; k < s.Length; k++)
            {
                if (s[k] == '(')
                {
                    depth++;
                }
                else if (s[k] == ')')
                {
                    depth--;
                    if (depth == 0 && k < s.Length - 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private string GenerateFromObjects(ExpressionObjectsCollection pExpressionObjects)
        {
            System.Text.StringBuilder strbldExpression = new System.Text.StringBuilder();
            int i = 0;
            int iNumberOfExpressions = 0;
            IBoolOp oIBoolOp;
            IExpression oIExpression;
            string sIBoolOp = "";
            int iTotalExpressions = 0;
            // Counts the operands at this level, both comparisons and nested groups, so the loop
            // can tell which one comes last.
            foreach (object oEntry in pExpressionObjects)
            {
                if (oEntry is IExpression || oEntry is ExpressionObjectsCollection)
                {
                    iTotalExpressions = iTotalExpressions + 1;
                }
            }
            for (i = 0; i <= pExpressionObjects.Count - 1; i++)
            {
                // The operator text is remembered until the next operator entry, so in TSQL the
                // joiner written after an operand is the latest operator seen before that operand.
                // For example, [BoolOp AND, a=1, b=2] gives (a=1 AND b=2). With no operator before
                // the first operand, the joiner is empty text between two spaces.
                if (pExpressionObjects[i] is IBoolOp)
                {
                    oIBoolOp = (IBoolOp)pExpressionObjects[i];
                    sIBoolOp = GetBoolOpText(oIBoolOp.value);
                }
                else if (pExpressionObjects[i] is IExpression)
                {
                    iNumberOfExpressions = iNumberOfExpressions + 1;
                    oIExpression = (IExpression)pExpressionObjects[i];
                    if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.TSQL)
                    {
                        strbldExpression.Append(oIExpression.operand1);
                        strbldExpression.Append(oIExpression.compOp);
                        strbldExpression.Append(oIExpression.operand2);
                        // Compares a count of operands against the total number of operands,
                        // so a joiner follows every operand except the last.
                        if (iNumberOfExpressions < iTotalExpressions)
                        {
                            strbldExpression.Append(" " + sIBoolOp + " ");
                        }
                    }
                    else
                    {
                        // LDAP wraps each comparison in its own parentheses and writes no joiner
                        // between them; the operator is placed in front of the whole level after
                        // the loop.
                        strbldExpression.Append("(");
                        strbldExpression.Append(oIExpression.operand1);
                        strbldExpression.Append(oIExpression.compOp);
                        strbldExpression.Append(oIExpression.operand2);
                        strbldExpression.Append(")");
                    }
                }
                else if (pExpressionObjects[i] is ExpressionObjectsCollection)
                {
                    iNumberOfExpressions = iNumberOfExpressions + 1;
                    // Recurses into a nested group. The group's text comes back already wrapped in
                    // parentheses in TSQL, and in LDAP when it has two or more operands.
                    strbldExpression.Append(GenerateFromObjects((ExpressionObjectsCollection)pExpressionObjects[i]));
                    if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.TSQL)
                    {
                        if (iNumberOfExpressions < iTotalExpressions)
                        {
                            strbldExpression.Append(" " + sIBoolOp + " ");
                        }
                    }
                }
            }

            if ((int)BuildMethod == (int)ExpressionBuildMethodEnum.LDAP)
            {
                // Only a level with two or more operands gets the prefix and the outer parens. For
                // example, [BoolOp AND, a=1, b=2] gives (&(a=1)(b=2)), while a single operand
                // stays (a=1), so a NOT before a lone comparison is not written.
                if (iNumberOfExpressions > 1)
                {
                    strbldExpression.Insert(0, "(" + sIBoolOp);
                    strbldExpression.Append(")");
                }
            }
            else
            {
                // TSQL wraps every level, including an empty one, which yields () and is left as
                // is by Generate. A top level holding only one nested group therefore starts as
                // ((a=1 AND b=2)), and Generate trims it to (a=1 AND b=2).
                strbldExpression.Insert(0, "(");
                strbldExpression.Append(")");
            }
            return strbldExpression.ToString();
        }

        #endregion
    }
}
