/*
 * Plain data holders with public fields and no behavior beyond constructors that copy their
 * arguments into fields. In the retrieval code, DBParametars carries the database connection
 * values and Arguments bundles the inputs of one call. ResponseParametars carries one retrieval
 * result's state and references, and MyRegister and MyComputer carry a registry value and machine
 * details that the calling code reads field by field. WS_CDEPS_Fakturi_MessageType is the element
 * type of a list looked up by key value. The remaining classes are row-shaped records of the same
 * kind, filled by whatever code creates them.
 */
using System;

namespace DBData
{


        /// <summary>
        /// Groups the four database connection values; the constructor stores each argument
        /// unchanged, so a null argument leaves that field null.
        /// </summary>
        public class DBParametars
        {
            public string Server;
            public string Name;
            public string User;
            public string Password;

            public DBParametars(string Server, string Name, string User, string Password)
            {
                this.Server = Server;
                this.Name = Name;
                this.User = User;
                this.Password = Password;
            }
        }

        /// <summary>
        /// Only the first five fields are set by the constructor; MRN, the ERNS09 and ERNS39
        /// references, Xml and their FinalScreenExchange variants start as null and must be
        /// assigned afterwards, as the retrieval code does for MRN.
        /// </summary>
        public class ResponseParametars
        {
            public string State;
            public DateTime SubmissionDate;
            public DateTime ModificationDate;
            public string referenceUUID;
            public string LocalReference;
            public string MRN;
            public string CorMessgageRefERNS09 ;
            public string CorMessgageRefERNS09FinalScreenExchange;
            public string MessageRefERNS39 ;
            public string MessageRefERNS39FinalScreenExchange;
            public string Xml;
            public string XmlFinalScreenExchange;

            /// <summary>
            /// Parameter names differ from field names: Submission_Date goes to SubmissionDate,
            /// Modification_Date to ModificationDate, Reference to referenceUUID and
            /// Local_Reference to LocalReference.
            /// </summary>
            public ResponseParametars(string State, DateTime Submission_Date, DateTime Modification_Date, string Reference, string Local_Reference)
            {
                this.State = State;
                this.SubmissionDate = Submission_Date;
                this.ModificationDate = Modification_Date;
                this.referenceUUID = Reference;
                this.LocalReference = Local_Reference;
            }
        }
        /// <summary>
        /// Bundles the inputs of one service call so they can be handed on as a single object;
        /// every field is set by the constructor.
        /// </summary>
        public class Arguments
        {
            public string KeyValue;
            public int KorLokId;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRb;
            public DateTime DatPresm;
            public string System;
            public string SystemRole;
            public string Username;
            public int KorLiceRBR;
            public string TraderID;
            public short IDMetodCall;
            public string KasperV;
            public string CompNameCr;
            public string MacPhysAddrCr;

            /// <summary>
            /// Assignments run in a different order from the parameter list, but each parameter
            /// lands in the field of the same name; IDMetodCall is a short, so a caller holding an
            /// int must cast it first.
            /// </summary>
            public Arguments(string KeyValue, int KorLokId, int KorRBR, int KorLokRBR, int FakturaRb, DateTime DatPresm, string System, string SystemRole, string Username, int KorLiceRBR, string TraderID,
                short IDMetodCall, string KasperV, string CompNameCr, string MacPhysAddrCr)
            {
                this.KeyValue = KeyValue;
                this.KorLokId = KorLokId;
                this.FakturaRb = FakturaRb;
                this.DatPresm = DatPresm;
                this.KorRBR = KorRBR;
                this.KorLokRBR = KorLokRBR;
                this.System = System;
                this.SystemRole = SystemRole;
                this.Username = Username;
                this.KorLiceRBR = KorLiceRBR;
                this.TraderID = TraderID;
                this.IDMetodCall = IDMetodCall;
                this.KasperV = KasperV;
                this.CompNameCr = CompNameCr;
                this.MacPhysAddrCr = MacPhysAddrCr;
            }
        }

        /// <summary>
        /// Wraps a single string filled by a registry helper; Value is null until that helper sets
        /// it.
        /// </summary>
        public class MyRegister
        {
            public string Value;
        }

        /// <summary>
        /// Machine details filled by a helper and passed on field by field to the service calls;
        /// nothing is set here, so each field stays null until assigned.
        /// </summary>
        public class MyComputer
        {
            public string MashineName;
            public string UserName;
            public string IP_Address;
            public string macAddress;
            public string macType;
        }

        /// <summary>
        /// Has no constructor, so the integers default to 0, WS_Type to the '\0' character and both
        /// DateTime fields to DateTime.MinValue until set.
        /// </summary>
        public class MethodCallRow
        {
            public int WS_MetodCall_ID;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int KorLiceRBR;
            public char WS_Type;
            public int PackageNumber;
            public int FuncNumber;
            public DateTime TimeOfCall;
            public DateTime WS_MetodCall_TS;
        }

        /// <summary>
        /// Keeps PackageNo and PackageNumber as two separate integers beside a name and a
        /// description; with no constructor all fields start at their defaults.
        /// </summary>
        public class PackageRow
        {
            public int PackageNo;
            public int PackageNumber;
            public string PackageName;
            public string PackageDesc;
        }

        public class Package_Func
        {
            public int FuncNo;
            public int PackageNumber;
            public int FuncNumber;
            public string FuncName;
        }

        /// <summary>
        /// The retrieval code fetches a list of these once per key value and passes the same list
        /// to every message-parsing call it makes.
        /// </summary>
        public class WS_CDEPS_Fakturi_MessageType
        {
            public int MessageTypeNo;
            public string LRN;
            public DateTime MessagesDate;
            public DateTime DatPresm;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRB;
            public string MessageType;
            public string MesIdeMES19;
        }

        /// <summary>
        /// Carries the same fields as WS_CDEPS_Fakturi_MessageType except MessageTypeNo.
        /// </summary>
        public class WS_CDEPS_Fakturi_Mess16_Head
        {
            public string LRN;
            public DateTime MessagesDate;
            public DateTime DatPresm;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRB;
            public string MessageType;
            public string MesIdeMES19;
        }

        /// <summary>
        /// Repeats the Mess16 header fields and adds one error entry: a number, an integer error
        /// type and four text fields.
        /// </summary>
        public class WS_CDEPS_Fakturi_Mess16_Item
        {
            public string LRN;
            public DateTime MessagesDate;
            public DateTime DatPresm;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRB;
            public string MessageType;
            public string MesIdeMES19;
            public int FUNERRER1_No;
            public int errTypeER11;
            public string ErrPoiER12;
            public string ErrReaER13;
            public string OriAttValER14;
            public string ErrdesFUNERRMES;
        }

        /// <summary>
        /// Same fields as the Mess16 header plus a messageID string.
        /// </summary>
        public class WS_CDEPS_Fakturi_Mess65_Head
        {
            public string LRN;
            public DateTime MessagesDate;
            public DateTime DatPresm;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRB;
            public string MessageType;
            public string MesIdeMES19;
            public string messageID;
        }

        /// <summary>
        /// Repeats the Mess65 header fields, with the id spelled MessageID here, and adds a tax
        /// type string, an item number and a tax number.
        /// </summary>
        public class WS_CDEPS_Fakturi_Mess65_Item
        {
            public string LRN;
            public DateTime MessagesDate;
            public DateTime DatPresm;
            public int KorLokID;
            public int KorRBR;
            public int KorLokRBR;
            public int FakturaRB;
            public string MessageType;
            public string MesIdeMES19;
            public string MessageID;
            public string TXtypetax;
            public int IteNumGDS7;
            public int Tax_No;
        }
}
