using System;

namespace RenveLio
{
    public class DBData
    {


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

        public class ResponseParametars
        {
            public string State;
            public DateTime Submission_Date;
            public DateTime Modification_Date;
            public string Reference;
            public string Local_Reference;
            public string MRN;
            public string CorMessgageRefERNS09 ;
            public string CorMessgageRefERNS09FinalScreenExchange;
            public string MessageRefERNS39 ;
            public string MessageRefERNS39FinalScreenExchange;
            public string Xml;
            public string XmlFinalScreenExchange;

            public ResponseParametars(string State, DateTime Submission_Date, DateTime Modification_Date, string Reference, string Local_Reference)
            {
                this.State = State;
                this.Submission_Date = Submission_Date;
                this.Modification_Date = Modification_Date;
                this.Reference = Reference;
                this.Local_Reference = Local_Reference;
            }
        }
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
    }
}
