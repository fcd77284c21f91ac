using System;
using System.Collections.Generic;

namespace C1.Silverlight.Data
{
    /// <summary>
    /// Token package - unique token for each expression.
    /// 
    /// Details:
    /// Each token has an id, a type and a literal object.  The type will indicate whether the token represents a symbol or keyword.
    /// Each keyword has an entry in the keyword hashtable and symbol has an entry in the symbol hashtable. 
    /// Each keyword or symbol has a prototype token associated with it that as an id and type.
    /// The literal is the actual symbol or keyword.
    /// </summary>	

    internal struct Token
	{
		/// <summary>
		/// Both tables are created lazily on first use, with no locking.
		/// </summary>
		static Dictionary<string, Token> _symbolTbl;
		static Dictionary<string, Token> _keywordTbl;

        internal TKID _id;
        internal TKTYPE _type;
        internal object _literal;
        internal int _parmMin;
        internal int _parmMax;

		/// <summary>
		/// Constructs a token and initializes all properties.
		/// </summary>
		/// <param name="lit">Literal object associated with the token</param>
		/// <param name="id">Token ID</param>
		/// <param name="type">Token Type</param>
		/// <param name="parmMin">Minimum parameter count, if applicable</param>
		/// <param name="parmMax">Maximum parameter count, if applicable</param>
        private Token(object lit, TKID id, TKTYPE type, int parmMin, int parmMax)
        {
            _id = id;
            _type = type;
            _literal = lit;
            _parmMin = parmMin;
            _parmMax = parmMax;
        }
		/// <summary>
		/// Constructs a token and sets token type to LIT and minimum, maximum parameters to 0.
		/// </summary>
		/// <param name="lit">Literal object associated with this token</param>
		/// <param name="id">Token ID</param>
        private Token(object lit, TKID id)
            : this(lit, id, TKTYPE.LIT, 0, 0)
        {
        }
		/// <summary>
		/// Constructs a token and sets minimum and maximum parameters to 0.
		/// </summary>
		/// <param name="lit">Literal object associated with this token</param>
		/// <param name="id">Token ID</param>
		/// <param name="type">Token Type</param>
        private Token(object lit, TKID id, TKTYPE type)
            : this(lit, id, type, 0, 0)
        {
        }
		/// <summary>
		/// Constructs a token and sets minimum and maximum parameters to the same value
		/// </summary>
		/// <param name="lit">Literal object associated with this token</param>
		/// <param name="id">Token ID</param>
		/// <param name="type">Token Type</param>
		/// <param name="parmCnt">Parameter count; minimum is set to same as maximum</param>
        private Token(object lit, TKID id, TKTYPE type, int parmCnt)
            : this(lit, id, type, parmCnt, parmCnt)
        {
        }
		/// <summary>
		/// Get a token based upon the literal, retrieved from a hashtable.
		/// </summary>
		/// <returns>The symbol table, keyed by literal.</returns>
		public static Dictionary<string, Token> GetSymbolTable()
        {
			if (_symbolTbl == null)
			{
				// Lookups ignore case. Each literal can be added only once, because a duplicate
				// makes Dictionary.Add throw.
				_symbolTbl = new Dictionary<string, Token>(StringComparer.InvariantCultureIgnoreCase);
				AddSymbol("+", TKID.ADD, TKTYPE.ADDSUB);
				AddSymbol("-", TKID.SUB, TKTYPE.ADDSUB);
				AddSymbol("(", TKID.OPEN, TKTYPE.GROUP);
				AddSymbol(")", TKID.CLOSE, TKTYPE.GROUP);
				AddSymbol(",", TKID.COMMA, TKTYPE.GROUP);
				AddSymbol("*", TKID.MUL, TKTYPE.MULDIV);
				AddSymbol("/", TKID.DIV, TKTYPE.MULDIV);
				AddSymbol("%", TKID.MOD, TKTYPE.MULDIV);
				AddSymbol("=", TKID.EQ, TKTYPE.COMPARE);
				AddSymbol(">", TKID.GT, TKTYPE.COMPARE);
				AddSymbol("<", TKID.LT, TKTYPE.COMPARE);
				AddSymbol("<>", TKID.NE, TKTYPE.COMPARE);
				AddSymbol(">=", TKID.GE, TKTYPE.COMPARE);
				AddSymbol("<=", TKID.LE, TKTYPE.COMPARE);
			}
			return _symbolTbl;
		}

		private static void AddSymbol(string lit, TKID id, TKTYPE type)
		{
			_symbolTbl.Add(lit, new Token(lit, id, type));
		}
		/// <summary>
		/// Get a token based upon the literal keyword, retrieved from a hashtable.
		/// </summary>
		/// <returns>The keyword table, keyed by literal.</returns>
		public static Dictionary<string, Token> GetKeywordTable()
        {
			if (_keywordTbl == null)
			{
				_keywordTbl = new Dictionary<string, Token>(StringComparer.OrdinalIgnoreCase);
				//order important
				AddKeyword("And", TKID.AND, TKTYPE.LOGICAL);
				AddKeyword("Or", TKID.OR, TKTYPE.LOGICAL);
				AddKeyword("Not", TKID.NOT, TKTYPE.LOGICAL);
				AddKeyword("In", TKID.IN, TKTYPE.LOGICAL);
				AddKeyword("Like", TKID.LIKE, TKTYPE.LOGICAL);

				// True, False and Null are literal tokens that carry their own values rather than
				// their text.
				AddKeyword("True", new Token(true, TKID.BOOL));
				AddKeyword("False", new Token(false, TKID.BOOL));
				AddKeyword("Null", new Token(null, TKID.NULL));
				AddKeyword("Convert", TKID.CONVERT, TKTYPE.BUILTIN, 2);  //Convert Int32 from AVG(UnitPrice)
				AddKeyword("Len", TKID.LEN, TKTYPE.BUILTIN, 1);
				// IsNull takes one or two parameters; the other built-in functions take a fixed
				// number.
				AddKeyword("IsNull", TKID.ISNULL, TKTYPE.BUILTIN, 1, 2);
				AddKeyword("Iif", TKID.IIF, TKTYPE.BUILTIN, 3);
				AddKeyword("Trim", TKID.TRIM, TKTYPE.BUILTIN, 1);
				AddKeyword("Substring", TKID.SUBSTRING, TKTYPE.BUILTIN, 3);
			}
			return _keywordTbl;
		}

		private static void AddKeyword(string key, Token token)
		{
			_keywordTbl.Add(key, token);
		}

		private static void AddKeyword(string lit, TKID id, TKTYPE type)
		{
			_keywordTbl.Add(lit, new Token(lit, id, type));
		}
		private static void AddKeyword(string lit, TKID id, TKTYPE type, int parmCnt)
		{
			_keywordTbl.Add(lit, new Token(lit, id, type, parmCnt));
		}
		private static void AddKeyword(string lit, TKID id, TKTYPE type, int parmMin, int parmMax)
		{
			_keywordTbl.Add(lit, new Token(lit, id, type, parmMin, parmMax));
		}
	}
}
