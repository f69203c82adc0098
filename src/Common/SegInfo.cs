/*
 * Describes one flight segment as nine string properties, from startarpt and endarpt through
 * journeytime. Each property passes straight through to a private field with no validation.
 */
namespace JalvoVik.Common
{
    class SegInfo
    {
        public string startarpt {
            get { return _startarpt; }
            set { _startarpt = value; }
        }
        public string endarpt {
            get { return _endarpt; }
            set { _endarpt = value; }
        }
        public string airline {
            get { return _airline; }
            set { _airline = value; }
        }
        public string flightnbr {
            get { return _flightnbr; }
            set { _flightnbr = value; }
        }
        public string cabinclass {
            get { return _cabinclass; }
            set { _cabinclass = value; }
        }
        public string bic {
            get { return _bic; }
            set { _bic = value; }
        }
        /// <summary>
        /// starttime, endtime and journeytime are raw strings with no parsing, and nothing links
        /// them, so journeytime is not computed from the other two here.
        /// </summary>
        public string starttime {
            get { return _starttime; }
            set { _starttime = value; }
        }
        public string endtime {
            get { return _endtime; }
            set { _endtime = value; }
        }
        public string journeytime {
            get { return _journeytime; }
            set { _journeytime = value; }
        }

        /// <summary>
        /// Every field defaults to null, and a setter accepts null or empty text unchanged.
        /// </summary>
        private string _startarpt;
        private string _endarpt;
        private string _airline;
        private string _flightnbr;
        private string _cabinclass;
        private string _bic;
        private string _starttime;
        private string _endtime;
        private string _journeytime;
    }
}
