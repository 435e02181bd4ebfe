using System;
using ElreTra;

// Logs in with its arguments (server database user password), commits an employee, loads it back
// and prints it.
class Program
{
	static void Main(string[] args)
	{
		cEmployee employee = new cEmployee();
		employee.Login(args[0], args[1], args[2], args[3]);
		employee.Blank();
		employee.FirstName = "Grace";
		employee.LastName = "O'Neil";
		employee.UserName = "goneil";
		employee.AllowLogin = "Y";
		employee.Commit();

		cEmployee loaded = new cEmployee();
		loaded.Load("EmployeeId = " + employee.EmployeeId);
		Console.WriteLine(loaded.ColumnHeading());
		Console.WriteLine(loaded.ColumnList());
	}
}
