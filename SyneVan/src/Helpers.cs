using ElreTra;
using System.IO;

namespace SyneVan
{
	public static class Helpers
	{
		/// <summary>
		/// Backs the custom word list in the file at path up to SpellCheckCustom.
		/// </summary>
		public static void backupCustomDictionary(string username, int employeeId, string path)
		{
			new cSpellCheckCustom().UpdateDictionary(File.ReadAllText(path), username, employeeId);
		}
	}
}
