/*
 * Small serializable holders for a rescue's extended fields, its incident time and ID, and its
 * patient demographics; Put adds a field by key or replaces the one already there in the inherited
 * _fields map.
 */
using System;
using System.Security.Cryptography;

namespace AEDManager
{
    [Serializable]
    public class ExtendedData : XMLFieldData
    {
        public void Put(string key, XMLField fld)
        {
            _fields[key] = fld;
        }

        public bool Contains(string key)
        {
            return _fields.ContainsKey(key);
        }
    }

    [Serializable]
    public class IncidentData
    {
        public DateTime IncidentDateTime { get; set; }
        public string IncidentID { get; set; }
    }

    [Serializable]
    public class PatientDemographics
    {
        #region Constructors

        public PatientDemographics()
        {
           
        }
        #endregion
    }
}
