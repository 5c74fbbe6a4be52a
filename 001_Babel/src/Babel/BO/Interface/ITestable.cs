/*
 * Container item that exposes a read-only Product; it is identical in shape to IService but a
 * separate type.
 */
using Vallalor.Babel.CustomControls.BO;

namespace Vallalor.Babel.BO
{
    public interface ITestable : IContainerItem
    {
        Product Product { get; }
    }
}
