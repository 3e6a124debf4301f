// Stand-in for Microsoft SQL Server: turns the T-SQL that the shop sends (DefaultSqlAdapter, the
// services' raw SQL, the setup scripts in 004_CoreWeb/src/Setup) into SQLite statements. Only the
// constructs the project uses are translated: N'..' literals, top N, newid(), IDENT_CURRENT,
// identity columns and "set identity_insert", (max) sizes, LIKE patterns with [..] escapes,
// case-insensitive text columns, 'True'/'False' compared with bit columns, statements without ';' in one batch, create/drop procedure and
// exec of a procedure.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public enum TSqlStatementKind { Sql, CreateProcedure, DropProcedure, ExecProcedure }

    /// <summary>One statement of a batch: SQLite text, or a procedure to create, drop or run.</summary>
    public class TSqlStatement
    {
        public TSqlStatementKind Kind;
        public string Sql;
        public string ProcedureName;
        public List<string> Parameters = new List<string>();
        /// <summary>The T-SQL body of a procedure to create.</summary>
        public string Body;
        public List<object> Arguments = new List<object>();
    }

    public static class TSqlTranslator
    {
        private enum Kind { Word, Name, Text, Number, Symbol }

        private class Token
        {
            public Kind Kind;
            public string Text;
            public bool SpaceBefore;

            public Token(Kind kind, string text, bool spaceBefore)
            {
                Kind = kind;
                Text = text;
                SpaceBefore = spaceBefore;
            }

            public bool Is(string word)
            {
                return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsSymbol(string symbol)
            {
                return Kind == Kind.Symbol && Text == symbol;
            }
        }

        private static readonly string[] StatementStarts = { "insert", "delete", "update", "create", "drop", "exec" };

        public static List<TSqlStatement> Translate(string tsql, ICollection<string> bitColumns)
        {
            var result = new List<TSqlStatement>();
            foreach (var statement in Split(Tokenize(tsql)))
            {
                var translated = TranslateStatement(statement, bitColumns);
                if (translated != null)
                {
                    result.Add(translated);
                }
            }
            return result;
        }

        /// <summary>The text of a T-SQL string literal ('it''s' gives it's).</summary>
        public static string Unquote(string literal)
        {
            return literal.Substring(1, literal.Length - 2).Replace("''", "'");
        }

        #region Tokens

        private static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            int i = 0;
            bool space = false;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c))
                {
                    space = true;
                    i++;
                    continue;
                }
                if (c == '-' && At(sql, i + 1) == '-')
                {
                    int end = sql.IndexOf('\n', i);
                    i = end < 0 ? sql.Length : end;
                    space = true;
                    continue;
                }
                if (c == '/' && At(sql, i + 1) == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    space = true;
                    continue;
                }
                int start = i;
                Kind kind;
                if ((c == 'N' || c == 'n') && At(sql, i + 1) == '\'')
                {
                    // N'..' is a Unicode literal in T-SQL; every SQLite literal is Unicode.
                    start = ++i;
                    c = '\'';
                }
                if (c == '\'')
                {
                    kind = Kind.Text;
                    i++;
                    while (i < sql.Length && !(sql[i] == '\'' && At(sql, i + 1) != '\''))
                    {
                        i += sql[i] == '\'' ? 2 : 1;
                    }
                    i++;
                }
                else if (c == '[')
                {
                    kind = Kind.Name;
                    i = sql.IndexOf(']', i) + 1;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    kind = Kind.Word;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$'))
                    {
                        i++;
                    }
                }
                else if (char.IsDigit(c))
                {
                    kind = Kind.Number;
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                    {
                        i++;
                    }
                }
                else
                {
                    kind = Kind.Symbol;
                    i++;
                    if ((c == '<' || c == '>' || c == '!') && (At(sql, i) == '=' || At(sql, i) == '>'))
                    {
                        i++;
                    }
                }
                tokens.Add(new Token(kind, sql.Substring(start, i - start), space));
                space = false;
            }
            return tokens;
        }

        private static char At(string s, int i)
        {
            return i < s.Length ? s[i] : '\0';
        }

        private static string Join(IEnumerable<Token> tokens)
        {
            var sql = new StringBuilder();
            foreach (var token in tokens)
            {
                if (sql.Length > 0 && token.SpaceBefore)
                {
                    sql.Append(' ');
                }
                sql.Append(token.Text);
            }
            return sql.ToString();
        }

        private static Token Word(string text)
        {
            return new Token(Kind.Word, text, true);
        }

        /// <summary>
        /// Splits a batch on ';' and, since T-SQL needs no terminator, before a statement keyword
        /// at depth 0 ("DELETE .. INSERT .." sent as one batch), but not in "on delete".
        /// </summary>
        private static IEnumerable<List<Token>> Split(List<Token> tokens)
        {
            var current = new List<Token>();
            int depth = 0;
            bool inProcedure = false;
            foreach (var token in tokens)
            {
                if (token.IsSymbol("(")) depth++;
                if (token.IsSymbol(")")) depth--;
                bool boundary = depth == 0 && current.Count > 0 && !inProcedure
                    && StatementStarts.Any(token.Is) && !current[current.Count - 1].Is("on");
                if (boundary || (token.IsSymbol(";") && depth == 0 && !inProcedure))
                {
                    if (current.Count > 0) yield return current;
                    current = new List<Token>();
                    if (token.IsSymbol(";")) continue;
                }
                current.Add(token);
                // A procedure body runs to the end of the batch, as in SQL Server.
                if (current.Count == 2 && current[0].Is("create") && (token.Is("procedure") || token.Is("proc")))
                {
                    inProcedure = true;
                }
            }
            if (current.Count > 0) yield return current;
        }

        #endregion

        #region Statements

        private static TSqlStatement TranslateStatement(List<Token> t, ICollection<string> bitColumns)
        {
            if (t[0].Is("set") && t.Count > 1 && (t[1].Is("identity_insert") || t[1].Is("nocount")))
            {
                // SQLite takes explicit values for an identity column without being asked.
                return null;
            }
            if (t[0].Is("create") && (t[1].Is("procedure") || t[1].Is("proc")))
            {
                return CreateProcedure(t);
            }
            if (t[0].Is("drop") && (t[1].Is("procedure") || t[1].Is("proc")))
            {
                int name = t[2].Is("if") ? 4 : 2;
                return new TSqlStatement { Kind = TSqlStatementKind.DropProcedure, ProcedureName = ObjectName(t, name) };
            }
            if (t[0].Is("exec") && t.Count > 1 && !t[1].IsSymbol("("))
            {
                return ExecProcedure(t);
            }
            if (t[0].Is("create") && t[1].Is("table"))
            {
                CreateTable(t);
            }
            for (int i = 0; i < t.Count; i++)
            {
                // The replacement gives 32 lowercase hex digits without hyphens, whereas SQL
                // Server's newid() is a uniqueidentifier shown as 36 characters with hyphens.
                if (t[i].Is("newid") && i + 2 < t.Count && t[i + 1].IsSymbol("(") && t[i + 2].IsSymbol(")"))
                {
                    t.RemoveRange(i, 3);
                    t.InsertRange(i, Tokenize("lower(hex(randomblob(16)))"));
                    t[i].SpaceBefore = true;
                }
                else if (t[i].Is("ident_current") && i + 3 < t.Count && t[i + 2].Kind == Kind.Text)
                {
                    // For a table that has never had a row inserted, sqlite_sequence has no row,
                    // so the subquery gives null. SQL Server's IDENT_CURRENT gives the seed in
                    // that case.
                    string table = t[i + 2].Text;
                    t.RemoveRange(i, 4);
                    t.InsertRange(i, Tokenize("(select seq from sqlite_sequence where name = " + table + " collate nocase)"));
                }
                else if (t[i].Is("select"))
                {
                    Top(t, i);
                }
                else if (t[i].Kind == Kind.Text && (IsBitColumn(t, i - 2, bitColumns) && IsComparison(t, i - 1) || IsComparison(t, i + 1) && IsBitColumn(t, i + 2, bitColumns)))
                {
                    // SQL Server converts 'True' and 'False' to the bit they are compared with.
                    string value = Unquote(t[i].Text);
                    // A literal is changed only when it sits directly beside a comparison with a
                    // listed bit column. For example, 'True' in an insert's values list stays text
                    // here, where SQL Server stores the bit 1.
                    if (value.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase)) t[i] = new Token(Kind.Number, "1", true);
                    if (value.Equals(bool.FalseString, StringComparison.OrdinalIgnoreCase)) t[i] = new Token(Kind.Number, "0", true);
                }
                else if (t[i].Is("like") && i + 1 < t.Count && t[i + 1].Kind == Kind.Text && t[i + 1].Text.Contains("["))
                {
                    LikePattern(t, i + 1);
                }
            }
            return new TSqlStatement { Kind = TSqlStatementKind.Sql, Sql = Join(t) };
        }

        private static bool IsComparison(List<Token> t, int i)
        {
            return i >= 0 && i < t.Count && new[] { "=", "<>", "!=", "<", ">", "<=", ">=" }.Any(t[i].IsSymbol);
        }

        private static bool IsBitColumn(List<Token> t, int i, ICollection<string> bitColumns)
        {
            return i >= 0 && i < t.Count && (t[i].Kind == Kind.Name || t[i].Kind == Kind.Word) && bitColumns.Contains(t[i].Text.Trim('[', ']'));
        }

        /// <summary>"select [distinct] top N .." becomes "select [distinct] .. limit N" at the end of that select.</summary>
        private static void Top(List<Token> t, int select)
        {
            int top = select + 1;
            if (top < t.Count && t[top].Is("distinct")) top++;
            if (top >= t.Count || !t[top].Is("top")) return;
            int count = top + 1;
            int length = 2;
            if (t[count].IsSymbol("("))
            {
                count++;
                length = 4;
            }
            string limit = t[count].Text;
            t.RemoveRange(top, length);
            int depth = 0;
            int end = top;
            for (; end < t.Count; end++)
            {
                if (t[end].IsSymbol("(")) depth++;
                if (t[end].IsSymbol(")") && depth-- == 0) break;
            }
            // The limit lands at the end of the whole statement or before the enclosing ')'. After
            // a union it therefore caps the combined rows, whereas SQL Server's top applies only
            // to the first select.
            t.InsertRange(end, new[] { Word("limit"), new Token(Kind.Number, limit, true) });
        }

        /// <summary>SQL Server escapes LIKE wildcards as [%], [_] and [[]; SQLite needs an ESCAPE character.</summary>
        private static void LikePattern(List<Token> t, int index)
        {
            string pattern = t[index].Text;
            var result = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                // Only a one-character bracket such as [%] is unwrapped. A set or range such as
                // [a-c] is left as is, and SQLite's LIKE matches it as literal text, whereas SQL
                // Server matches any one of the listed characters.
                if (pattern[i] == '[' && i + 2 < pattern.Length && pattern[i + 2] == ']')
                {
                    char escaped = pattern[i + 1];
                    result.Append(escaped == '%' || escaped == '_' ? "\\" + escaped : escaped.ToString());
                    i += 2;
                }
                else
                {
                    result.Append(pattern[i] == '\\' ? "\\\\" : pattern[i].ToString());
                }
            }
            t[index].Text = result.ToString();
            t.InsertRange(index + 1, new[] { Word("escape"), new Token(Kind.Text, "'\\'", true) });
        }

        /// <summary>
        /// Column types: "int identity(1, 1) .. primary key" becomes SQLite's
        /// "integer .. primary key autoincrement", "(max)" sizes go, text columns compare without
        /// case as under SQL Server's default collation.
        /// </summary>
        private static void CreateTable(List<Token> t)
        {
            int i = t.FindIndex(x => x.IsSymbol("(")) + 1;
            while (i < t.Count)
            {
                int end = i;
                int depth = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].IsSymbol("(")) depth++;
                    if (t[end].IsSymbol(")") && depth-- == 0) break;
                    if (t[end].IsSymbol(",") && depth == 0) break;
                }
                var column = t.GetRange(i, end - i);
                if (column.Count > 1 && !new[] { "constraint", "primary", "foreign", "unique", "check" }.Any(column[0].Is))
                {
                    column = TranslateColumn(column);
                    t.RemoveRange(i, end - i);
                    t.InsertRange(i, column);
                    end = i + column.Count;
                }
                i = end + 1;
            }
        }

        private static List<Token> TranslateColumn(List<Token> column)
        {
            int typeEnd = 2;
            if (typeEnd < column.Count && column[typeEnd].IsSymbol("("))
            {
                typeEnd = column.FindIndex(typeEnd, x => x.IsSymbol(")")) + 1;
                if (column[typeEnd - 2].Is("max"))
                {
                    column.RemoveRange(2, 3);
                    typeEnd = 2;
                }
            }
            int identity = column.FindIndex(x => x.Is("identity"));
            if (identity >= 0)
            {
                // The seed and step are dropped: identity(100, 10) numbers rows 1, 2, 3 here,
                // where SQL Server gives 100, 110, 120.
                int close = column.FindIndex(identity, x => x.IsSymbol(")"));
                column.RemoveRange(identity, close - identity + 1);
                column[1].Text = "integer";
                int key = column.FindIndex(x => x.Is("key"));
                column.Insert(key + 1, Word("autoincrement"));
            }
            else if (column[1].Is("nvarchar"))
            {
                // Only nvarchar columns get nocase, so varchar, nchar and ntext columns compare
                // with case here. SQLite's nocase also folds only ASCII letters, unlike a
                // case-insensitive SQL Server collation.
                column.InsertRange(typeEnd, new[] { Word("collate"), Word("nocase") });
            }
            return column;
        }

        private static string ObjectName(List<Token> t, int index)
        {
            // [dbo].[Name] names the same procedure as Name.
            if (index + 2 < t.Count && t[index + 1].IsSymbol("."))
            {
                index += 2;
            }
            return t[index].Text.Trim('[', ']');
        }

        private static TSqlStatement CreateProcedure(List<Token> t)
        {
            var statement = new TSqlStatement { Kind = TSqlStatementKind.CreateProcedure, ProcedureName = ObjectName(t, 2) };
            int i = 3;
            for (; i < t.Count && !t[i].Is("as"); i++)
            {
                if (t[i].Kind == Kind.Word && t[i].Text.StartsWith("@"))
                {
                    statement.Parameters.Add(t[i].Text);
                }
            }
            var body = t.GetRange(i + 1, t.Count - i - 1);
            if (body.Count > 1 && body[0].Is("begin") && body[body.Count - 1].Is("end"))
            {
                body = body.GetRange(1, body.Count - 2);
            }
            statement.Body = Join(body.Select(x => x.Kind == Kind.Text ? new Token(Kind.Text, "N" + x.Text, x.SpaceBefore) : x));
            return statement;
        }

        /// <summary>"exec Name arg, arg": arguments are literals (strings, numbers, null).</summary>
        private static TSqlStatement ExecProcedure(List<Token> t)
        {
            var statement = new TSqlStatement { Kind = TSqlStatementKind.ExecProcedure, ProcedureName = ObjectName(t, 1) };
            int first = t[2].IsSymbol(".") ? 4 : 2;
            // Arguments are taken by position only. In "exec Name @a = 1" the tokens @a, = and 1
            // each become an argument, where SQL Server binds 1 to @a by name.
            foreach (var argument in t.Skip(first).Where(x => !x.IsSymbol(",")))
            {
                if (argument.Kind == Kind.Text) statement.Arguments.Add(Unquote(argument.Text));
                else if (argument.Is("null")) statement.Arguments.Add(null);
                else statement.Arguments.Add(argument.Text);
            }
            return statement;
        }

        /// <summary>
        /// The SQL a procedure body runs for the given arguments: a body "exec (N'..' + @p + N'..')"
        /// runs the text it builds, any other body runs with each parameter replaced by its value.
        /// </summary>
        public static string ProcedureSql(string body, IList<string> parameters, IList<object> arguments)
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < parameters.Count; i++)
            {
                // A missing argument becomes null here, and a declared default such as "@p int =
                // 5" is not applied. SQL Server applies the default, or raises an error when the
                // parameter has none.
                values[parameters[i]] = i < arguments.Count ? arguments[i] : null;
            }
            var t = Tokenize(body).Where(x => !x.IsSymbol(";") && !x.Is("nocount")).ToList();
            if (t.Count > 0 && t[0].Is("set")) t.RemoveAt(0);
            if (t.Count > 1 && t[0].Is("exec") && t[1].IsSymbol("("))
            {
                var sql = new StringBuilder();
                foreach (var part in t.Skip(2).Take(t.Count - 3).Where(x => !x.IsSymbol("+")))
                {
                    sql.Append(part.Kind == Kind.Text ? Unquote(part.Text) : Convert.ToString(values[part.Text]));
                }
                return sql.ToString();
            }
            foreach (var token in t.Where(x => x.Kind == Kind.Word && values.ContainsKey(x.Text)))
            {
                object value = values[token.Text];
                token.Kind = Kind.Text;
                token.Text = value == null ? "null" : "'" + Convert.ToString(value).Replace("'", "''") + "'";
            }
            return Join(t);
        }

        #endregion
    }
}
