// AgentFixture: the CDP agent stand-in (stubs/CdpAgent, class CdpAgent.CdpAgentService) hosted in the
// test process at the address of tests/App.config, which is where the client's CdpServiceProxy calls
// through its default endpoint. Use it from a test class like this:
//
//   [Collection(AgentFixture.Collection)]
//   public class MyTests { public MyTests(AgentFixture agent) { ... } }
//
//   agent.Restart()   a new agent with no configuration (Idle, no points) answers from now on; returns it
//   agent.Agent       the agent that answers now (its ICdpClientService methods can be called directly)
//   agent.Stop()      nothing answers at the address until the next Restart()
//   AgentFixture.WaitFor(condition, seconds)  polls every 200 ms; false when the time ran out
//
// The classes of the collection run one after another, so each test may Restart() and own the agent.
using System;
using System.ServiceModel;
using System.Threading;
using CdpAgent;
using Xunit;

namespace CdpClient.Tests
{
    public sealed class AgentFixture : IDisposable
    {
        public const string Collection = "CDP agent";

        private ServiceHost m_host;

        public CdpAgentService Agent { get; private set; }

        public AgentFixture()
        {
            Restart();
        }

        public CdpAgentService Restart()
        {
            Stop();
            Agent = new CdpAgentService();
            m_host = new ServiceHost(Agent);
            m_host.Open();
            return Agent;
        }

        public void Stop()
        {
            if (m_host != null)
            {
                m_host.Close();
                m_host = null;
                Agent.Dispose();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(200);
            }
            return true;
        }
    }

    [CollectionDefinition(AgentFixture.Collection)]
    public class AgentCollection : ICollectionFixture<AgentFixture>
    {
    }
}
