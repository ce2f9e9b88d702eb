using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMItemLists;

namespace Sage.MINOVIO.DMQuery
{
	public enum ComparisonOperators
	{
		Equal, EqualWithNoAdditionalUnsub, NotEqual, NotEqualWithNoAdditionalUnsub, GreaterThan, GreaterThanWithNoAdditionalUnsub,
		GreaterThanOrEqualTo, LessThan, LessThanWithNoAdditionalUnsub, LessThanOrEqualTo
	}

	/// <summary>How a condition joins the conditions before it.</summary>
	public enum JoinOperators
	{
		And, Or
	}

	/// <summary>One condition of a DM query: an index compared with a value.</summary>
	public class QueryCondition
	{
		public Index ComparisonIndex { get; internal set; }
		public ComparisonOperators ComparisonOperator { get; internal set; }
		public string ComparisonValue { get; internal set; }
		public JoinOperators JoinOperator { get; internal set; }
	}

	/// <summary>
	/// A DM query from its XML: &lt;Query [AllDocs="true"]&gt;&lt;Condition Index Operator Value [Join="And|Or"]/&gt;...&lt;/Query&gt;.
	/// Conditions join left to right, each with its own join to those before it.
	/// </summary>
	public class Query
	{
		public enum QueryType
		{
			Cypress
		}

		private readonly List<QueryCondition> _conditions = new List<QueryCondition>();
		private bool _allDocs;

		public IndexList IndexListReference { get; set; }
		public QueryType Type { get; set; }

		public IEnumerable Conditions
		{
			get { return _conditions; }
		}

		/// <summary>
		/// Each call replaces the conditions and the AllDocs flag. AllDocs counts only when it is
		/// exactly "true" (case-sensitive).
		/// </summary>
		public void PopulateByXmlString(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			_allDocs = doc.DocumentElement.GetAttribute("AllDocs") == "true";
			_conditions.Clear();
			foreach (XmlElement el in doc.DocumentElement.SelectNodes("Condition"))
			{
				string id = el.GetAttribute("Index");
				// With no index list set, or a null for the id, the condition keeps
				// Index.Unknown(id).
				Index idx = IndexListReference == null ? null : IndexListReference[id];
				_conditions.Add(new QueryCondition
				{
					ComparisonIndex = idx ?? Index.Unknown(id),
					ComparisonOperator = (ComparisonOperators)Enum.Parse(typeof(ComparisonOperators), el.GetAttribute("Operator")),
					ComparisonValue = el.GetAttribute("Value"),
					JoinOperator = el.GetAttribute("Join") == "Or" ? JoinOperators.Or : JoinOperators.And
				});
			}
		}

		/// <summary>The DocuVault expression of the query (every document for AllDocs); parenthesized as a whole when asked.</summary>
		public string ToCypressExpression(bool parenthesize)
		{
			StringBuilder expr = new StringBuilder();
			// AllDocs, or no conditions, gives an expression that matches every document.
			if (_allDocs || _conditions.Count == 0)
				expr.Append("[Document ID] > 0");
			else
				foreach (QueryCondition c in _conditions)
				{
					// Each new term wraps all earlier ones, so the joins apply left to right. A, B
					// (And), C (Or) give "((A) AND B) OR C".
					string term = "[" + c.ComparisonIndex.Id + "] " + Operator(c.ComparisonOperator) + " " + Literal(c.ComparisonIndex, c.ComparisonValue);
					if (expr.Length == 0)
						expr.Append(term);
					else
						expr.Insert(0, "(").Append(c.JoinOperator == JoinOperators.Or ? ") OR " : ") AND ").Append(term);
				}
			return parenthesize ? "(" + expr + ")" : expr.ToString();
		}

		private static string Operator(ComparisonOperators op)
		{
			// Each WithNoAdditionalUnsub variant gives the same symbol as its plain operator.
			// Equal, and any unlisted value, gives "=".
			switch (op)
			{
				case ComparisonOperators.NotEqual:
				case ComparisonOperators.NotEqualWithNoAdditionalUnsub:
					return "<>";
				case ComparisonOperators.GreaterThan:
				case ComparisonOperators.GreaterThanWithNoAdditionalUnsub:
					return ">";
				case ComparisonOperators.GreaterThanOrEqualTo:
					return ">=";
				case ComparisonOperators.LessThan:
				case ComparisonOperators.LessThanWithNoAdditionalUnsub:
					return "<";
				case ComparisonOperators.LessThanOrEqualTo:
					return "<=";
				default:
					return "=";
			}
		}

		/// <summary>The value as the index's DocuVault type: dates and yes/no as numbers, numbers as they are, text quoted.</summary>
		private static string Literal(Index idx, string value)
		{
			switch (idx.DisplayType)
			{
				case Index.IndexDisplayType.Date:
					// The date is parsed with the invariant culture. "R" keeps the round-trip
					// double, so the stored value is not rounded.
					return Convert.ToDouble(CypressTypeConverter.GetCypressDate(DateTime.Parse(value, CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
				case Index.IndexDisplayType.YesNo:
					return Convert.ToDouble(CypressTypeConverter.GetCypressBoolean(value), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				case Index.IndexDisplayType.Number:
				case Index.IndexDisplayType.Currency:
					return double.Parse(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
				default:
					return CypressQueryExprHelper.Quote(value);
			}
		}
	}

	/// <summary>Whether one condition held, and how it joins those before it.</summary>
	public class SingleExpressionResult
	{
		public SingleExpressionResult(bool succeeded, JoinOperators join)
		{
			Succeeded = succeeded;
			Join = join;
		}

		public bool Succeeded { get; private set; }
		public JoinOperators Join { get; private set; }
	}

	/// <summary>The conditions' results, combined left to right by their joins.</summary>
	public class QueryExpressionResultsCollection
	{
		private readonly List<SingleExpressionResult> _results = new List<SingleExpressionResult>();

		public void Add(SingleExpressionResult result)
		{
			_results.Add(result);
		}

		public bool AllConditionsSucceed()
		{
			// No results gives false, and the first result's Join is ignored. For example, T, F
			// (And), T (Or) gives (T and F) or T, which is true.
			bool outcome = _results.Count > 0 && _results[0].Succeeded;
			for (int i = 1; i < _results.Count; i++)
				outcome = _results[i].Join == JoinOperators.Or ? outcome || _results[i].Succeeded : outcome && _results[i].Succeeded;
			return outcome;
		}
	}
}
