// Stand-in for the regional services (AAA, CVP) that WSLib calls: a self-hosted WCF service on
// Mono with the library's own contracts and security binding, keeping its state in memory.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Linq;
using System.ServiceModel.Security;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Threading;
using SelroRio;

namespace Services
{
    public static class Program
    {
        public const string BaseAddress = "https://pddasl-coll.rmmg.rsr.rupar.puglia.it:8181/aslba/";

        public static void Main(string[] args)
        {
            ServiceHost aaa = Open(typeof(AAAStandIn), typeof(SelroRio.AAAService.AAA), "aaa", "AAAService");
            ServiceHost cvp = Open(typeof(CVPStandIn), typeof(SelroRio.CVPService.CVP), "cvp", "CVPService");
            Console.WriteLine("Stand-in of the regional services listening on " + BaseAddress);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// One host per service, with the binding WSClass.getBinding builds for the client and the
        /// service certificate the client looks up (serial 6E4ACA02).
        /// </summary>
        private static ServiceHost Open(Type service, Type contract, string type, string path)
        {
            Binding binding = (Binding)typeof(WSClass).GetMethod("getBinding", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new WSClass(), new object[] { type });
            ServiceHost host = new ServiceHost(service);
            // Mono's host.Credentials is not the ServiceCredentials that the listener reads.
            ServiceCredentials credentials = host.Description.Behaviors.Find<ServiceCredentials>();
            if (credentials == null)
                host.Description.Behaviors.Add(credentials = new ServiceCredentials());
            credentials.ServiceCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindBySerialNumber, "6E4ACA02");
            credentials.ClientCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.None;
            host.AddServiceEndpoint(contract, binding, BaseAddress + path).Behaviors.Add(new ReplyAction());
            host.Open();
            return host;
        }
    }

    /// <summary>
    /// Mono leaves the reply's Action empty when the binding has no addressing, and its reply
    /// security needs one: the reply gets the ReplyAction of the operation that was called.
    /// </summary>
    public class ReplyAction : IEndpointBehavior, IDispatchMessageInspector
    {
        private ContractDescription contract;

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            string action = request.Headers.Action;
            return contract.Operations.First(o => o.Messages[0].Action == action).Messages[1].Action;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            reply.Headers.Action = (string)correlationState;
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            contract = endpoint.Contract;
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
