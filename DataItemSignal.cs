/*
 * Data holder for one signal. It stores one address and one bool flag for each of the red, green
 * and yellow lamps, plus a headline, a description, a three-type flag and the current lamp state.
 * Every property wraps a private field declared on the same line and stores whatever it is given.
 */
namespace Train
{
    public class DataItemSignal
    {
        /// <summary>
        /// The members take the values 0, 1 and 2 in order, so a new signal's Status defaults to
        /// red.
        /// </summary>
        public enum SignalStatus { red, green, yellow };

        /// <summary>
        /// The three colour groups repeat the same pattern. Since all addresses default to 0, any
        /// colour that is never set shares address 0 with the others.
        /// </summary>
        private int adressRed; public int AdressRed
        {
            get
            {
                return this.adressRed;
            }
            set
            {
                this.adressRed = value;
            }
        }
        private bool chanceRed; public bool ChanceRed
        {
            get
            {
                return this.chanceRed;
            }
            set
            {
                this.chanceRed = value;
            }
        }
        private int adressGreen; public int AdressGreen
        {
            get
            {
                return this.adressGreen;
            }
            set
            {
                this.adressGreen = value;
            }
        }
        private bool chanceGreen; public bool ChanceGreen
        {
            get
            {
                return this.chanceGreen;
            }
            set
            {
                this.chanceGreen = value;
            }
        }
        private int adressYellow; public int AdressYellow
        {
            get
            {
                return this.adressYellow;
            }
            set
            {
                this.adressYellow = value;
            }
        }
        private bool chanceYellow; public bool ChanceYellow
        {
            get
            {
                return this.chanceYellow;
            }
            set
            {
                this.chanceYellow = value;
            }
        }
        private string headline; public string Headline
        {
            get
            {
                return this.headline;
            }
            set
            {
                this.headline = value;
            }
        }
        private string description; public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// The flag defaults to false. This class does not check it against the yellow address or
        /// yellow flag.
        /// </summary>
        private bool signalTypThree; public bool SignalTypThree
        {
            get
            {
                return this.signalTypThree;
            }
            set
            {
                this.signalTypThree = value;
            }
        }
        /// <summary>
        /// The setter stores any SignalStatus as given, including a value cast from an int outside
        /// 0 to 2.
        /// </summary>
        private SignalStatus status; public SignalStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
