/*
 * Carries one fare entry as seven strings, startairpt through taxpsc, each behind a get/set
 * property that stores whatever it is given.
 */
namespace JalvoVik.Common
{
    class AirFareInfo
    {
        public string startairpt {
            get { return _startairpt; }
            set { _startairpt = value; }
        }
        public string endairpt {
            get { return _endairpt; }
            set { _endairpt = value; }
        }
        public string paxtype {
            get { return _paxtype; }
            set { _paxtype = value; }
        }
        /// <summary>
        /// qty, baseprice and taxpsc are kept as text, not numbers, so any arithmetic needs a parse
        /// by the caller, and that parse must handle null or non-numeric values.
        /// </summary>
        public string qty {
            get { return _qty; }
            set { _qty = value; }
        }
        public string currency {
            get { return _currency; }
            set { _currency = value; }
        }
        public string baseprice {
            get { return _baseprice; }
            set { _baseprice = value; }
        }
        public string taxpsc{
            get { return _taxpsc; }
            set { _taxpsc = value; }
        }

        private string _startairpt;
        private string _endairpt;
        private string _paxtype;
        private string _qty;
        private string _currency;
        private string _baseprice;
        private string _taxpsc;
    }
}
