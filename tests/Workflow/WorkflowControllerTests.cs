using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Xunit;

namespace Babel.Tests.Workflow
{
    /// <summary>
    /// The actions catch their operations' exceptions to decide where to go on, so the controller must pass them on.
    /// </summary>
    [Collection("Session")]
    public class WorkflowControllerTests
    {
        [Fact]
        public void OperationExceptionReachesTheCallerAndTheWaitCursorIsGone()
        {
            ICommand command = new SelectDelivery(new SelectDeliveryOperation(), string.Empty, true);
            WorkflowController controller = new WorkflowController(command);

            Assert.Throws<EmptyDeliveryNumberException>(() => controller.Process(true));
            Assert.False(WaitCursor.IsShown);
        }
    }
}
