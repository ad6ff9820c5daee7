// Minimal replacement for the WSE 3.0 types the files under src/Microsoft/Web/Services3 use, since no package serves WSE 3.0.
using System;
using System.Reflection;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Web.Services3.Messaging
{
    internal abstract class SoapMethodInvoker
    {
        public abstract bool OneWay { get; }
        public abstract SoapEnvelope Invoke(SoapEnvelope request);
    }

    // Calls a parameterless method of the target and serializes what it returns into the reply body.
    internal class SoapServiceMethodInvoker : SoapMethodInvoker
    {
        private readonly object target;
        private readonly MethodInfo method;

        public SoapServiceMethodInvoker(object target, MethodInfo method)
        {
            this.target = target;
            this.method = method;
        }

        public override bool OneWay { get { return method.ReturnType == typeof(void); } }

        public override SoapEnvelope Invoke(SoapEnvelope request)
        {
            object result = method.Invoke(target, null);
            if (OneWay)
                return null;
            SoapEnvelope response = new SoapEnvelope(request.SoapVersion);
            XmlWriter writer = response.GetBodyWriter();
            if (result != null)
                new XmlSerializer(result.GetType()).Serialize(writer, result);
            writer.Close();
            return response;
        }
    }

    internal class SoapReceiverType
    {
        public SoapReceiverType(Type type) { ReceiverType = type; }
        public Type ReceiverType { get; private set; }
    }

    internal abstract class SoapReceiver
    {
        public const string RequestDescriptionAction = "http://schemas.xmlsoap.org/ws/2004/09/mex/GetRequest";

        private SoapReceiverType receiverType;

        protected SoapReceiver(Type type) { }

        protected SoapReceiverType ReceiverType
        {
            get { return receiverType ?? (receiverType = GetSoapReceiverType()); }
        }

        protected abstract ServiceDescription GetDescription(Uri location);
        internal abstract SoapReceiverType GetSoapReceiverType();
        protected abstract Type GetTargetType();
        protected abstract void ProcessMessageHeaders(SoapEnvelope message);
        protected abstract SoapMethodInvoker RouteRequest(SoapEnvelope request);
    }
}
