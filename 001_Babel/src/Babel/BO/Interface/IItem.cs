/*
 * Item contract. GetPickedContainer and ContainerIsAlreadyPicked match the IPickable signatures,
 * so a single method can satisfy both interfaces.
 */
using System;

namespace Vallalor.Babel.BO
{
    public interface IItem
    {
        int PickedContainerCount { get; }
        decimal QuantityActual { get; set; }
        String ItemNumber { get; set; }
        String MatNr { get; set; }

        IContainer GetPickedContainer(int index);
        bool ContainerIsAlreadyPicked(IContainer container);
    }
}
