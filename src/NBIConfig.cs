/*
 * Wraps the NormalizeBI root object. NBIConfigXML serializes and deserializes only the NBI
 * property, not this wrapper.
 */
using System;
using System.Xml.Serialization;
using bms.Common.Configuration;
using bms.Common.Util;
using bms.Common.Model;

namespace SOLDERA.NormalizeBI.Model
{
    [Serializable]
    [XmlRoot(IsNullable = true)]
    public class NBIConfig
    {
        private NormalizeBI nbi;

        public NormalizeBI NBI
        {
            get { return nbi; }
            set { nbi = value; }
        }
    }
}
