/*
 * Wraps one rescue's AEDRescueData for saving to a file, and links it both ways: the data points
 * to this wrapper, and this wrapper points to its AED. Before the base class saves, the first save
 * sets Created and each later save sets LastModified.
 */
using System;
using System.Xml.Serialization;

namespace AEDManager
{
    public class AEDRescue : BackedByFile
    {
        AED _aed;
        AEDRescueData _data;

        public AEDRescue()
        {
            _data = new AEDRescueData();

            // start at rescue number 0
            _data.RescueNum = 0;
        }

        /// <summary>
        /// The setter also points the data's Parent back here, which in turn relinks each of the
        /// data's events.
        /// </summary>
        public AEDRescueData Data  
        {
            get { return _data; }
            set 
            { 
                _data = value;
                _data.Parent = this;
            }
        }

        [XmlIgnore]
        public AED Parent  
        {
            get { return _aed; }
            set { _aed = value; }
        }

        public override void SaveToDisk()
        {
            if (_data.Created == null)
            {
                _data.Created = DateTime.Now;
            }
            else
            {
                _data.LastModified = DateTime.Now;
            }
            base.SaveToDisk();
        }       
    } 
}
