/*
 * Serializable snapshot of machine details (OS parameters, hardware ids, computer name) with a
 * reason code and generation time; as plain auto-properties they raise no PropertyChanged despite
 * the base class.
 */
using System;
using System.Collections.Generic;

using BaseLib.OS;
using BaseLib.Services;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class RequestInfo : NotifyPropertyChanged
    {
        public List<Parameter> OSInfo{ get; set; }
        public string MotherboardId { get; set; }
        public string CpuId { get; set; }
        public string ProductId { get; set; }
        public string ComputerName { get; set; }
        public int Reason { get; set; }
        public DateTime GenerateDate { get; set; }
    }
}
