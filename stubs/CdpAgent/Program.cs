// Stand-in for the CDP agent service: the console program that hosts it until it is stopped.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace CdpAgent
{
    internal static class Program
    {
        private static int Main()
        {
            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stopped.Set();
            };

            using (CdpAgentService agent = new CdpAgentService())
            {
                // The address comes from the <service> entry of CdpAgent.exe.config.
                ServiceHost host = new ServiceHost(agent);
                host.Open();
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("CDP agent stand-in {0} listening on {1}", agent.CdpVersion(), endpoint.Address);
                }
                Console.WriteLine("Press Ctrl+C to stop.");
                stopped.WaitOne();
                host.Close();
            }
            return 0;
        }
    }
}
