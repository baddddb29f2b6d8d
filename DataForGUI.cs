/*
 * Holds a window count for the GUI, starting at zero.
 */
namespace Train
{
    public class DataForGUI
    {
        private byte numberOfWindows;

        public byte NumberOfWindows
        {
            get { return numberOfWindows;}
            set { numberOfWindows = value; }
        }

        public DataForGUI()
        {
            this.NumberOfWindows = 0;
        }
    }
}
