using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// class for the XML element / object for type DataItemTrain
/// HINT: if you want to add other elements or XML content
///       you have to change this class
/// </summary>
namespace Train
{
    /// <summary>
    /// XmlSerializer needs the implicit public parameterless constructor. A constructor with
    /// parameters must be added next to one without them, or loading fails.
    /// </summary>
    public class DataItemTrain
    {
        /// <summary>
        /// Parameters of Train in XML File
        /// </summary>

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
        /// <summary>
        /// The XML element names are these property names, so Adress, Description and IconFileName
        /// must keep their spellings to match stored files.
        /// </summary>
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
        private string iconName; public string IconFileName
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
        /// Parameters of Train only for Runtime
        /// </summary>
        private int speed;
        private bool direction;
        private bool ligth;

        /// <summary>
        /// None of the three runtime values is stored. After a load, Speed is 0 and Direction and
        /// Ligth are false until set again.
        /// </summary>
        [XmlIgnore]            //Hide from XML
        public int Speed
        {
            get
            {
                return this.speed;
            }
            set
            {
                this.speed = value;
            }
        }
        [XmlIgnore]            //Hide from XML
        public bool Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }
        [XmlIgnore]            //Hide from XML
        public bool Ligth
        {
            get
            {
                return this.ligth;
            }
            set
            {
                this.ligth = value;
            }
        }

    }
}
