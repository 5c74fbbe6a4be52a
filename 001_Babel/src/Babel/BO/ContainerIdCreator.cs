using System;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Creates the ids of the containers that are created offline on an offline ticket:
    /// a prefix, the ticket number and a running number.
    /// </summary>
    public class ContainerIdCreator
    {
        private const string prefix = "OFF";
        private const int idLength = 10;

        private string offlineTicketNumber;
        private string lastCreatedContainerId = string.Empty;

        public ContainerIdCreator(string offlineTicketNumber)
        {
            this.offlineTicketNumber = offlineTicketNumber;
        }

        public string OfflineTicketNumber
        {
            get { return offlineTicketNumber; }
            set { offlineTicketNumber = value; }
        }

        /// <summary>
        /// The id created last; empty before the first one.
        /// </summary>
        public string LastCreatedContainerId
        {
            get { return lastCreatedContainerId; }
            set { lastCreatedContainerId = value; }
        }

        /// <summary>
        /// Creates the next container id.
        /// </summary>
        /// <returns>The new id.</returns>
        public string Run2NextId()
        {
            int last = 0;
            if (IsCreatedContainerID(lastCreatedContainerId))
            {
                last = Int32.Parse(lastCreatedContainerId.Substring(IdPrefix.Length));
            }
            lastCreatedContainerId = IdPrefix + StringUtil.FillLeadingZeros((last + 1).ToString(), idLength - IdPrefix.Length);
            return lastCreatedContainerId;
        }

        /// <summary>
        /// Whether the container id was created on this ticket (the container is not known to SAP).
        /// </summary>
        public bool IsCreatedContainerID(string containerId)
        {
            return containerId != null && containerId.StartsWith(IdPrefix);
        }

        private string IdPrefix
        {
            get { return prefix + offlineTicketNumber; }
        }
    }
}
