using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace C1.Silverlight.Data
{
	/// <summary>
	/// Token kinds: what a token does in the grammar.
	/// </summary>
	internal enum TKTYPE
	{
		/// <summary>A value: a number, string, date, True, False, Null.</summary>
		LIT,
		/// <summary>A name of a property of the items.</summary>
		IDENT,
		ADDSUB,
		MULDIV,
		COMPARE,
		LOGICAL,
		/// <summary>Brackets and the comma.</summary>
		GROUP,
		/// <summary>A built-in function: Len, Trim, IsNull, Iif, Substring, Convert.</summary>
		BUILTIN,
		/// <summary>The end of the text.</summary>
		END,
	}

	/// <summary>
	/// Token ids: which symbol, keyword or value a token is.
	/// </summary>
	internal enum TKID
	{
		ADD, SUB, MUL, DIV, MOD, CONCAT,
		EQ, NE, GT, LT, GE, LE,
		AND, OR, NOT, IN, LIKE,
		OPEN, CLOSE, COMMA,
		BOOL, NULL,
		/// <summary>A number, string or date written in the text.</summary>
		CONST,
		/// <summary>A property name.</summary>
		IDENT,
		CONVERT, LEN, ISNULL, IIF, TRIM, SUBSTRING,
		END,
	}

	/// <summary>
	/// Parses filter texts in the syntax of data column expressions (Name = 'Lan' And Price &gt;
	/// 10, Name Like 'L*', City In ('Hue', 'Vinh'), Len(Trim(Name)) &gt; 3, #2024-01-31# dates) into
	/// expression trees, and evaluates their property names against the current item. The
	/// operators bind, from loosest to tightest: Or; And; Not; comparisons, Like and In; + and -;
	/// *, / and %; the signs.
	/// </summary>
	internal class ExpressionEngine
	{
		private readonly Func<object, string, object> _getValue;
		private List<Token> _tokens;
		private int _position;

		/// <param name="getValue">Reads the named property of an item.</param>
		public ExpressionEngine(Func<object, string, object> getValue)
		{
			_getValue = getValue;
		}

		/// <summary>
		/// The item that the property names of an expression read from while it is evaluated.
		/// </summary>
		public object Current { get; set; }

		#region Evaluation helpers

		/// <summary>
		/// The value of a property name: the current item's property (DBNull read as null).
		/// </summary>
		internal object GetObjectValue(UserExpression expression)
		{
			if (expression._token._id != TKID.IDENT)
				return expression.GetObjectValue();
			var value = _getValue(Current, (string)expression.UserObject);
			return value == DBNull.Value ? null : value;
		}

		/// <summary>
		/// A number of any type, a numeric string or a bool (True is -1) as a double; any other
		/// value as it is.
		/// </summary>
		public static object CastNumber(object value)
		{
			if (value is double)
				return value;
			if (value is bool)
				return (bool)value ? -1.0 : 0.0;
			if (value is int || value is long || value is short || value is byte || value is decimal || value is float
				|| value is uint || value is ulong || value is ushort || value is sbyte)
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			var text = value as string;
			double number;
			if (text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number;
			return value;
		}

		/// <summary>
		/// Compares two values by the operator. Null equals only null and is neither less nor
		/// greater than anything; strings compare in the current culture; a string meets a date
		/// or number as one.
		/// </summary>
		public static bool Compare(TKID op, object left, object right, bool ignoreCase)
		{
			if (left == DBNull.Value) left = null;
			if (right == DBNull.Value) right = null;
			if (left == null || right == null)
			{
				if (op == TKID.EQ) return left == null && right == null;
				if (op == TKID.NE) return !(left == null && right == null);
				return false;
			}

			int cmp;
			if (left is string && right is string)
				cmp = string.Compare((string)left, (string)right, CultureInfo.CurrentCulture, ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None);
			else
				cmp = System.Collections.Comparer.Default.Compare(left, Coerce(right, left.GetType()));

			switch (op)
			{
				case TKID.EQ: return cmp == 0;
				case TKID.NE: return cmp != 0;
				case TKID.GT: return cmp > 0;
				case TKID.LT: return cmp < 0;
				case TKID.GE: return cmp >= 0;
				case TKID.LE: return cmp <= 0;
			}
			throw new ArgumentException("Bad expression.");
		}

		private static object Coerce(object value, Type type)
		{
			if (type.IsInstanceOfType(value))
				return value;
			if (type == typeof(string))
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Whether the value's text matches the pattern, where * and % stand for any text.
		/// </summary>
		public static bool Like(object value, object pattern, bool ignoreCase)
		{
			if (value == null || value == DBNull.Value || pattern == null || pattern == DBNull.Value)
				return false;
			var regex = new StringBuilder("^");
			foreach (var c in pattern.ToString())
				regex.Append(c == '*' || c == '%' ? ".*" : Regex.Escape(c.ToString()));
			regex.Append('$');
			return Regex.IsMatch(value.ToString(), regex.ToString(),
				(ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None) | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		}

		#endregion

		#region Parsing

		/// <summary>
		/// Parses the text; throws FormatException with the place of a syntax error.
		/// </summary>
		public Expression Parse(string text)
		{
			_tokens = Tokenize(text);
			_position = 0;
			var expression = ParseOr();
			if (Peek._type != TKTYPE.END)
				throw Error("unexpected " + Describe(Peek));
			return expression;
		}

		private Token Peek
		{
			get { return _tokens[_position]; }
		}

		private Token Next()
		{
			return _tokens[_position++];
		}

		private bool Accept(TKID id)
		{
			if (Peek._id != id)
				return false;
			_position++;
			return true;
		}

		private void Expect(TKID id, string what)
		{
			if (!Accept(id))
				throw Error(what + " expected instead of " + Describe(Peek));
		}

		private static FormatException Error(string message)
		{
			return new FormatException("Filter: " + message + ".");
		}

		private static string Describe(Token token)
		{
			return token._type == TKTYPE.END ? "the end" : "'" + token._literal + "'";
		}

		private Expression ParseOr()
		{
			var left = ParseAnd();
			while (Peek._id == TKID.OR)
				left = new BinaryExpression(Next(), left, ParseAnd());
			return left;
		}

		private Expression ParseAnd()
		{
			var left = ParseNot();
			while (Peek._id == TKID.AND)
				left = new BinaryExpression(Next(), left, ParseNot());
			return left;
		}

		private Expression ParseNot()
		{
			if (Peek._id == TKID.NOT)
				return new UnaryExpression(Next(), ParseNot());
			return ParseComparison();
		}

		private Expression ParseComparison()
		{
			var left = ParseAdditive();
			bool negated = false;
			if (Peek._id == TKID.NOT)
			{
				// Not Like, Not In
				Next();
				negated = true;
				if (Peek._id != TKID.LIKE && Peek._id != TKID.IN)
					throw Error("Like or In expected after Not");
			}
			Expression result;
			if (Peek._type == TKTYPE.COMPARE || Peek._id == TKID.LIKE)
				result = new BinaryExpression(Next(), left, ParseAdditive());
			else if (Peek._id == TKID.IN)
				result = ParseIn(left);
			else
				return left;
			return negated ? new UnaryExpression(Token.GetKeywordTable()["Not"], result) : result;
		}

		/// <summary>
		/// x In (a, b, c) is evaluated as x = a Or x = b Or x = c.
		/// </summary>
		private Expression ParseIn(Expression left)
		{
			Next();
			Expect(TKID.OPEN, "(");
			Expression result = null;
			do
			{
				var test = new BinaryExpression(Token.GetSymbolTable()["="], left, ParseAdditive());
				result = result == null ? (Expression)test : new BinaryExpression(Token.GetKeywordTable()["Or"], result, test);
			}
			while (Accept(TKID.COMMA));
			Expect(TKID.CLOSE, ")");
			return result;
		}

		private Expression ParseAdditive()
		{
			var left = ParseMultiplicative();
			while (Peek._type == TKTYPE.ADDSUB)
				left = new BinaryExpression(Next(), left, ParseMultiplicative());
			return left;
		}

		private Expression ParseMultiplicative()
		{
			var left = ParseUnary();
			while (Peek._type == TKTYPE.MULDIV)
				left = new BinaryExpression(Next(), left, ParseUnary());
			return left;
		}

		private Expression ParseUnary()
		{
			if (Peek._type == TKTYPE.ADDSUB)
				return new UnaryExpression(Next(), ParseUnary());
			return ParsePrimary();
		}

		private Expression ParsePrimary()
		{
			var token = Next();
			switch (token._type)
			{
				case TKTYPE.LIT:
					return new Expression(token);
				case TKTYPE.IDENT:
					return new UserExpression(this, token, null);
				case TKTYPE.BUILTIN:
					var parms = new List<object>();
					Expect(TKID.OPEN, "(");
					if (!Accept(TKID.CLOSE))
					{
						do
							parms.Add(ParseOr());
						while (Accept(TKID.COMMA));
						Expect(TKID.CLOSE, ")");
					}
					if (parms.Count < token._parmMin || parms.Count > token._parmMax)
						throw Error(token._literal + " takes " + token._parmMin + (token._parmMax != token._parmMin ? " to " + token._parmMax : "") + " values");
					return new ParmExpression(token, parms);
				case TKTYPE.GROUP:
					if (token._id == TKID.OPEN)
					{
						var inner = ParseOr();
						Expect(TKID.CLOSE, ")");
						return inner;
					}
					break;
			}
			throw Error("unexpected " + Describe(token));
		}

		#endregion

		#region Tokens

		private static Token MakeToken(object literal, TKID id, TKTYPE type)
		{
			var token = new Token();
			token._literal = literal;
			token._id = id;
			token._type = type;
			return token;
		}

		private static List<Token> Tokenize(string text)
		{
			var tokens = new List<Token>();
			var symbols = Token.GetSymbolTable();
			var keywords = Token.GetKeywordTable();
			int i = 0;
			while (true)
			{
				while (i < text.Length && char.IsWhiteSpace(text[i]))
					i++;
				if (i >= text.Length)
					break;
				char c = text[i];
				if (char.IsDigit(c) || c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1]))
				{
					int start = i;
					while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
						i++;
					tokens.Add(MakeToken(double.Parse(text.Substring(start, i - start), CultureInfo.InvariantCulture), TKID.CONST, TKTYPE.LIT));
				}
				else if (c == '\'')
				{
					var value = new StringBuilder();
					for (i++; ; i++)
					{
						if (i >= text.Length)
							throw Error("unclosed string");
						if (text[i] == '\'')
						{
							if (i + 1 < text.Length && text[i + 1] == '\'')
								i++;
							else
								break;
						}
						value.Append(text[i]);
					}
					i++;
					tokens.Add(MakeToken(value.ToString(), TKID.CONST, TKTYPE.LIT));
				}
				else if (c == '#')
				{
					int end = text.IndexOf('#', i + 1);
					if (end < 0)
						throw Error("unclosed date");
					tokens.Add(MakeToken(DateTime.Parse(text.Substring(i + 1, end - i - 1), CultureInfo.InvariantCulture), TKID.CONST, TKTYPE.LIT));
					i = end + 1;
				}
				else if (c == '[')
				{
					int end = text.IndexOf(']', i + 1);
					if (end < 0)
						throw Error("unclosed [");
					tokens.Add(MakeToken(text.Substring(i + 1, end - i - 1), TKID.IDENT, TKTYPE.IDENT));
					i = end + 1;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					int start = i;
					while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.'))
						i++;
					var word = text.Substring(start, i - start);
					Token keyword;
					tokens.Add(keywords.TryGetValue(word, out keyword) ? keyword : MakeToken(word, TKID.IDENT, TKTYPE.IDENT));
				}
				else
				{
					Token symbol;
					if (i + 1 < text.Length && symbols.TryGetValue(text.Substring(i, 2), out symbol))
						i += 2;
					else if (symbols.TryGetValue(text.Substring(i, 1), out symbol))
						i++;
					else
						throw Error("unexpected '" + c + "'");
					tokens.Add(symbol);
				}
			}
			tokens.Add(MakeToken(null, TKID.END, TKTYPE.END));
			return tokens;
		}

		#endregion
	}
}
