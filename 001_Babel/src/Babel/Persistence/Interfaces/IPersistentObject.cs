/*
 * Identity contract: GetIdentifier returns the key as object, used by IContainer among others.
 */
using System;


namespace Vallalor.Babel.Persistence
{
    public interface IPersistentObject
    {
        Object GetIdentifier();
    }
}
