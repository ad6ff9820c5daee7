/*
 * Parses a MIME Content-Type string into its base type, media type, subtype and parameters. The
 * constructor moves a cursor through the string and splits it on ';' into tokens. The first token
 * must be a base with no '=' and must contain a '/' followed by a non-empty subtype. Every later
 * token is stored as a name and value in a StringDictionary.
 */
namespace Microsoft.Web.Services3.Mime
{
	using System;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Text;

	internal class ContentTypeParser
	{
		private class Token
		{
			public string paramName;
			public string paramValue;
		}

		private string _contentType;
		private string _base;
		private string _mediaType;
		private string _subType;
		private StringDictionary _parameters = new StringDictionary();

		private int _pos;
		private int _endPos;

		public string ContentType
		{
			get
			{
				return _contentType;
			}
		}

		public string Base
		{
			get
			{
				return _base;
			}
		}

		public string MediaType
		{
			get
			{
				return _mediaType;
			}
		}

		public string SubType
		{
			get
			{
				return _subType;
			}
		}

		public StringDictionary Parameters
		{
			get
			{
				return _parameters;
			}
		}

		/// <summary>
		/// "text/xml; charset=\"utf-8\"" gives base "text/xml", media type "text", subtype "xml"
		/// and charset "utf-8". An empty string leaves everything null. StringDictionary keys are
		/// case-insensitive, so a repeated parameter name throws on Add.
		/// </summary>
		public ContentTypeParser(string s)
		{
			_contentType = s;
			Initialize(s);

			Token token = GetToken();
			if (token != null)
			{
				if (token.paramValue != null)
					throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The content type {0} has an illegal base. ", s));
				_base = token.paramName;
				ParseBase(_base);
				while ((token = GetToken()) != null)
					_parameters.Add(token.paramName, token.paramValue);
			}
		}

		private void Initialize(string s)
		{
			_pos = 0;
			_endPos = s.Length;
		}

		private void ParseBase(string s)
		{
			int pos = s.IndexOf('/');
			// "text" and "text/" throw. "/xml" passes with an empty media type.
			if (pos < 0 || pos == s.Length - 1)
				throw new ArgumentException(SR.GetString("WSE2168"));

			_mediaType = s.Substring(0, pos);
			_subType = s.Substring(pos + 1);
		}

		private Token GetToken()
		{
			if (_pos >= _endPos)
				return null;

			Token t = new Token();
			StringBuilder sb = new StringBuilder();

			while (_pos < _endPos)
			{
				char ch = _contentType[_pos++];

				// A ';' ends the token, even after an '=', so each parameter runs up to the next
				// unquoted semicolon.
				if (ch == ';')
				{
					break;
				}
				else if (ch == '=')
				{
					t.paramName = sb.ToString().Trim();
					sb = new StringBuilder();
				}
				else if (ch == '"')
				{
					// A quote is allowed only after '='. The quoted text is appended to the value
					// together with any unquoted characters, and the whole value is trimmed at the
					// end.
					if (t.paramName == null)
						throw new ArgumentException("The content type contains a parameter with a quoted name.");

					ConsumeQuotedString(sb);
				}
				else if (ch == '\\')
				{
					throw new ArgumentException(SR.GetString("WSE2167"));
				}
				else
				{
					sb.Append(ch);
				}
			}

			// A token without '=' becomes a name with a null value, which is how the base is told
			// apart from parameters.
			if (t.paramName != null)
				t.paramValue = sb.ToString().Trim();
			else
				t.paramName = sb.ToString().Trim();

			return t;
		}

		/// <summary>
		/// Inside quotes a backslash takes the next character literally, so a\"b reads as a"b. A
		/// backslash as the final character is kept as is. A missing closing quote throws.
		/// </summary>
		private void ConsumeQuotedString(StringBuilder sb)
		{
			char ch = '\0';
			bool closed = false;
			while (_pos < _endPos)
			{
				ch = _contentType[_pos++];
				if (ch == '"')
				{
					closed = true;
					break;
				}
				else if (ch == '\\' && _pos < _endPos)
				{
					ch = _contentType[_pos++];
				}
				sb.Append(ch);
			}
			if (!closed)
				throw new ArgumentException(SR.GetString("WSE2166"));
		}
	}
}
