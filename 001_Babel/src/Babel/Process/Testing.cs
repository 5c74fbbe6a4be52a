using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Session;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Process
{
	public class Testing
	{
		private List<TestingListViewItem> container;
		private List<IContainer> testedContainer;
		private IContainer testable;
		private string nextImpDate;
		private char action;

		public Testing(char action, string nextImpDate)
		{
            this.nextImpDate = nextImpDate;
            this.action = action;

            container = BabelSession.Instance.GetTestingContainerList();
            testedContainer = new List<IContainer>();
		}

        /// <summary>
        /// Muss ein Nachpruefdatum angegeben werden?
        /// </summary>
        public string NextImpDate
        {
            get { return this.nextImpDate; }
        }

        /// <summary>
        /// Wurde ein Gerät geprüft?
        /// </summary>
        public bool Passed
        {
            // Only action 'P' counts as passed; 'R' and any other code do not.
            get { return (action.Equals('P')); }
        }

        /// <summary>
        /// Welche Aktion wurde durchfuehrt? P(rüfen), R(eparatur durchgefuehrt)
        /// </summary>
        public string Action
        {
            get { return action.ToString(); }
        }

        /// <summary>
        /// Gibt alle Geraete zuraek, die geprueft
        /// werden muessen.
        /// </summary>
        /// <returns></returns>
        public TestingListViewItem[] GetContainer()
        {
            return this.container.ToArray();
        }

        /// <summary>
        /// Das zu pruefendes Geraet.
        /// </summary>
        public IContainer Container
        {
            get
            {
                return testable;
            }
            set
            {
                this.testable = value;
            }
        }

        public bool CollectedCylinder
        {
            // True once CollectContainer has added at least one container.
            get { return this.testedContainer.Count > 0; }
        }

        /// <summary>
        /// Verschiebt alle geprüfte Geräte vom Pruefplatz
        /// zum Puffer.
        /// </summary>
        internal void MoveTested2Warehouse()
        {
            // Every collected container goes into one movement, so a single workflow run moves
            // them all.
            ChangeStoreLocMovement sloc = new ChangeStoreLocMovement("0002", "0001");
            foreach (IContainer c in testedContainer)
            {
                sloc.Add(c);
            }
            try
            {
                CompleteSortingOperation op = new CompleteSortingOperation();
                CompleteSorting cmd = new CompleteSorting(op, sloc);
                Workflow.WorkflowController wf = new Vallalor.Babel.Workflow.WorkflowController(cmd);
                wf.Process(false);
            }
            catch (ContainerLockedException)
            {
                //ignore
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Diese Methode wird zwingend vor dem Speicher aufgerufen!!!
        /// </summary>
        internal void CollectContainer()
        {
            // Action 'S' collects nothing and marks nothing as processed.
            if (!action.Equals('S'))
            {
                if (testable != null)
                {
                    //Das oefters geprueft werden soll, muss er zuerst geloescht
                    //werden. Danach rutscht er ans ende der Liste.
                    foreach (IContainer o in this.testedContainer)
                    {
                        // Each ContainerId stays in the list only once, and the latest one tested
                        // moves to the end.
                        if (o.ContainerId.Equals(testable.ContainerId))
                        {
                            this.testedContainer.Remove(o);
                            // Leaving the loop right after Remove is required, because continuing
                            // a foreach over a changed list throws.
                            break;
                        }
                    }
                    this.testedContainer.Add(testable);
                    SetContainerProcessed(testable);
                }
            }
        }

        /// <summary>
        /// Sets a container processed.
        /// So it cannot be the testable container
        /// anymore.
        /// </summary>
        /// <param name="c"></param>
        public void SetContainerProcessed(IContainer c)
        {
            foreach (TestingListViewItem o in this.container)
            {
                if (o.ContainerId.Equals(c.ContainerId))
                {
                    // Only the first entry with this ContainerId is marked.
                    o.SetProcessed();
                    break;
                }
            }
        }

        internal void Clear()
        {
            // Empties both the tested containers and the list still to be tested.
            this.testedContainer.Clear();
            this.container.Clear();
        }
	}
}
