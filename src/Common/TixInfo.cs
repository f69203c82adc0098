/*
 * Pairs a ticket number with the name parts of its passenger, as four string properties that store
 * and return values unchanged.
 */
namespace JalvoVik.Common
{
    class TixInfo
    {
        public string tixnbr {
            get { return _tixnbr; }
            set { _tixnbr = value; }
        }

        public string paxtitle {
            get { return _paxtitle; }
            set { _paxtitle = value; }
        }

        public string paxfirstname {
            get { return _paxfirstname; }
            set { _paxfirstname = value; }
        }

        public string paxlastname {
            get { return _paxlastname; }
            set { _paxlastname = value; }
        }

        /// <summary>
        /// Fields start as null, and nothing requires tixnbr to be set before the name fields.
        /// </summary>
        private string _tixnbr;
        private string _paxtitle;
        private string _paxfirstname;
        private string _paxlastname;
    }
}
