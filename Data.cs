/*
 * Holds lists of lights, signals, trains, switches and plans, and stores them together as one XML
 * document: SaveAsXml writes the whole object, and LoadFromXml builds a new instance from such a
 * file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Train
{
    public class Data
    {
        /// <summary>
        /// The lists start empty rather than null, and on load XmlSerializer adds the items it
        /// reads to them.
        /// </summary>
        public List<DataItem> LigthData=new List<DataItem>();
        public List<DataItemSignal> SignalData=new List<DataItemSignal>();
        public List<DataItemTrain> TrainData=new List<DataItemTrain>();
        public List<DataItemSwitch> SwitchData=new List<DataItemSwitch>();
        public List<DataPlan> PlanData=new List<DataPlan>();
        
        public void SaveAsXml(string FileName)
        {
          
            XmlSerializer ser = new XmlSerializer(this.GetType());
            // FileMode.Create replaces any existing file of that name.
            using (Stream Writer = new FileStream(FileName, FileMode.Create))
            {
                ser.Serialize(Writer, this);
            }           

        }

        public static Data LoadFromXml(string FileName)
        {

            XmlSerializer ser = new XmlSerializer(typeof(Data));

            // FileMode.Open throws if the file is missing, and Deserialize throws
            // InvalidOperationException on malformed XML.
            using (Stream Reader = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            {
                return (Data)ser.Deserialize(Reader);
            }

        }

    }
}
