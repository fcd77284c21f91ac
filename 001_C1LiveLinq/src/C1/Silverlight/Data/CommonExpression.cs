using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace C1.Silverlight.Data
{
	/// <summary>
	/// Represents an Expression node.
	/// 
	/// Details:
	/// The Expression represents a tree structure that can be evaluated.
	/// This base class is used to represent literal nodes.
	/// </summary>
    internal class Expression
	{
        internal Token _token;

        internal Expression()
        {
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="Expression"/> class.
		/// </summary>
		/// <param name="tk">Token for this expression.</param>
        internal Expression(Token tk)
        {
            _token = tk;
        }
		/// <summary>
		/// Casts an object to a <see cref="System.Double"/> value.
		/// </summary>
		/// <param name="o">The object.</param>
		/// <returns>A <see cref="System.Double"/></returns>
		internal static double CDbl(object o)
        {
            // "true" and "false" map to -1 and 0, matching how bool is converted further down, so
            // logical operators treat them the same way.
            if (o is string)
            {
                string s = (string)o;

                if (string.Compare(s, "true", StringComparison.InvariantCultureIgnoreCase) == 0) return -1;
                if (string.Compare(s, "false", StringComparison.InvariantCultureIgnoreCase) == 0) return 0;
            }

            if (o is double)
                return (double)o;
            if (o is int)
                return (int)o;
            if (o is bool)
            {
                if (!(bool)o) return 0;
                else return -1;
            }
            if (o == null || o == DBNull.Value)
                return 0;

            // Any other type is parsed from its string form using invariant culture, and this
            // throws FormatException when the text is not numeric.
            return double.Parse(o.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);
        }
		/// <summary>
		/// Evaluates his expression.
		/// 
		/// Details:
		/// This base class represents a literal node.  This method simply returns it.
		/// </summary>
		/// <returns></returns>
		public virtual object Evaluate()
        {
            // In the base class only literal tokens can be evaluated; any other token type means
            // the tree was built wrongly.
            if (_token._type != TKTYPE.LIT)
                throw new ArgumentException("Bad expression.");

            return _token._literal;
        }

	}
	/// <summary>
	/// Represents a unary expression, ex: -x.
	/// </summary>
    internal class UnaryExpression : Expression
    {
        internal Expression _expr;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnaryExpression"/> class.
		/// </summary>
		/// <param name="tk">Token for the expression.</param>
		/// <param name="expr">Subexpression parameter to this expression.</param>
        internal UnaryExpression(Token tk, Expression expr)
        {
            _token = tk;
            _expr = expr;
        }
		/// <summary>
		/// Evaluates this expression.
		/// </summary>
		/// <returns>Expression result of type object</returns>
		public override object Evaluate()
        {
            object expVal = _expr.Evaluate();

            switch (_token._id)
            {
                case TKID.ADD:
					return Convert.ToDouble(expVal);
                case TKID.SUB:
                    return -Convert.ToDouble(expVal);
                // Not is logical for bool operands and bitwise for anything else, so Not 0 gives
                // -1, which the And and Or operators read as true.
                case TKID.NOT:
                    if (expVal is bool)
                        return !(bool)expVal;
                    else
                        return ~Convert.ToInt32(expVal);

            }

            throw new ArgumentException("Bad expression.");
        }
    }
	/// <summary>
	/// Represents a binary expression.
	/// </summary>
    internal class BinaryExpression : Expression
    {
        internal Expression _left;
        internal Expression _right;
        
		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryExpression"/> class.
		/// </summary>
		/// <param name="tk">Token representing the binary operation.  Ex: +</param>
		/// <param name="exprLeft">The left operand to the expression.</param>
		/// <param name="exprRight">The right operand to the expression.</param>
        internal BinaryExpression(Token tk, Expression exprLeft, Expression exprRight)
        {
            _token = tk;
            _left = exprLeft;
            _right = exprRight;
        }
		/// <summary>
		/// Evaluates this expression object.
		/// </summary>
		/// <returns>Expression value.</returns>
		public override object Evaluate()
        {
            //suppress case. default it's true
            const bool ignoreCase = true;

            object leftVal = _left.Evaluate();
            object rightVal = _right.Evaluate();

            // Numeric coercion is skipped for concatenation and Like. For the other operators,
            // both operands become doubles only when both convert; otherwise each keeps its
            // original value.
            if (_token._id != TKID.CONCAT && _token._id != TKID.LIKE)
            {
                // cast the numbers in case they are of type string ...
                object leftValNumber = ExpressionEngine.CastNumber(leftVal);
                object rightValNumber = ExpressionEngine.CastNumber(rightVal);
                if (leftValNumber is double && rightValNumber is double)
                {
                    leftVal = leftValNumber;
                    rightVal = rightValNumber;
                }
            }

            switch (_token._id)
            {
                case TKID.AND:
                    // True is any value whose integer part is negative, so -1 counts as true.
                    // These casts require both operands to be double at this point.
                    return (int)(double)leftVal < 0 && (int)(double)rightVal < 0;
                case TKID.OR:
                    return (int)(double)leftVal < 0 || (int)(double)rightVal < 0;

                case TKID.LIKE:
                    return ExpressionEngine.Like(leftVal, rightVal, ignoreCase);

                case TKID.GT:
                case TKID.LT:
                case TKID.GE:
                case TKID.LE:
                case TKID.EQ:
				case TKID.NE:
					return ExpressionEngine.Compare(_token._id, leftVal, rightVal, ignoreCase);

                case TKID.ADD:
                    // Plus concatenates whenever either operand is a string, with null treated as
                    // empty. Otherwise both operands are converted through CDbl and added.
                    if (leftVal is string || rightVal is string)
                    {
                        if (leftVal == null) leftVal = string.Empty;
                        if (rightVal == null) rightVal = string.Empty;
                        return ConcatString(leftVal) + ConcatString(rightVal);
                    }
                    else
                    {
						return Expression.CDbl(leftVal) + Expression.CDbl(rightVal);
                    }
                case TKID.SUB:
					return Expression.CDbl(leftVal) - Expression.CDbl(rightVal);
                case TKID.CONCAT:
                    if (leftVal == null) leftVal = string.Empty;
                    if (rightVal == null) rightVal = string.Empty;
					return ConcatString(leftVal) + ConcatString(rightVal);
                case TKID.MUL:
					return Expression.CDbl(leftVal) * Expression.CDbl(rightVal);
                case TKID.DIV:
					return Expression.CDbl(leftVal) / Expression.CDbl(rightVal);
                case TKID.MOD:
					// The remainder is truncated to an integer, so 7.5 % 2 gives 1.
					return (double)(int)(Expression.CDbl(leftVal) % Expression.CDbl(rightVal));
            }
            throw new ArgumentException("Bad expression.");
        }

        private string ConcatString(object o)
        {
            if (o is DateTime)
            {
                // Dates are concatenated using the current culture's short date format.
                return ((DateTime)o).ToShortDateString();
            }
            return o.ToString();
        }
    }
	/// <summary>
	/// Represents a function expression.
	/// </summary>
    internal class ParmExpression : Expression
    {
		internal IList<object> _parms;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParmExpression"/> class.
		/// </summary>
		/// <param name="tk">Token representing the function.</param>
		/// <param name="parms">Parameters to pass to the function.</param>
        internal ParmExpression(Token tk, IList<object> parms)
        {
            _token = tk;
            _parms = parms;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="ParmExpression"/> class.
		/// </summary>
		internal ParmExpression()
        {
        }
		/// <summary>
		/// Gets the total number of parameters in this function expression.
		/// </summary>
		public int ParmCnt 
        { 
            get 
            {
                if (_parms != null)
                    return _parms.Count; 
                return 0;
            }
        }
		/// <summary>
		/// Gets the parameter indexed by i within this function expression.
		/// </summary>
		/// <param name="i">Index of parameter to retrieve.</param>
		/// <returns>Object representing the parameter.</returns>
		public object Parm(int i)
        {
            return Parm(i, true);
        }
		/// <summary>
		/// Gets the parameter indexed by i within this function expression.
		/// </summary>
		/// <param name="i">Index of parameter to retrieve.</param>
		/// <param name="castNumber">A value indicating whether to cast the results to number.</param>
		/// <returns>Object representing the parameter</returns>
		public object Parm(int i, bool castNumber)
        {
            object o = _parms[i];
            Expression exp = o as Expression;
            if (exp != null)
            {
                o = exp.Evaluate();
                if (castNumber)
                {
                    o = ExpressionEngine.CastNumber(o);
                }
            }
            return o;
        }
		/// <summary>
		/// Returns the parameter indexed by i within this function expression converted to a string
		/// </summary>
		/// <param name="i">Index of parameter to retrieve.</param>
		/// <returns>String representing the parameter</returns>
		public string ParmStr(int i)
        {
            object o = _parms[i];
            Expression exp = o as Expression;
            if (exp != null)
            {
                o = exp.Evaluate();
            }
            // Null and DBNull both become an empty string, so Trim and Len never see null.
            if (o == null || o == DBNull.Value)
                return string.Empty;
            string s = o as string;
            if (s != null)
                return s;
            return o.ToString();
        }
		/// <summary>
		/// Returns the parameter indexed by i within this function expression converted to a <see cref="System.DateTime"/>
		/// </summary>
		/// <param name="i">Index of parameter to convert</param>
		/// <returns><see cref="System.DateTime"/> value</returns>
		public DateTime ParmDate(int i)
        {
            object o = Parm(i);
            if (o is DateTime)
                return (DateTime)o;
            return DateTime.Parse(o.ToString(), CultureInfo.InvariantCulture);
        }
		/// <summary>
		/// Returns the parameter indexed by i within this function expression converted to a <see cref="System.Double"/> value
		/// </summary>
		/// <param name="i">Index of parameter to convert</param>
		/// <returns><see cref="System.Double"/> value</returns>
		public double ParmDbl(int i)
        {
            object o = Parm(i);
            if (o is double)
                return (double)o;
            if (o is int)
                return (int)o;
            if (o is bool)
            {
                if (!(bool)o) return 0;
                else return -1;
            }
            // Invariant culture is tried first, then the current culture. A value that fails both
            // throws from the second parse.
            try
            {
                return double.Parse(o.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);
            }
            catch
            {
                // fall back to the current culture's number format
            }
            return double.Parse(o.ToString(), NumberStyles.Any);
        }
		/// <summary>
		/// Returns the parameter indexed by i within this function expression converted to an <see cref="System.Int32"/> value
		/// </summary>
		/// <param name="i">Index of parameter to convert</param>
		/// <returns><see cref="System.Int32"/> value</returns>
		public int ParmInt(int i)
        {
            object o = Parm(i);
            if (o is double)
                return (int)(double)o;
            if (o is int)
                return (int)o;
            if (o is bool)
            {
                if (!(bool)o) return 0;
                else return -1;
            }
            return int.Parse(o.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);
        }
		/// <summary>
		/// Evaluates this expression.
		/// </summary>
		/// <returns>Object result of type Object</returns>
		public override object Evaluate()
        {
            switch (_token._id)
            {
                case TKID.TRIM:
                    return ParmStr(0).Trim();
                case TKID.LEN:
                    return ParmStr(0).Length;
                case TKID.ISNULL:
                    // The parameter is evaluated twice. A null first parameter with no second one
                    // makes Parm(1) index past the end of the list.
                    if (Parm(0) == null)
                        return Parm(1);
                    else
                        return Parm(0);
                case TKID.CONVERT:
                    // Sample: CONVERT(AVG(UnitPrice), System.Double) 
                    return Convert.ChangeType(Parm(0), Type.GetType(ParmStr(1)), CultureInfo.InvariantCulture);
                case TKID.IIF:
					//sample: Iif(fi.UnitPrice > 30, 'Expensive', 'Cheap')  
					//sample: Iif(UnitPrice > AVG(UnitPrice), 'Expensive', 'Cheap')
					if (ParmInt(0) == 0)
						return Parm(2, false);
					else
                        return Parm(1, false);
                case TKID.SUBSTRING:
                    string str = ParmStr(0);
                    // The start position is 1-based. If it is past the end, the result is null.
                    // The length is clipped to what remains, so Substring('abc', 2, 10) gives
                    // "bc".
                    int start = ParmInt(1) - 1;
                    if (start >= str.Length)
                        return null;

                    int len = Math.Min(ParmInt(2), str.Length - start);
                    return str.Substring(start, len);
            }
            throw new ArgumentException("Bad expression.");
        }
	}
	/// <summary>
	/// Represents a user expression.
	/// 
	/// Sample of use:
	/// The user can evaluate requests against objects or the user can evalute simple functions 
	/// like DateTime.Now.  In these cases there are no parameters after the object.
	/// </summary>
    internal class UserExpression : ParmExpression
    {
        private ExpressionEngine _engine;

		/// <summary>
		/// Initializes a new instance of the <see cref="UserExpression"/> class.
		/// </summary>
		/// <param name="s">ExpressionEngine that owns this expression.</param>
		/// <param name="tk">Token representing the expression.</param>
		/// <param name="parms">Parameters attached to this expression.</param>
		/// <example>
		///  	UserExpression userExp = new UserExpression(this.Engine, (Token)tokenList[0], parms);
		/// </example>
        public UserExpression(ExpressionEngine s, Token tk, IList<object> parms)
        {
            _engine = s;
            _token = tk;
            _parms = parms;
        }
		/// <summary>
		/// Evaluates this expression.
		/// </summary>
		/// <returns>Expression result.</returns>
        public override object Evaluate()
        {
            return _engine.GetObjectValue(this);
        }
		/// <summary>
		/// Gets the user object associated with this expression.
		/// </summary>
        public object UserObject {
            get {
                return _token._literal;
            }
        }

        internal object GetObjectValue()
        {
            object o = UserObject;
            // Strings and value types are literals and are returned as they are.
            if (o is string || o.GetType().IsValueType)
            {
                return o;
            }

            if (ParmCnt == 0)
            {
                // Use fast Property lookup when requested object does not have parameter attached, 
                // ex: dsItem OR DateTime.Now OR Customer.Now.Price.
                System.Reflection.BindingFlags bindingFlags = System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public;
                // When there are no parameters, an object that exposes a Value property, such as
                // ExpressionValueWrapper, is unwrapped to that value.
                var pi = o.GetType().GetProperty("Value", bindingFlags);
                if (pi != null)
                    return pi.GetValue(o, null);
            }
            return o;
        }
    }

	internal class ExpressionValueWrapper
	{
		object _value;

		internal ExpressionValueWrapper(object value)
		{
			_value = value;
		}

		public object Value { get { return _value; } }
	}
}
