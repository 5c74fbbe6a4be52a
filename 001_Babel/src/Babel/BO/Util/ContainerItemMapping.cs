/*
 * Holds a container-to-item lookup table plus a separate list of extra-load containers.
 * Hashtable.Add throws if the same container is mapped twice, while the extra-load list accepts
 * duplicates. The Mapping setter replaces the whole table.
 */
using System.Collections;
using System.Collections.Generic;

namespace Vallalor.Babel.BO.Util
{
    public class ContainerItemMapping
    {
        List<IContainer> extraLoadContainer = new List<IContainer>();
        public ContainerItemMapping() { }

        private Hashtable mapping = new Hashtable();
        public void Add(IContainer container, IItem item)
        {
            this.mapping.Add(container, item);
        }

        public void AddExtraLoad(IContainer container)
        {
            this.extraLoadContainer.Add(container);
        }

        public bool HasExtraLoad
        {
            get
            {
                return this.extraLoadContainer.Count > 0;
            }
        }
        public List<IContainer> ExtraLoad
        {
            get { return this.extraLoadContainer; }
        }

        public System.Collections.Hashtable Mapping
        {
            get { return mapping; }
            set { mapping = value; }
        }
    }
}
