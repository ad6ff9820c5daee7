/*
 * Runs one web-service method for an incoming SOAP envelope and builds the reply. Invoke first
 * sets the ambient request and response SoapContext, then reads headers and body parameters and
 * copies the inbound headers onto the service object's members. It then calls the method and
 * writes out headers and return values into the response envelope taken from
 * ResponseSoapContext.Current. Most exceptions raised inside the try become a SOAP fault written
 * into that same envelope. One-way methods get no response context and Invoke returns null for
 * them. Whether the binding is encoded decides the encoding style passed to every serializer.
 */
namespace Microsoft.Web.Services3.Messaging
{
	using System;
	using System.Reflection;
	using System.Threading;
	using System.Xml;

	using System.Web.Services.Protocols;
	using System.Web.Services.Description;

	using Microsoft.Web.Services3;
	using System.Web.Services;

	internal class WebServiceMethodInvoker : SoapMethodInvoker
	{
		private const string EncodingStyle = "encodingStyle";
		private const string Rpc = "xmlns:rpc";
		private const string Soapenc = "xmlns:soapenc";
		private const string Tns = "xmlns:tns";
		private const string Types = "xmlns:types";

		private SoapServerMethod _method;
		private SoapServerType _serverType;
		private object _service;

		/// <summary>
		/// The receiver type must be a WebServiceReceiverType, because its SoapServerType supplies
		/// the service namespace and encoding default used when writing headers and body. The
		/// method argument is not null-checked.
		/// </summary>
		public WebServiceMethodInvoker(object service, SoapReceiverType receiverType, SoapServerMethod method)
		{
			if (service == null)
				throw new ArgumentNullException("service");
			if (receiverType == null)
				throw new ArgumentNullException("receiverType");
            if (!(receiverType is WebServiceReceiverType))
                 throw new ArgumentException(SR.GetString("WSE2152"));

			_method = method;
			_serverType = ((WebServiceReceiverType)receiverType).SoapServerType;
			_service = service;
		}

		#region Utility

		/// <summary>
		/// When the service default is encoded, the namespace comes back unchanged. Otherwise
		/// "encodedTypes" is appended with exactly one slash: "urn:x/" and "urn:x" both become
		/// "urn:x/encodedTypes".
		/// </summary>
		private static string GetEncodedNamespace(string ns, bool serviceDefaultIsEncoded)
		{
			if (serviceDefaultIsEncoded)
				return ns;
			if (ns.EndsWith("/", StringComparison.Ordinal))
				return ns + "encodedTypes";
			return ns + "/encodedTypes";
		}

		/// <summary>
		/// Mirror of GetEncodedNamespace: the namespace is unchanged for a literal default, and
		/// otherwise gets "literalTypes" appended with one slash.
		/// </summary>
		private static string GetLiteralNamespace(string ns, bool serviceDefaultIsEncoded)
		{
			if (!serviceDefaultIsEncoded)
				return ns;
			if (ns.EndsWith("/", StringComparison.Ordinal))
				return ns + "literalTypes";
			return ns + "/literalTypes";
		}

		#endregion

		#region Invoke

		public override SoapEnvelope Invoke(SoapEnvelope request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// The ambient contexts are set before anything is read, so service code sees this
			// request. The response context is reset to null so a one-way call leaves none behind.
			RequestSoapContext.Current = request.Context;
			ResponseSoapContext.Current = null;

			if (!_method.OneWay)
			{
                // Builds a fresh envelope with the request's SOAP version and shares the session
                // and operation state with the request. It takes the request's actor when the
                // default is still the fallback, and derives the addressing reply headers from the
                // request.
                ResponseSoapContext.Current = new SoapEnvelope(request.SoapVersion).Context;
                ResponseSoapContext.Current.SessionState = request.Context.SessionState;
                ResponseSoapContext.Current.OperationState = request.Context.OperationState;

                if (ResponseSoapContext.Current.Actor == SoapContext.FallbackActor)
                    ResponseSoapContext.Current.SetActor(request.Context.Actor);

                ResponseSoapContext.Current.Addressing.SetResponseHeaders(request.Context.Addressing);
			}

			// Headers and body are read outside the try, so a bad header exception or a
			// deserialization error escapes Invoke instead of becoming a fault response.
			SoapHeaderCollection headers = ReadHeaders(request, _method);
			object[] parameters = ReadBody(request, _method);
			object[] returnValues = null;

			SoapHeaderHandling.SetHeaderMembers(headers, _service, _method.InHeaderMappings, SoapHeaderDirection.In, false);

			try
			{
				_method.MethodInfo.GetCustomAttribute(typeof(WebMethodAttribute));

                returnValues = InvokeBare(_service, _method.MethodInfo, parameters);

				if (!_method.OneWay)
				{
					SoapContext soapContext = ResponseSoapContext.Current;
					SoapEnvelope response = soapContext.Envelope;

					// This runs inside the try after the method has run, so a header-understanding
					// failure is turned into a fault reply like any other exception.
					SoapHeaderHandling.EnsureHeadersUnderstood(headers);
					WriteHeaders(response, _service, _method);
					WriteBody(response, returnValues, _method);

					return response;
				}
				else
					return null;
			}
			catch (Exception e)
			{
                // These three exceptions are rethrown. Any other exception becomes a fault for
                // two-way methods and is swallowed with a null return for one-way methods.
                if (e is System.Threading.ThreadAbortException ||
                    e is System.StackOverflowException ||
                    e is System.OutOfMemoryException)
                    throw;

				if (!_method.OneWay)
				{
					SoapContext soapContext = ResponseSoapContext.Current;
					SoapEnvelope response = soapContext.Envelope;
					WriteException(response, _service, e, _method);
					return response;
				}
			}

			return null;
		}

		private void WriteException(SoapEnvelope message, object target, Exception e, SoapServerMethod serverMethod)
		{
			// Reflection wraps exceptions thrown by the service method, so the inner exception is
			// used to make the fault describe the real error.
			if (e is System.Reflection.TargetInvocationException)
				e = e.InnerException;

			bool encoded = serverMethod.BindingUse == SoapBindingUse.Encoded;

			SoapHeaderCollection headers = new SoapHeaderCollection();
			// Only header members mapped for the Fault direction are written here, whereas
			// WriteHeaders uses Out together with Fault.
			SoapHeaderHandling.GetHeaderMembers(headers, target, serverMethod.OutHeaderMappings, SoapHeaderDirection.Fault, false);

			if (headers.Count != 0)
			{
				XmlWriter writer = message.GetHeaderWriter();
				SoapHeaderHandling.WriteHeaders(writer, serverMethod.OutHeaderSerializer, headers, serverMethod.OutHeaderMappings, SoapHeaderDirection.Fault, encoded, _serverType.ServiceNamespace, _serverType.ServiceDefaultIsEncoded, message.CurrentSoap.NamespaceURI);
				writer.Close();

				// After the writer closes, each element child of the envelope that CurrentSoap
				// recognizes as a header element is passed to SetHeader.
				foreach (XmlNode n in message.Envelope.ChildNodes)
				{
					if (n is XmlElement && message.CurrentSoap.IsHeaderElement(n as XmlElement))
						message.SetHeader(n as XmlElement);
				}
			}

			// The fault XML is built by the envelope's SOAP version helper, using the response
			// context's actor.
			message.CreateBody().AppendChild(
				message.CurrentSoap.GetFaultXml(message, e, ResponseSoapContext.Current.Actor.ToString()));
		}

		private object[] InvokeBare(object target, LogicalMethodInfo method, object[] parameters)
		{
			// An async method is started and immediately ended on the same thread, so Invoke
			// blocks until it completes and both kinds of method return their values the same way.
			if (method.IsAsync)
			{
				IAsyncResult result = method.BeginInvoke(target, parameters, null, null);
				return method.EndInvoke(target, result);
			}

			return method.Invoke(target, parameters);
		}

		private object[] InvokeTransacted(object target, LogicalMethodInfo method, object[] parameters)
		{
			return method.Invoke(target, parameters);
		}

		#endregion

		#region SoapMethodInvoker

		public override bool OneWay
		{
			get
			{
				return _method.OneWay;
			}
		}

		private SoapHeaderCollection ReadHeaders(SoapEnvelope message, SoapServerMethod serverMethod)
		{
			XmlReader reader = message.GetHeaderReader();
			SoapHeaderCollection headers = new SoapHeaderCollection();

			if (reader != null)
			{
				// WS-I Basic Profile 1.1 header checks apply only when the method claims that
				// profile and the message is not SOAP 1.2.
				bool wsi = ((serverMethod.WsiClaims & WsiProfiles.BasicProfile1_1) != 0) &&
					(message.SoapVersion != SoapProtocolVersion.Soap12);

				SoapHeaderHandling handling = new SoapHeaderHandling();
				string errorBadHeader = handling.ReadHeaders(reader, serverMethod.InHeaderSerializer, headers, serverMethod.InHeaderMappings, SoapHeaderDirection.In, message.CurrentSoap.NamespaceURI, (serverMethod.BindingUse == SoapBindingUse.Encoded) ? message.CurrentSoap.EncodingStyle : null, wsi);
				reader.Close();
				// A non-null string from ReadHeaders names a bad header. It is raised as a header
				// exception with the MustUnderstand fault code in the message's SOAP namespace.
				if (errorBadHeader != null)
				{
					throw new WseSoapHeaderException(SR.GetString("WSE840", errorBadHeader), new XmlQualifiedName("MustUnderstand", message.CurrentSoap.NamespaceURI));
				}
			}

			return headers;
		}

		private object[] ReadBody(SoapEnvelope message, SoapServerMethod serverMethod)
		{
			XmlReader reader = message.GetBodyReader();
			object[] parameters = null;

			if (reader != null)
			{
				// With no body reader the result is null. An empty element gives a zero-length
				// array. Otherwise the reader steps past the current element's start tag and the
				// serializer reads its contents as the parameter array.
				if (reader.IsEmptyElement)
					parameters = new object[0];
				else
				{
					reader.ReadStartElement(reader.LocalName, reader.NamespaceURI);
					reader.MoveToContent();
					parameters = (object[])serverMethod.ParameterSerializer.Deserialize(reader, (serverMethod.BindingUse == SoapBindingUse.Encoded) ? message.CurrentSoap.EncodingStyle : null);
				}

				reader.Close();
			}

			return parameters;
		}

		private void WriteHeaders(SoapEnvelope message, object target, SoapServerMethod serverMethod)
		{
			bool encoded = serverMethod.BindingUse == SoapBindingUse.Encoded;

			SoapHeaderCollection headers = new SoapHeaderCollection();
			SoapHeaderHandling.GetHeaderMembers(headers, target, serverMethod.OutHeaderMappings, SoapHeaderDirection.Out, false);

			if (headers.Count != 0)
			{
				XmlWriter writer = message.GetHeaderWriter();
				SoapHeaderHandling.WriteHeaders(writer, serverMethod.OutHeaderSerializer, headers, serverMethod.OutHeaderMappings, SoapHeaderDirection.Out | SoapHeaderDirection.Fault, encoded, _serverType.ServiceNamespace, _serverType.ServiceDefaultIsEncoded, message.CurrentSoap.NamespaceURI);
				writer.Close();

				foreach (XmlNode n in message.Envelope.ChildNodes)
				{
					if (n is XmlElement && message.CurrentSoap.IsHeaderElement(n as XmlElement))
						message.SetHeader(n as XmlElement);
				}
			}
		}

		private void WriteBody(SoapEnvelope message, object[] values, SoapServerMethod serverMethod)
		{
			// A bare-style method with null or no return values writes nothing into the body.
			if (serverMethod.ParameterStyle == SoapParameterStyle.Bare)
				if (values == null || values.Length == 0)
					return;

			bool encoded = serverMethod.BindingUse == SoapBindingUse.Encoded;
			bool setRpcAttributeBodyElement = (serverMethod.Rpc && message.SoapVersion == SoapProtocolVersion.Soap12);

			XmlWriter writer = message.GetBodyWriter();

			// An encoded binding declares the soapenc, tns and types namespace prefixes on the
			// Body. SOAP 1.1 also gets a soap:encodingStyle attribute.
			if (encoded)
			{
				message.Body.SetAttribute(Soapenc, message.CurrentSoap.EncodingStyle);
				message.Body.SetAttribute(Tns, _serverType.ServiceNamespace);
				message.Body.SetAttribute(Types, GetEncodedNamespace(_serverType.ServiceNamespace, _serverType.ServiceDefaultIsEncoded));

				if (message.SoapVersion != SoapProtocolVersion.Soap12)
				{
					XmlAttribute attr = message.CreateAttribute(SoapHelper.Soap11.Prefix, EncodingStyle, SoapHelper.Soap11.NamespaceURI);
					attr.InnerText = SoapHelper.Soap11.EncodingStyle;
					message.Body.Attributes.Append(attr);
				}
			}

			// The rpc namespace is declared only for RPC methods under SOAP 1.2.
			if (setRpcAttributeBodyElement)
				message.Body.SetAttribute(Rpc, SoapHelper.Soap12.RpcNamespaceURI);

			serverMethod.ReturnSerializer.Serialize(writer, values, null, (serverMethod.BindingUse == SoapBindingUse.Encoded) ? message.CurrentSoap.EncodingStyle : null);
			writer.Close();
		}

		#endregion
	}
}
