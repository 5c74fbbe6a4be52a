using System;
using System.Collections;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// The cylinders on a pallet or in a bundle. Keeps the cylinders' reference to their owner.
    /// </summary>
    public class CylinderList : IEnumerable<Cylinder>
    {
        private List<Cylinder> cylinders = new List<Cylinder>();
        private Pallet pallet;
        private Bundle bundle;

        /// <summary>
        /// Creates the list of a pallet or of a bundle; the other owner is null.
        /// </summary>
        /// <param name="pallet">Pallet that holds the cylinders.</param>
        /// <param name="bundle">Bundle that holds the cylinders.</param>
        public CylinderList(Pallet pallet, Bundle bundle)
        {
            this.pallet = pallet;
            this.bundle = bundle;
        }

        public int Count
        {
            get { return this.cylinders.Count; }
        }

        public Cylinder this[int index]
        {
            get { return this.cylinders[index]; }
        }

        /// <summary>
        /// Adds the cylinder and sets its pallet or bundle.
        /// </summary>
        public void Add(Cylinder cylinder)
        {
            this.cylinders.Add(cylinder);
            if (this.pallet != null)
            {
                cylinder.Pallet = this.pallet;
            }
            if (this.bundle != null)
            {
                cylinder.Bundle = this.bundle;
            }
        }

        /// <summary>
        /// Removes the cylinder and its reference to the pallet or bundle.
        /// </summary>
        public void Remove(Cylinder cylinder)
        {
            if (this.cylinders.Remove(cylinder))
            {
                ReleaseCylinder(cylinder);
            }
        }

        public void Clear()
        {
            foreach (Cylinder cylinder in this.cylinders)
            {
                ReleaseCylinder(cylinder);
            }
            this.cylinders.Clear();
        }

        public bool Contains(Cylinder cylinder)
        {
            return this.cylinders.Contains(cylinder);
        }

        public Cylinder[] ToArray()
        {
            return this.cylinders.ToArray();
        }

        public IEnumerator<Cylinder> GetEnumerator()
        {
            return this.cylinders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void ReleaseCylinder(Cylinder cylinder)
        {
            if (this.pallet != null && cylinder.Pallet == this.pallet)
            {
                cylinder.Pallet = null;
            }
            if (this.bundle != null && cylinder.Bundle == this.bundle)
            {
                cylinder.Bundle = null;
            }
        }
    }
}
