/*
 * Deliverable shape with picked and loaded flags, a string number and a get-only item list that
 * stays mutable.
 */
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public interface IDeliverable
    {
        bool IsPicked { get; set; }
        bool IsLoaded { get; set; }
        String Number { get; set; }

        List<IItem> Items { get; }
    }
}
