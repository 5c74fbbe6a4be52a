using Vallalor.Babel.BO;
using Xunit;

namespace Babel.Tests.BO
{
    /// <summary>
    /// Containers created on tour get ids from the offline ticket; the database keeps the last one.
    /// </summary>
    public class OfflineTicketTests
    {
        [Fact]
        public void NextContainerIdsRunOnAndAreKnownAsCreatedOffline()
        {
            OfflineTicket ticket = new OfflineTicket();
            string first = ticket.ContainerIdCreator.Run2NextId();
            string second = ticket.ContainerIdCreator.Run2NextId();

            Assert.NotEqual(first, second);
            Assert.True(ticket.ContainerIdCreator.IsCreatedContainerID(second));
            // An id this creator never handed out is not taken as created offline.
            Assert.False(ticket.ContainerIdCreator.IsCreatedContainerID("0000004711"));

            // read back from the database on the next start
            ContainerIdCreator reloaded = new ContainerIdCreator(ticket.OfflineTicketNumber);
            // With the last id set as if read back, a new creator must not reuse an earlier id,
            // and every id stays ten characters long.
            reloaded.LastCreatedContainerId = second;
            string third = reloaded.Run2NextId();
            Assert.NotEqual(first, third);
            Assert.NotEqual(second, third);
            Assert.Equal(10, third.Length);
        }
    }
}
