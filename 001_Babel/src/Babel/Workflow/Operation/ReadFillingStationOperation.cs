using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ReadFillingStationOperation
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Reads the filling station and sets it for the filling. Without a number the user's station is read.
        /// </summary>
        /// <param name="number">the entered station number</param>
        /// <param name="user">the user who fills</param>
        public void Operate(string number, User user)
        {
            FillingStation fillingStation = session.GetFillingStation(number.Equals(string.Empty) ? user.FillStation : number, false, true);

            if (fillingStation == null)
            {
                throw new ActionAbortedException();
            }

            session.FillBatch.FillingStation = fillingStation;
        }
    }
}
