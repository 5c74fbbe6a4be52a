using Vallalor.Babel.Resources;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Container that holds a full or an empty product.
    /// </summary>
    public class GenericContainer : AContainer
    {
        /// <summary>
        /// Creates a generic container from web service response data.
        /// </summary>
        /// <param name="containerData">Container data as fetched from the web service.</param>
        public GenericContainer(Vallalor.Babel.SapWas.ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
        }

        /// <summary>
        /// Creates an empty container with type set to the generic container type.
        /// </summary>
        public GenericContainer()
            : base()
        {
            // Containers built without service data still report the generic container type.
            this.ContainerType = ContainerTypeGeneric;  
        }

        /// <summary>
		/// Determines if this container is empty or not. Overrides its parent getter method which state defines it.
        /// Generic container status is defined by the status of its product.
		/// </summary>
		/// <returns>True if container is empty. False if it is filled.</returns>
		public override bool IsEmpty
		{
			// When a full product is attached, emptiness comes from that product and the base flag
			// is ignored.
			get
            {
                if (FullProduct != null)
                {
                    return FullProduct.IsEmpty;
                }
                return base.IsEmpty;
            }
			// Only the base flag is written. While FullProduct is set, the value assigned here
			// does not change what the getter returns.
			set
			{
				base.IsEmpty = value;
			}
		}
  
        /// <summary>
		/// Determines if this container is filled or not. Overrides its parent getter method which state defines it.
        /// Generic container status is defined by the status of its product.
		/// </summary>
		/// <returns>True if container is full. False if it is empty.</returns>
		public override bool IsFull
		{
			// With a product attached, IsFull is always the negation of IsEmpty. Without one, both
			// come from the base state and can be set independently.
			get
            {
                if (FullProduct != null)
                {
                    return !FullProduct.IsEmpty;
                }
                return base.IsFull;
            }
			set
			{
				base.IsFull = value;
			}
		}

    }
}
