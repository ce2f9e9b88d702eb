// Stand-in for the DocuVault query engine: evaluates a Cypress query expression on one vault object.
// Grammar: expr := and ("OR" and)*; and := unary ("AND" unary)*; unary := "NOT" unary | "(" expr ")" | [field] op value;
// op := = <> > >= < <=; value := 'text' (quote doubled inside) | number | tstamp(y, m, d, h, mi, s).
// Fields are index names, or [Document ID] and [Document Creation Time]. A multi-valued index matches when one value does;
// text compares without case, numbers and dates by value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Stubs.DocuVault
{
	public class VaultQuery
	{
		private static readonly Regex token = new Regex(@"\s*(\[[^\]]*\]|'(?:[^']|'')*'|tstamp\s*\([^)]*\)|<>|>=|<=|=|<|>|\(|\)|[-+]?\d+(?:\.\d+)?|\w+)", RegexOptions.IgnoreCase);
		private readonly List<string> _tokens = new List<string>();
		private int _pos;
		private VaultObject _obj;

		public VaultQuery(string expression)
		{
			int at = 0;
			expression = expression.Trim();
			while (at < expression.Length)
			{
				Match m = token.Match(expression, at);
				if (!m.Success || m.Index != at)
					throw new FormatException("Bad query expression at: " + expression.Substring(at));
				_tokens.Add(m.Groups[1].Value);
				at += m.Length;
				while (at < expression.Length && Char.IsWhiteSpace(expression[at]))
					at++;
			}
		}

		public bool Matches(VaultObject obj)
		{
			_obj = obj;
			_pos = 0;
			bool result = Or();
			if (_pos != _tokens.Count)
				throw new FormatException("Unexpected '" + _tokens[_pos] + "' in query expression.");
			return result;
		}

		private string Peek()
		{
			return _pos < _tokens.Count ? _tokens[_pos] : "";
		}

		private string Next()
		{
			if (_pos >= _tokens.Count)
				throw new FormatException("Query expression ends too early.");
			return _tokens[_pos++];
		}

		private bool Or()
		{
			bool result = And();
			while (String.Equals(Peek(), "OR", StringComparison.OrdinalIgnoreCase))
			{
				Next();
				result = And() | result;
			}
			return result;
		}

		private bool And()
		{
			bool result = Unary();
			while (String.Equals(Peek(), "AND", StringComparison.OrdinalIgnoreCase))
			{
				Next();
				result = Unary() & result;
			}
			return result;
		}

		private bool Unary()
		{
			string t = Next();
			if (String.Equals(t, "NOT", StringComparison.OrdinalIgnoreCase))
				return !Unary();
			if (t == "(")
			{
				bool inner = Or();
				if (Next() != ")")
					throw new FormatException("Missing ')' in query expression.");
				return inner;
			}
			if (!t.StartsWith("["))
				throw new FormatException("Expected a [field] in query expression, found '" + t + "'.");
			string field = t.Substring(1, t.Length - 2), op = Next(), value = Next();
			foreach (object actual in FieldValues(field))
				if (Compare(actual, op, value))
					return true;
			return false;
		}

		private IEnumerable<object> FieldValues(string field)
		{
			if (String.Equals(field, "Document ID", StringComparison.OrdinalIgnoreCase))
				return new object[] { (double)_obj.Id };
			if (String.Equals(field, "Document Creation Time", StringComparison.OrdinalIgnoreCase))
				return new object[] { _obj.Created.ToOADate() };
			List<object> values = new List<object>();
			foreach (VaultIndex idx in _obj.Indexes)
				if (String.Equals(idx.Name, field, StringComparison.OrdinalIgnoreCase))
					values.Add(idx.Numeric ? (object)double.Parse(idx.Value, CultureInfo.InvariantCulture) : idx.Value);
			return values;
		}

		private static bool Compare(object actual, string op, string literal)
		{
			int cmp;
			if (literal.StartsWith("'"))
				cmp = String.Compare(Convert.ToString(actual, CultureInfo.InvariantCulture), literal.Substring(1, literal.Length - 2).Replace("''", "'"), StringComparison.OrdinalIgnoreCase);
			else
			{
				double wanted = literal.StartsWith("tstamp", StringComparison.OrdinalIgnoreCase) ? TStamp(literal) : double.Parse(literal, CultureInfo.InvariantCulture);
				double have;
				if (!double.TryParse(Convert.ToString(actual, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out have))
					return op == "<>";
				cmp = have.CompareTo(wanted);
			}
			switch (op)
			{
				case "=": return cmp == 0;
				case "<>": return cmp != 0;
				case ">": return cmp > 0;
				case ">=": return cmp >= 0;
				case "<": return cmp < 0;
				case "<=": return cmp <= 0;
				default: throw new FormatException("Unknown operator '" + op + "'.");
			}
		}

		private static double TStamp(string literal)
		{
			string[] parts = literal.Substring(literal.IndexOf('(') + 1).TrimEnd(')').Split(',');
			int[] n = Array.ConvertAll(parts, p => int.Parse(p.Trim(), CultureInfo.InvariantCulture));
			return new DateTime(n[0], n[1], n[2], n[3], n[4], n[5]).ToOADate();
		}
	}
}
