/*
 * Plain data holder for one item that can be written to and read from XML. Each public read-write
 * property wraps a single private field and performs no checks. Status is the one property kept
 * out of the XML, so it only carries a value while the program runs.
 */
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// class for the XML element / object for type DataItem
/// HINT: if you want to add other elements or XML content
///       you have to change this class
/// </summary>
namespace Train
{
    public class DataItem
    {
        /// <summary>
        /// Fields start at 0, null and false until set. The setters accept any value, including
        /// negative addresses and null strings.
        /// </summary>
        private int adress;
        private string headline;
        private string description;
        private bool chance;
        private string iconName;
        //Hide variable status from xml
        private bool status;

        public int Adress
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

        public string Headline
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

        public string Description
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

        public bool Chance
        {
            get
            {
                return this.chance;
            }
            set
            {
                this.chance = value;
            }
        }
        /// <summary>
        /// The property name IconFileName, not the field name iconName, becomes the default XML
        /// element name.
        /// </summary>
        public string IconFileName
        {
            get
            {
                return this.iconName;
            }
            set
            {
                this.iconName = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore skips Status when writing and when reading, so an item loaded from XML has
        /// Status false until code sets it.
        /// </summary>
        [XmlIgnore]
        public bool Status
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
