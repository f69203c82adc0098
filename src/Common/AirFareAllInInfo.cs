/*
 * Holds four strings for one fare entry (startarpt, endarpt, farename, farevalue). Each is exposed
 * through a get/set property with no checks, so null or any text is stored as given.
 */
namespace JalvoVik.Common
{
    class AirFareAllInInfo
    {
        public string startarpt {
            get { return _startarpt; }
            set { _startarpt = value; }
        }
        public string endarpt {
            get { return _endarpt; }
            set { _endarpt = value; }
        }
        public string farename {
            get { return _farename; }
            set { _farename = value; }
        }
        public string farevalue {
            get { return _farevalue; }
            set { _farevalue = value; }
        }

        /// <summary>
        /// These backing fields start as null until a setter runs.
        /// </summary>
        private string _startarpt;
        private string _endarpt;
        private string _farename;
        private string _farevalue;

    }
}
