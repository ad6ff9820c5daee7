/*
 * Pairs a service type with a SoapServerType built once in the constructor for plain HTTP SOAP.
 * Receivers and invokers read it for method lookup and service namespaces.
 */
namespace Microsoft.Web.Services3.Messaging
{
	using System;
    using System.Web.Services.Configuration;
    using System.Web.Services.Protocols;

	internal class WebServiceReceiverType : SoapReceiverType
	{
		private SoapServerType _soapServerType;
        /// <summary>
        /// Field initializers run before the constructor body, so this value is already set when
        /// the SoapServerType is created.
        /// </summary>
        private WebServiceProtocols _versionsSupported = WebServiceProtocols.HttpSoap;

		public WebServiceReceiverType(Type type)
			: base (type)
		{
			_soapServerType = new SoapServerType(type, _versionsSupported);
		}

		public SoapServerType SoapServerType
		{
			get
			{
				return _soapServerType;
			}
		}
	}
}
