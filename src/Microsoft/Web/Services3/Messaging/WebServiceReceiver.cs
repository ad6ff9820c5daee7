/*
 * Receives SOAP envelopes for a web-service class and chooses a method invoker for each one. The
 * receiver is built either around a fixed service instance or around a type that is instantiated
 * per request. RouteRequest tries the description action first, then a SoapServerMethod already
 * stored in the message state, and then looks the method up through the SoapServerType kept by
 * WebServiceReceiverType. The lookup key is the SOAP action or the first body element.
 * GetDescription reflects the service type into a service description for the endpoint address.
 */
namespace Microsoft.Web.Services3.Messaging
{
	using System;
	using System.Reflection;
	using System.Web;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using Microsoft.Web.Services3.Addressing;
    using Microsoft.Web.Services3.Configuration;

	using System.Web.Services;
	using System.Web.Services.Description;
	using System.Web.Services.Protocols;
	using System.Web.Services.Configuration;
    

	internal class WebServiceReceiver : SoapReceiver
	{
        WebServiceProtocols _versionsSupported = WebServiceProtocols.AnyHttpSoap;

		private object _target;
		private Type _type;

		/// <summary>
		/// Chaining through GetTargetType runs the null check before the base constructor gets the
		/// type. _target is assigned only after that chained constructor finishes.
		/// </summary>
		public WebServiceReceiver(object target) : this(GetTargetType(target))
		{
			_target = target;
		}

		private static Type GetTargetType(object target)
		{
			if (target == null)
				throw new ArgumentNullException("target");

			return target.GetType();
		}

		public WebServiceReceiver(Type type) : base (type)
		{
			if (type == null)
				throw new ArgumentNullException("type");

			_type = type;

            _versionsSupported = SysWebServicesConfiguration.EnabledProtocols;
        }

		/// <summary>
		/// Only the first reflected description is returned. Every SOAP binding's transport is
		/// replaced with the URI derived from the location, and DataSet schemas not already present
		/// are added to its types.
		/// </summary>
		protected override ServiceDescription GetDescription(Uri location)
		{
			ServiceDescriptionReflector reflector = new ServiceDescriptionReflector();
			reflector.Reflect(_type, location.AbsoluteUri);
			ServiceDescription description = reflector.ServiceDescriptions[0];

			foreach (Binding binding in description.Bindings)
			{
				foreach (ServiceDescriptionFormatExtension extension in binding.Extensions)
				{
					if (extension is SoapBinding)
					{
                        SoapBinding sb = extension as SoapBinding;
                        sb.Transport = Utility.GetTransportUri(location);
					}
				}
			}

			foreach (XmlSchema schema in reflector.Schemas)
			{
				if (XmlSchemas.IsDataSet(schema) && !description.Types.Schemas.Contains(schema))
					description.Types.Schemas.Add(schema);
			}

			return description;
		}

		protected XmlQualifiedName GetRequestElement(SoapEnvelope request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// An empty body yields XmlQualifiedName.Empty. Otherwise the name and namespace of the
			// body's first child node form the key.
			if (request.Body.ChildNodes.Count == 0)
				return XmlQualifiedName.Empty;
			else
				return new XmlQualifiedName(request.Body.ChildNodes[0].LocalName, request.Body.ChildNodes[0].NamespaceURI);
		}

		/// <summary>
		/// A receiver built with an instance always returns that instance. Otherwise every call
		/// creates a new object through the type's parameterless constructor.
		/// </summary>
		protected virtual object GetServerInstance()
		{
			if (_target != null)
				return _target;

			return Activator.CreateInstance(this.ReceiverType.ReceiverType);
		}

		internal override SoapReceiverType GetSoapReceiverType()
		{
			return new WebServiceReceiverType(_type);
		}

		protected override Type GetTargetType()
		{
			return _type;
		}

        private bool IsSupported(WebServiceProtocols protocol)
        {
            return ((_versionsSupported & protocol) == protocol);
        }

        protected override void ProcessMessageHeaders(SoapEnvelope message)
		{
        }

        protected ServiceDescription RequestDescription()
		{
			Uri toUri = RequestSoapContext.Current.Addressing.To.Value;
			return GetDescription(toUri);
		}

		protected override SoapMethodInvoker RouteRequest(SoapEnvelope request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			SoapServerMethod target = null;
			MethodInfo method = null;

			// A description request is answered by invoking the non-public RequestDescription
			// method on this receiver, found by reflection.
			if (request.Context.Addressing.Action.Value == RequestDescriptionAction)
			{
                method = this.GetType().GetMethod("RequestDescription", System.Reflection.BindingFlags.Instance | BindingFlags.NonPublic);
				return new SoapServiceMethodInvoker(this, method);
			}

			// A method already stored in the message state takes priority. A new instance of its
			// declaring type is created even when this receiver holds a fixed target.
			target = request.Context.MessageState.Get<SoapServerMethod>();
			if (target != null)
			{
				object service = Activator.CreateInstance(target.MethodInfo.DeclaringType);
				return new WebServiceMethodInvoker(service, new WebServiceReceiverType(target.MethodInfo.DeclaringType), target);
			}

			// Any version other than SOAP 1.1 takes the SOAP 1.2 route.
			if (request.CurrentSoap.SoapVersion == SoapProtocolVersion.Soap11)
				target = RouteSoap11Request(request);
			else
				target = RouteSoap12Request(request);

			if (target == null)
				throw new AddressingFault(AddressingFault.ActionNotSupportedMessage, AddressingFault.ActionNotSupportedCode);

			return new WebServiceMethodInvoker(GetServerInstance(), ReceiverType, target);
		}

		protected virtual SoapServerMethod RouteSoap11Request(SoapEnvelope request)
		{
			string soapActionString = request.Context.Addressing.Action.Value;
			if (soapActionString == null)
				return null;

			object key;

			// When routing on the action, one pair of surrounding quotes is removed and the rest
			// URL-decoded: "\"urn:a%20b\"" becomes "urn:a b". Otherwise the first body element's
			// qualified name is the key.
			if (this.ServerType.ServiceRoutingOnSoapAction)
			{
				if (soapActionString.StartsWith("\"", StringComparison.Ordinal) &&
					soapActionString.EndsWith("\"", StringComparison.Ordinal))
				{
					soapActionString = soapActionString.Substring(1, soapActionString.Length - 2);
				}

				key = HttpUtility.UrlDecode(soapActionString);
			}
			else
				key = GetRequestElement(request);

			return this.ServerType.GetMethod(key);
		}

		/// <summary>
		/// SOAP 1.2 always routes on the action, with the same quote stripping and URL decoding.
		/// </summary>
		protected virtual SoapServerMethod RouteSoap12Request(SoapEnvelope request)
		{
			string actionString = request.Context.Addressing.Action.Value;
			if (actionString == null)
				return null;

			if (actionString.StartsWith("\"", StringComparison.Ordinal) &&
				actionString.EndsWith("\"", StringComparison.Ordinal))
			{
				actionString = actionString.Substring(1, actionString.Length - 2);
			}

			return this.ServerType.GetMethod(HttpUtility.UrlDecode(actionString));
		}

		private SoapServerType ServerType
		{
			get
			{
				// This cast relies on GetSoapReceiverType producing a WebServiceReceiverType.
				return ((WebServiceReceiverType)ReceiverType).SoapServerType;
			}
		}
	}
}
