using Vallalor.Babel.BO;
using Xunit;

namespace Babel.Tests.BO
{
    /// <summary>
    /// Loading and the offline tour go by a deliverable's picked and loaded state.
    /// </summary>
    [Collection("Session")]
    public class DeliverableTests
    {
        [Fact]
        public void PickedDeliveryIsNotLoadedUntilItIsLoaded()
        {
            Delivery delivery = new Delivery();
            IDeliverable deliverable = delivery;

            delivery.SetPicked();
            Assert.True(deliverable.IsPicked);
            Assert.False(deliverable.IsLoaded);

            // Loading replaces the picked state, so a loaded delivery no longer counts as picked.
            delivery.SetLoaded();
            Assert.True(deliverable.IsLoaded);
            Assert.False(deliverable.IsPicked);
        }
    }
}
