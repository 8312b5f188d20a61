/*
 * Module tab identifiers with fixed values 1 to 4, marked serializable.
 */
using System;

namespace PMSModule
{
    [Serializable]
    public enum ModuleTabName
    {
        PMS = 1,
        EQUIPAGE = 2,
        MRV = 3,
        HSEQ = 4
    }
}
