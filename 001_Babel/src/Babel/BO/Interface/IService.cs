/*
 * Container item that exposes a read-only Product, with the same shape as ITestable.
 */
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    public interface IService : IContainerItem
    {
        Product Product { get; }
    }
}
