namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Container that stacks its visible children from top to bottom.
    /// </summary>
    public class VBabelComponentContainer : ABabelComponentContainer
    {
        /// <summary>
        /// Creates a vertical container.
        /// </summary>
        public VBabelComponentContainer()
            : base(true)
        {
        }
    }
}
