/*
 * Groups one passenger record as eight string properties. Each getter returns its backing field
 * and each setter overwrites it, with no validation or change notification.
 */
namespace JalvoVik.Common
{
    class PaxInfo
    {
        public string paxnbr {
            get { return _paxnbr; }
            set { _paxnbr = value; }
        }
        public string title {
            get { return _title; }
            set { _title = value; }
        }
        public string firstname {
            get { return _firstname; }
            set { _firstname = value; }
        }
        public string lastname {
            get { return _lastname; }
            set { _lastname = value; }
        }
        public string ptc {
            get { return _ptc; }
            set { _ptc = value; }
        }
        /// <summary>
        /// age and dob are separate strings, and nothing here keeps them consistent with each other
        /// or checks their format.
        /// </summary>
        public string age {
            get { return _age; }
            set { _age = value; }
        }
        public string dob {
            get { return _dob; }
            set { _dob = value; }
        }
        public string freqflyer {
            get { return _freqflyer; }
            set { _freqflyer = value; }
        }
        
        /// <summary>
        /// All fields stay null until they are set.
        /// </summary>
        private string _paxnbr;
        private string _title;
        private string _firstname;
        private string _lastname;
        private string _ptc;
        private string _age;
        private string _dob;
        private string _freqflyer;
    }
}
