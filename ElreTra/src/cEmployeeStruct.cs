/*
 * A plain value type grouping one employee's fields: integer identifiers, text fields, a decimal
 * cost and two schedule times held as strings. Because it is a struct, assigning it copies every
 * field at once. Yes/no-style values such as AllowLogin, Administrator and DeletedFlag are kept as
 * strings.
 */
namespace ElreTra
{
    internal struct cEmployeeStruct
    {
        public int EmployeeId;
        public int CompanyId;
        public int BranchId;
        public string EmployeeCode;
        public string FirstName;
        public string LastName;
        public string EmailAddress;
        public string UserName;
        public string Password;
        public string AllowLogin;
        public string Administrator;
        public string JobTitle;
        public string Department;
        public string SubContractor;
        public string Phone;
        public string ViewOnly;
        public int DefaultFileTypeId;
        public decimal HourlyCost;
        public string AuthUsername;
        public string AuthPassword;
        public string DeletedFlag;
        public string FldWorkOrderPrefix;
        public string MobileUser;
        public int EmployeeRoleId;
        public int ReportsToId;
        public string EmployeeStatus;
        public int CallCentreId;
        public int DispatchCentreId;
        public string SchedTimeStart;
        public string SchedTimeEnd;
    }
}
