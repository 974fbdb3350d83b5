using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

namespace TalviVel.Cdp.Client.CdpSvcProxy
{
    /// <summary>
    /// Client endpoint behavior named in App.config. Mono's HTTP channel finishes a request through
    /// the calling thread's SynchronizationContext, so a call made on the UI thread, which is blocked
    /// in that call, waited for itself until the send timeout. The request is sent without the
    /// context; it is put back when the reply arrives, or by the UI thread's next message when the
    /// call fails.
    /// </summary>
    public class NoSyncContextBehavior : BehaviorExtensionElement, IEndpointBehavior, IClientMessageInspector
    {
        public override Type BehaviorType
        {
            get { return typeof(NoSyncContextBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new NoSyncContextBehavior();
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
            {
                SynchronizationContext.SetSynchronizationContext(null);
                context.Post(delegate { SynchronizationContext.SetSynchronizationContext(context); }, null);
            }
            return context;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (correlationState != null)
            {
                SynchronizationContext.SetSynchronizationContext((SynchronizationContext)correlationState);
            }
        }
    }
}
