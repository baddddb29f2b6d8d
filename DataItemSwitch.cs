/*
 * Data holder for a switch: an int address and a description, each a property over a private
 * field, defaulting to 0 and null.
 */
using System;

namespace Train
{
    /// <summary>
    /// Definition of Switch Object
    /// </summary>
    public class DataItemSwitch
    {
        private int adress; public int Adress
        {
            get
            {
                return this.adress;
            }
            set
            {
                this.adress = value;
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
    }
}
