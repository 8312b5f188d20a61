/*
 * Carries a ship setting's Prefix in serialized packages, in addition to what the ManagedByCompany
 * base holds.
 */
using System;
using System.Xml.Serialization;
using ImportExport.SerializableEntities;

namespace ImportExport.SerializableEntities
{
    public class SerializableShipSetting : ManagedByCompany
    {
        public String Prefix { get; set; }
    }
}
