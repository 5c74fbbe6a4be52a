namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Container that lines up its visible children from left to right.
    /// </summary>
    public class HBabelComponentContainer : ABabelComponentContainer
    {
        /// <summary>
        /// Creates a horizontal container.
        /// </summary>
        public HBabelComponentContainer()
            : base(false)
        {
        }
    }
}
