/*
 * Value type holding one setting's Guid key, name, value, string flags and employee id.
 */
using System;

namespace ElreTra
{
    internal struct cFldSysSettingStruct
    {
        public Guid FldSysSettingId;
        public string SettingName;
        public string SettingValue;
        public string ForOffice;
        public string ForTablet;
        public string ForEmployee;
        public int EmployeeId;
    }
}
