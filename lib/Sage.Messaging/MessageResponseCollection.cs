/*
 * Parses a target's response XML into error messages and named success answers, each success
 * holding its ordered ReturnParam values. Callers check ErrorCount or call
 * ThrowExceptionIfErrorExists, then look up a success by name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Sage.Messaging
{
	/// <summary>The success and error answers found in a response XML (one answer, or several under any root).</summary>
	public class MessageResponseCollection
	{
		private readonly List<string> _errors = new List<string>();
		private readonly SuccessResponseCollection _successes = new SuccessResponseCollection();

		public MessageResponseCollection(string responseXml)
		{
			// A null or empty response yields no errors and no successes; any other text that is
			// not XML makes LoadXml throw.
			if (String.IsNullOrEmpty(responseXml))
				return;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(responseXml);
			// The "//" path finds answers at any depth, so a single answer as the root and several
			// under any root are read the same way; only each error's Message attribute is kept.
			foreach (XmlElement error in doc.SelectNodes("//ErrorResponse"))
				_errors.Add(error.GetAttribute("Message"));
			foreach (XmlElement success in doc.SelectNodes("//SuccessResponse"))
			{
				ReturnParamCollection returnParams = new ReturnParamCollection();
				foreach (XmlElement param in success.SelectNodes("ReturnParam"))
					returnParams.Add(param.GetAttribute("Value"));
				// A missing Name attribute is stored as an empty string.
				_successes.Add(success.GetAttribute("Name"), returnParams);
			}
		}

		public int ErrorCount
		{
			get { return _errors.Count; }
		}

		public SuccessResponseCollection Successes
		{
			get { return _successes; }
		}

		public void ThrowExceptionIfErrorExists()
		{
			if (_errors.Count > 0)
				throw new MessageResponseErrorException(String.Join(Environment.NewLine, _errors.ToArray()));
		}
	}

	public interface ISuccessResponse
	{
		ReturnParamCollection ReturnParams { get; }
	}

	public class SuccessResponseCollection
	{
		private readonly List<KeyValuePair<string, ReturnParamCollection>> _items = new List<KeyValuePair<string, ReturnParamCollection>>();

		internal void Add(string name, ReturnParamCollection returnParams)
		{
			_items.Add(new KeyValuePair<string, ReturnParamCollection>(name, returnParams));
		}

		/// <summary>The first success answer of that name, or null.</summary>
		public ISuccessResponse Find(string name)
		{
			// Returns the first answer whose name matches exactly; each call wraps it in a new
			// object that shares the same parameter collection.
			foreach (KeyValuePair<string, ReturnParamCollection> item in _items)
				if (item.Key == name)
					return new FoundResponse(item.Value);
			return null;
		}

		private class FoundResponse : ISuccessResponse
		{
			private readonly ReturnParamCollection _returnParams;
			public FoundResponse(ReturnParamCollection returnParams) { _returnParams = returnParams; }
			public ReturnParamCollection ReturnParams { get { return _returnParams; } }
		}
	}

	public class ReturnParam
	{
		public string Value { get; set; }
	}

	public class ReturnParamCollection
	{
		private readonly List<ReturnParam> _items = new List<ReturnParam>();

		internal void Add(string value)
		{
			_items.Add(new ReturnParam { Value = value });
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public ReturnParam Item(int index)
		{
			// The index is zero-based, and an out-of-range index throws
			// ArgumentOutOfRangeException from the list.
			return _items[index];
		}
	}

	/// <summary>Thrown for a response that holds an error answer.</summary>
	public class MessageResponseErrorException : Exception
	{
		public MessageResponseErrorException(string message)
			: base(message)
		{
		}
	}
}
