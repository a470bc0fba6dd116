// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Text;

namespace Advantage.Data.Provider
{
	internal enum SqlTokenKind
	{
		Space,
		Text,
		Name,
		Word,
		Parameter,
		Symbol
	}

	internal sealed class SqlToken
	{
		internal SqlTokenKind Kind;
		internal string Text;

		internal SqlToken(SqlTokenKind kind, string text)
		{
			Kind = kind;
			Text = text;
		}
	}

	/// <summary>
	/// Reads Advantage SQL as tokens (blanks and comments, 'text', [names] and "names", words,
	/// parameter markers, symbols) and rewrites the few Advantage forms that the code uses and
	/// SQLite does not take:
	/// - SELECT TOP n ... becomes SELECT ... LIMIT n;
	/// - CONVERT(x, SQL_type) and CAST(x AS SQL_type) become CONVERT(x, 'SQL_type') for the types
	///   that AdsFunctions converts, and CURRENT_TIMESTAMP() becomes NOW();
	/// - DEFAULT as a value in VALUES (...) becomes NULL, which gives an autoincrement
	///   (INTEGER PRIMARY KEY) column its next value, but not a declared column default.
	/// </summary>
	internal static class AdsSql
	{
		internal static List<SqlToken> Tokenize(string sql)
		{
			List<SqlToken> tokens = new List<SqlToken>();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
				int start = i;
				SqlTokenKind kind;
				if (char.IsWhiteSpace(c))
				{
					while (i < sql.Length && char.IsWhiteSpace(sql[i]))
					{
						i++;
					}
					kind = SqlTokenKind.Space;
				}
				else if (c == '-' && next == '-')
				{
					int end = sql.IndexOf('\n', i);
					i = end < 0 ? sql.Length : end;
					kind = SqlTokenKind.Space;
				}
				else if (c == '/' && next == '*')
				{
					int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? sql.Length : end + 2;
					kind = SqlTokenKind.Space;
				}
				else if (c == '\'')
				{
					i = EndOfQuoted(sql, i, '\'');
					kind = SqlTokenKind.Text;
				}
				else if (c == '"' || c == '`')
				{
					i = EndOfQuoted(sql, i, c);
					kind = SqlTokenKind.Name;
				}
				else if (c == '[')
				{
					i = EndOfQuoted(sql, i, ']');
					kind = SqlTokenKind.Name;
				}
				else if (c == '?')
				{
					i++;
					kind = SqlTokenKind.Parameter;
				}
				else if ((c == ':' || c == '@') && IsWordChar(next))
				{
					i++;
					while (i < sql.Length && IsWordChar(sql[i]))
					{
						i++;
					}
					kind = SqlTokenKind.Parameter;
				}
				else if (IsWordChar(c))
				{
					while (i < sql.Length && IsWordChar(sql[i]))
					{
						i++;
					}
					kind = SqlTokenKind.Word;
				}
				else
				{
					i++;
					kind = SqlTokenKind.Symbol;
				}
				tokens.Add(new SqlToken(kind, sql.Substring(start, i - start)));
			}
			return tokens;
		}

		internal static string Join(List<SqlToken> tokens)
		{
			StringBuilder text = new StringBuilder();
			foreach (SqlToken token in tokens)
			{
				text.Append(token.Text);
			}
			return text.ToString();
		}

		/// <summary>
		/// Splits at every ';' outside quotes, comments and the BEGIN ... END body of a
		/// CREATE TRIGGER; statements that hold only blanks are dropped.
		/// </summary>
		internal static List<List<SqlToken>> SplitStatements(List<SqlToken> tokens)
		{
			List<List<SqlToken>> statements = new List<List<SqlToken>>();
			List<SqlToken> current = new List<SqlToken>();
			bool trigger = false;
			int depth = 0;
			foreach (SqlToken token in tokens)
			{
				if (IsSymbol(token, ";") && depth == 0)
				{
					AddStatement(statements, current);
					current = new List<SqlToken>();
					trigger = false;
					continue;
				}
				current.Add(token);
				if (token.Kind != SqlTokenKind.Word)
				{
					continue;
				}
				string word = token.Text.ToUpperInvariant();
				if (word == "TRIGGER" && IsWord(current, Next(current, 0), "CREATE"))
				{
					trigger = true;
				}
				else if (trigger && (word == "BEGIN" || word == "CASE"))
				{
					depth++;
				}
				else if (trigger && word == "END" && depth > 0)
				{
					depth--;
				}
			}
			AddStatement(statements, current);
			return statements;
		}

		/// <summary>
		/// Whether the statement changes rows (INSERT, UPDATE, DELETE or REPLACE), so that its
		/// count of changed rows means something.
		/// </summary>
		internal static bool ChangesRows(List<SqlToken> statement)
		{
			int first = Next(statement, 0);
			return IsWord(statement, first, "INSERT") || IsWord(statement, first, "UPDATE")
				|| IsWord(statement, first, "DELETE") || IsWord(statement, first, "REPLACE");
		}

		/// <summary>
		/// Recognises EXECUTE PROCEDURE name(arg, ...) [;] and hands back the name and the
		/// tokens of each argument.
		/// </summary>
		internal static bool TryParseExecuteProcedure(List<SqlToken> tokens, out string name, out List<List<SqlToken>> arguments)
		{
			name = null;
			arguments = new List<List<SqlToken>>();
			int i = Next(tokens, 0);
			if (!IsWord(tokens, i, "EXECUTE"))
			{
				return false;
			}
			i = Next(tokens, i + 1);
			if (!IsWord(tokens, i, "PROCEDURE"))
			{
				return false;
			}
			i = Next(tokens, i + 1);
			if (i < 0 || (tokens[i].Kind != SqlTokenKind.Word && tokens[i].Kind != SqlTokenKind.Name))
			{
				return false;
			}
			name = Unquote(tokens[i].Text);
			i = Next(tokens, i + 1);
			if (i >= 0 && IsSymbol(tokens[i], "("))
			{
				int close = Closing(tokens, i);
				if (close < 0)
				{
					return false;
				}
				List<SqlToken> argument = new List<SqlToken>();
				int depth = 0;
				for (int k = i + 1; k < close; k++)
				{
					SqlToken token = tokens[k];
					if (depth == 0 && IsSymbol(token, ","))
					{
						arguments.Add(argument);
						argument = new List<SqlToken>();
						continue;
					}
					depth += IsSymbol(token, "(") ? 1 : IsSymbol(token, ")") ? -1 : 0;
					argument.Add(token);
				}
				if (argument.Count > 0 || arguments.Count > 0)
				{
					arguments.Add(argument);
				}
				i = Next(tokens, close + 1);
			}
			while (i >= 0 && IsSymbol(tokens[i], ";"))
			{
				i = Next(tokens, i + 1);
			}
			return i < 0;
		}

		internal static void Rewrite(List<SqlToken> tokens)
		{
			for (int i = 0; i < tokens.Count; i++)
			{
				if (tokens[i].Kind != SqlTokenKind.Word)
				{
					continue;
				}
				string word = tokens[i].Text.ToUpperInvariant();
				int next = Next(tokens, i + 1);
				bool call = next >= 0 && IsSymbol(tokens[next], "(");
				if (word == "CURRENT_TIMESTAMP" && call && IsSymbolAt(tokens, Next(tokens, next + 1), ")"))
				{
					tokens[i].Text = "NOW";
				}
				else if ((word == "CONVERT" || word == "CAST") && call)
				{
					int close = Closing(tokens, next);
					int type = close < 0 ? -1 : Previous(tokens, close - 1);
					if (type <= next || tokens[type].Kind != SqlTokenKind.Word || !AdsFunctions.Converts(tokens[type].Text))
					{
						continue;
					}
					int separator = Previous(tokens, type - 1);
					if (word == "CAST" && IsWord(tokens, separator, "AS"))
					{
						tokens[i].Text = "CONVERT";
						tokens[separator] = new SqlToken(SqlTokenKind.Symbol, ",");
					}
					if (IsSymbolAt(tokens, separator, ","))
					{
						tokens[type] = new SqlToken(SqlTokenKind.Text, "'" + tokens[type].Text.ToUpperInvariant() + "'");
					}
				}
				else if (word == "TOP" && next >= 0 && IsNumber(tokens[next])
					&& (IsWord(tokens, Previous(tokens, i - 1), "SELECT") || IsWord(tokens, Previous(tokens, i - 1), "DISTINCT")))
				{
					string count = tokens[next].Text;
					tokens[i] = new SqlToken(SqlTokenKind.Space, "");
					tokens[next] = new SqlToken(SqlTokenKind.Space, "");
					tokens.Insert(EndOfSelect(tokens, next + 1), new SqlToken(SqlTokenKind.Symbol, " LIMIT " + count));
				}
				else if (word == "VALUES" && call)
				{
					int close = Closing(tokens, next);
					for (int k = next + 1; k < close; k++)
					{
						if (IsWord(tokens, k, "DEFAULT") && Depth(tokens, next, k) == 1
							&& (IsSymbolAt(tokens, Previous(tokens, k - 1), "(") || IsSymbolAt(tokens, Previous(tokens, k - 1), ","))
							&& (IsSymbolAt(tokens, Next(tokens, k + 1), ")") || IsSymbolAt(tokens, Next(tokens, k + 1), ",")))
						{
							tokens[k].Text = "NULL";
						}
					}
				}
			}
		}

		internal static string Unquote(string name)
		{
			if (name.Length >= 2 && (name[0] == '[' || name[0] == '"' || name[0] == '`'))
			{
				return name.Substring(1, name.Length - 2);
			}
			return name;
		}

		private static void AddStatement(List<List<SqlToken>> statements, List<SqlToken> statement)
		{
			if (Next(statement, 0) >= 0)
			{
				statements.Add(statement);
			}
		}

		private static int EndOfQuoted(string sql, int start, char close)
		{
			int i = start + 1;
			while (i < sql.Length)
			{
				if (sql[i] == close)
				{
					if (close != ']' && i + 1 < sql.Length && sql[i + 1] == close)
					{
						i += 2;
						continue;
					}
					return i + 1;
				}
				i++;
			}
			return sql.Length;
		}

		private static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private static bool IsNumber(SqlToken token)
		{
			int value;
			return token.Kind == SqlTokenKind.Word && int.TryParse(token.Text, out value);
		}

		private static bool IsSymbol(SqlToken token, string text)
		{
			return token.Kind == SqlTokenKind.Symbol && token.Text == text;
		}

		private static bool IsSymbolAt(List<SqlToken> tokens, int index, string text)
		{
			return index >= 0 && index < tokens.Count && IsSymbol(tokens[index], text);
		}

		private static bool IsWord(List<SqlToken> tokens, int index, string word)
		{
			return index >= 0 && index < tokens.Count && tokens[index].Kind == SqlTokenKind.Word
				&& tokens[index].Text.Equals(word, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The index of the first token from start on that is not blank, or -1.
		/// </summary>
		private static int Next(List<SqlToken> tokens, int start)
		{
			for (int i = Math.Max(start, 0); i < tokens.Count; i++)
			{
				if (tokens[i].Kind != SqlTokenKind.Space)
				{
					return i;
				}
			}
			return -1;
		}

		private static int Previous(List<SqlToken> tokens, int start)
		{
			for (int i = Math.Min(start, tokens.Count - 1); i >= 0; i--)
			{
				if (tokens[i].Kind != SqlTokenKind.Space)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The index of the ')' that closes the '(' at open, or -1.
		/// </summary>
		private static int Closing(List<SqlToken> tokens, int open)
		{
			int depth = 0;
			for (int i = open; i < tokens.Count; i++)
			{
				if (IsSymbol(tokens[i], "("))
				{
					depth++;
				}
				else if (IsSymbol(tokens[i], ")") && --depth == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private static int Depth(List<SqlToken> tokens, int open, int index)
		{
			int depth = 0;
			for (int i = open; i < index; i++)
			{
				depth += IsSymbol(tokens[i], "(") ? 1 : IsSymbol(tokens[i], ")") ? -1 : 0;
			}
			return depth;
		}

		/// <summary>
		/// Where the SELECT that goes on at start ends: at the ')' that closes its subquery, at a
		/// ';', or at the end of the text.
		/// </summary>
		private static int EndOfSelect(List<SqlToken> tokens, int start)
		{
			int depth = 0;
			for (int i = start; i < tokens.Count; i++)
			{
				if (IsSymbol(tokens[i], "("))
				{
					depth++;
				}
				else if (IsSymbol(tokens[i], ")") && depth-- == 0)
				{
					return i;
				}
				else if (IsSymbol(tokens[i], ";") && depth == 0)
				{
					return i;
				}
			}
			return tokens.Count;
		}
	}
}
