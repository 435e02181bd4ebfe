/*
 * Logs in with the server, database, user and password arguments, loads that user's employee row,
 * and opens the spell-check window on the optional check id and tablet flag.
 */
using ElreTra;
using System;
using System.Windows.Forms;

namespace SyneVan
{
	static class Program
	{
		/// <summary>
		/// SyneVan.exe server database user password spellCheckId [tablet]
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			cEmployee login = new cEmployee();
			login.Login(args[0], args[1], args[2], args[3]);
			// Doubling each quote keeps an apostrophe in the user name inside the SQL literal.
			login.Load("UserName = '" + args[2].Replace("'", "''") + "'", 0);
			Application.EnableVisualStyles();
			Application.Run(new frmSpellCheck(args[0], args[1], args[2], args[3], args.Length > 4 ? args[4] : null, login, args.Length > 5 && args[5] == "tablet"));
		}
	}
}
