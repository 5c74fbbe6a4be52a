/*
 * A pallet container that adds a second record holding the maximum cylinder count, plus a list of
 * the cylinders it carries. A pallet reports itself as both full and empty and ignores attempts to
 * set either. Undo extends the base delivery-number handling with a snapshot of the cylinder list,
 * which is restored only while the session is offline.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Pallet Container
	/// </summary>
	public class Pallet : AContainer
	{
		private CylinderList cylinder;
		private SapWas.ZMCT_PALLETDATA	palletData;
		
		private List<Cylinder>					undoCylinder;
		/// <summary>
		/// Copies the three pallet fields into a fresh record; the container type comes from the
		/// container record passed to the base constructor.
		/// </summary>
		public Pallet(SapWas.ZMCT_PALLETDATA palletData,SapWas.ZMCT_CONTAINDATA containerData) : base(containerData)
		{
			this.palletData = new SapWas.ZMCT_PALLETDATA();
			this.palletData.CONTAINERID = palletData.CONTAINERID;
			this.palletData.MANDT = palletData.MANDT;
			this.palletData.MAXCYLQTY = palletData.MAXCYLQTY;
			
			cylinder = new CylinderList(this,null);
		}
		
		public Pallet()
		{
			this.palletData = new SapWas.ZMCT_PALLETDATA();
			MaxCylinderQuantity = string.Empty;
			// Set here because the base default constructor leaves ContainerType unset.
			this.ContainerType = Vallalor.Babel.BO.Pallet.ContainerTypePallet;
			this.cylinder = new CylinderList(this,null);
		}

		public SapWas.ZMCT_PALLETDATA PalletData
		{
			get { return palletData;}
		}

		public String MaxCylinderQuantity
		{
			get { return palletData.MAXCYLQTY; }
			set 
            {
                if (value == null || !value.Equals(palletData.MAXCYLQTY))
                {
				    palletData.MAXCYLQTY = (value != null ? value : String.Empty);
				    this.PropertyChanged = true;
                }
			}
		}
		
		public CylinderList Cylinder
		{
			get {return this.cylinder;}
			set
			{
				this.cylinder = value;
			}
		}
		
		/// <summary>
		/// override IsFull for pallets:
		/// a pallet always counts as full
		/// </summary>
		public override bool IsFull
		{
			get 
			{ 
				return true; 
			}
			set {}
		}
		
		/// <summary>
		/// override IsEmpty for pallets:
		/// a pallet always counts as empty
		/// </summary>
		public override bool IsEmpty
		{
			get { 
				return true; 
			}
			set {}
		}
		
		public bool ContainsCylinder(Cylinder cyl)
		{
			// Matches by ContainerId, not by AContainer.Equals, which compares barcodes; string ==
			// compares values.
			IEnumerator<Cylinder> itr = cylinder.GetEnumerator();
			while (itr.MoveNext())
			{
				Cylinder cy = itr.Current;
				if (cyl.ContainerId == cy.ContainerId)
				{
					return true;
				}
			}
			return false;
		}

        #region IUndoObject Members

        public override void CloneUndoData()
        {
            base.CloneUndoData();
            // Copies references into a new list, so later adds or removes on the live list do not
            // affect the snapshot, but changes made inside the cylinder objects do.
            undoCylinder = new List<Cylinder>();
            foreach (Cylinder c in Cylinder)
            {
                undoCylinder.Add(c);                
            }
        }

        public override void DeleteUndoData()
        {
            base.DeleteUndoData();
            undoCylinder = null;
        }

        public override void PerformUndo()
        {
            base.PerformUndo();
            // The delivery number is always restored. The cylinder list is rebuilt from the
            // snapshot only when the session is offline; online, the current list is kept as it
            // is.
            if (!BabelSession.Instance.BabelIsOnline)
            {
                Cylinder = new CylinderList(this, null);
                foreach (Cylinder c in undoCylinder)
                {
                    Cylinder.Add(c);
                }
            }
        }

        #endregion
	}
}
