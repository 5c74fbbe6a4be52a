using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation
{
    public class MdmArrangeBundleOkOperation
    {
        /// <summary>
        /// Puts the cylinder into the bundle; the bundle is saved with its master data.
        /// </summary>
        /// <param name="cylinder">the scanned cylinder</param>
        /// <param name="bundle">the bundle being arranged</param>
        public void Operate(Cylinder cylinder, Bundle bundle)
        {
            if (!bundle.Cylinder.Contains(cylinder))
            {
                bundle.Cylinder.Add(cylinder);
            }
            cylinder.Bundle = bundle;
            bundle.PropertyChanged = true;
        }
    }
}
