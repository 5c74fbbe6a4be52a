using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    public class ContainerMessage {

        private ZMCT_S_CONT_MSG_SOAP messageData;
        /// <summary>
        /// Held only in this object, not in the wrapped record, so it is not part of messageData.
        /// </summary>
        private string expiryDate = string.Empty;

        /// <summary>
        /// Single-letter type codes that IsError, IsInformation and IsWarning compare against
        /// MSGTYPE.
        /// </summary>
        public const string typeError = "E";
        public const string typeInfo = "I";
        public const string typeWarning = "W";

        public ContainerMessage(ZMCT_S_CONT_MSG_SOAP messageData) {
            this.messageData = messageData;
        }

        /// <summary>
        /// Sets every record field to empty so the Is* checks can call Equals on MessageType
        /// without a null value.
        /// </summary>
        public ContainerMessage() {
            this.messageData = new ZMCT_S_CONT_MSG_SOAP();
            this.ContainerId = string.Empty;
            this.MessageNumber = string.Empty;
            this.MessageText = string.Empty;
            this.MessageType = string.Empty;
        }

        public String ContainerId {
            get {
                return this.messageData.CONTAINERID;
            }
            set {
                this.messageData.CONTAINERID = value;
            }
        }

        public string MessageNumber {
            get {
                return this.messageData.MSGNO;
            }
            set {
                this.messageData.MSGNO = value;
            }
        }

        public String MessageText {
            get {
                return this.messageData.MSGTEXT;
            }
            set {
                this.messageData.MSGTEXT = value;
            }
        }

        public String MessageType {
            get {
                return this.messageData.MSGTYPE;
            }
            set {
                this.messageData.MSGTYPE = value;
            }
        }

        public String ExpiryDate {
            get {
                return expiryDate;
            }
            set {
                expiryDate = value;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match: "E" gives true, while "e" or an empty type gives false.
        /// </summary>
        public bool IsError {
            get {
                return this.messageData.MSGTYPE.Equals(typeError);
            }
        }

        public bool IsWarning {
            get {
                return this.messageData.MSGTYPE.Equals(typeWarning);
            }
        }

        public bool IsInformation {
            get {
                return this.messageData.MSGTYPE.Equals(typeInfo);
            }
        }
    }
}
