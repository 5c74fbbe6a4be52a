/*
 * Fetches the plant list through the session, stores it as session.PlantList and sorts that list
 * in place.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation
{
    public class GetPlantsOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate()
        {
            session.PlantList = session.GetPlants(string.Empty, false);
            session.PlantList.Sort();
        }
    }
}
