/*
 * Runs the ElreTra business objects against the live database that DatabaseTest logs in to. Each
 * test builds rows through Blank, property sets and Commit, and tags them with a Unique value so
 * that its criteria match only its own rows. It then reloads them through Load with a SQL criteria
 * string and walks the result with EOF, MoveNext and ItemSet. The last test commits nothing and
 * checks only the in-memory state and the command text an object builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using ElreTra;
using Xunit;

namespace Tests
{
	public class BusinessObjectTests : DatabaseTest
	{
		/// <summary>
		/// ForTablet is always "N" here, so the mass-edit test can see which rows it changed.
		/// </summary>
		static cFldSysSetting NewSetting(string name, string value, string forOffice = "N")
		{
			cFldSysSetting setting = new cFldSysSetting();
			setting.Blank();
			setting.SettingName = name;
			setting.SettingValue = value;
			setting.ForOffice = forOffice;
			setting.ForTablet = "N";
			setting.Commit();
			return setting;
		}

		/// <summary>
		/// The step calls ItemSet after MoveNext, as every walk in these tests does, so the body
		/// reads the row the cursor now points at.
		/// </summary>
		static List<string> Values(cFldSysSetting settings)
		{
			List<string> values = new List<string>();
			for (; !settings.EOF(); settings.MoveNext(), settings.ItemSet())
				values.Add(settings.SettingValue);
			return values;
		}

		[Fact]
		public void LoadByCriteriaAndTopWalksTheRows()
		{
			// The rows go in as b, c, a, so the sorted result shows that ORDER BY, not insertion
			// order, sets the order.
			string tag = Unique();
			foreach (string value in new[] { "b", "c", "a" })
				NewSetting(tag, value);
			cFldSysSetting settings = new cFldSysSetting();

			settings.Load("SettingName = '" + tag + "' ORDER BY SettingValue");
			Assert.Equal(new[] { "a", "b", "c" }, Values(settings));

			// The second argument caps the row count; getting a and b shows the cap applies after
			// the sort.
			settings.Load("SettingName = '" + tag + "' ORDER BY SettingValue", 2);
			Assert.Equal(new[] { "a", "b" }, Values(settings));

			// A criteria matching nothing leaves EOF true and the properties blank: an empty Guid
			// and an empty string.
			settings.Load("SettingName = 'none " + tag + "'");
			Assert.True(settings.EOF());
			Assert.Equal(Guid.Empty, settings.FldSysSettingId);
			Assert.Equal("", settings.SettingValue);

			// MovePrevious before the first row stays there.
			settings.MovePrevious();
			// The same MovePrevious-on-empty check is repeated on three object types.
			settings.ItemSet();
			Assert.True(settings.EOF());
			cEmployee employee = new cEmployee();
			employee.Load("UserName = 'none " + tag + "'");
			employee.MovePrevious();
			employee.ItemSet();
			Assert.True(employee.EOF());
			cSpellCheckText text = new cSpellCheckText();
			text.Load("CheckText = 'none " + tag + "'");
			text.MovePrevious();
			text.ItemSet();
			Assert.True(text.EOF());
		}

		[Fact]
		public void CommitInsertsUnderTheServersIdThenUpdates()
		{
			cEmployee employee = new cEmployee();
			employee.Blank();
			employee.UserName = Unique();
			employee.LastName = "O'Neil";
			employee.HourlyCost = 12.5m;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE, 12.5 prints as "12,5"; the reload below equals 12.5m only if Commit
			// writes the value with a period.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); // a comma decimal separator
			try { employee.Commit(); }
			finally { Thread.CurrentThread.CurrentCulture = culture; }
			// An int key is assigned by the server on insert, so it is above zero only after
			// Commit.
			Assert.True(employee.EmployeeId > 0);

			cEmployee loaded = new cEmployee();
			loaded.Load("EmployeeId = " + employee.EmployeeId);
			Assert.Equal("O'Neil", loaded.LastName);
			Assert.Equal(12.5m, loaded.HourlyCost);
			// Committing a loaded object updates its row: the reload finds one row under the same
			// id.
			loaded.LastName = "Moss";
			loaded.Commit();
			loaded.Load("UserName = '" + employee.UserName + "'");
			Assert.Equal(1, loaded.ListCount());
			Assert.Equal(employee.EmployeeId, loaded.EmployeeId);
			Assert.Equal("Moss", loaded.LastName);

			// A Guid-keyed object with no fields set still commits and receives a non-empty id.
			cSpellCheck check = new cSpellCheck();
			check.Blank();
			check.Commit();
			Assert.NotEqual(Guid.Empty, check.SpellCheckId);
		}

		[Fact]
		public void DeleteCriteriaDeleteAndSoftDelete()
		{
			string tag = Unique();
			foreach (string value in new[] { "a", "b", "c" })
				NewSetting(tag, value);
			cFldSysSetting settings = new cFldSysSetting();
			settings.Load("SettingName = '" + tag + "' AND SettingValue = 'a'");
			// Delete removes the loaded row and CriteriaDelete removes the rows its criteria
			// match, so only "c" remains.
			settings.Delete();
			settings.CriteriaDelete("SettingName = '" + tag + "' AND SettingValue = 'b'");
			settings.Load("SettingName = '" + tag + "'");
			Assert.Equal(new[] { "c" }, Values(settings));

			cEmployee employee = new cEmployee();
			employee.Blank();
			employee.UserName = tag;
			employee.Commit();
			employee.Load("UserName = '" + tag + "'");
			// Delete(false) keeps the row with DeletedFlag "Y", so Load still finds it until
			// CriteriaDelete removes it.
			employee.Delete(false);
			employee.Load("UserName = '" + tag + "'");
			Assert.Equal("Y", employee.DeletedFlag);
			employee.CriteriaDelete("UserName = '" + tag + "'");
			employee.Load("UserName = '" + tag + "'");
			Assert.True(employee.EOF());
		}

		[Fact]
		public void MassEditChangesOnlyTheEditedColumnsOfTheMatchingRows()
		{
			string tag = Unique();
			// Both rows start with ForOffice "Y", so the check can show that the mass edit leaves
			// it alone.
			NewSetting(tag, "a", "Y");
			NewSetting(tag, "b", "Y");
			cFldSysSetting edit = new cFldSysSetting();
			edit.Blank();
			// Only ForTablet is set between MassEditStart and MassEditCommit. The other columns
			// keep their values even though this object was blanked, and the criteria limit the
			// change to row "a".
			edit.MassEditStart();
			edit.ForTablet = "Y";
			edit.MassEditCommit("SettingName = '" + tag + "' AND SettingValue = 'a'");
			edit.MassEditEnd();

			cFldSysSetting settings = new cFldSysSetting();
			settings.Load("SettingName = '" + tag + "' ORDER BY SettingValue");
			Assert.Equal(new[] { "Y", "Y", "a" }, new[] { settings.ForTablet, settings.ForOffice, settings.SettingValue });
			settings.MoveNext();
			settings.ItemSet();
			Assert.Equal(new[] { "N", "Y", "b" }, new[] { settings.ForTablet, settings.ForOffice, settings.SettingValue });
		}

		[Fact]
		public void TransactionsSpanBusinessObjects()
		{
			string tag = Unique();
			cEmployee employee = new cEmployee();
			// The setting that NewSetting commits through another object joins this transaction,
			// so RollbackTrans removes both rows, though the Load inside the transaction still
			// sees the employee.
			employee.BeginTrans();
			employee.Blank();
			employee.UserName = tag;
			employee.Commit();
			NewSetting(tag, "a");
			employee.Load("UserName = '" + tag + "'");
			Assert.False(employee.EOF());
			employee.RollbackTrans();

			cFldSysSetting settings = new cFldSysSetting();
			settings.Load("SettingName = '" + tag + "'");
			Assert.True(settings.EOF());
			employee.Load("UserName = '" + tag + "'");
			Assert.True(employee.EOF());

			// This time settings begins the transaction and the employee's Commit joins it, and
			// CommitTrans keeps both rows.
			settings.BeginTrans();
			NewSetting(tag, "b");
			employee.UserName = tag;
			employee.Commit();
			settings.CommitTrans();
			settings.Load("SettingName = '" + tag + "'");
			Assert.Equal(new[] { "b" }, Values(settings));
			employee.Load("UserName = '" + tag + "'");
			Assert.False(employee.EOF());
		}

		[Fact]
		public void LoadDeletesAndLoadInsertsUpdatesReadTheAuditWindow()
		{
			// The window runs from one minute before the commit to one minute after, in UTC.
			DateTime from = DateTime.UtcNow.AddMinutes(-1);
			cSpellCheckText text = new cSpellCheckText();
			text.Blank();
			text.CheckText = Unique();
			text.SetUserID(7);
			text.Commit();
			Guid id = text.SpellCheckTextId;
			DateTime to = DateTime.UtcNow.AddMinutes(1);

			cSpellCheckText found = new cSpellCheckText();
			// The audit records the object's own user id.
			found.Load("SpellCheckTextId IN (SELECT SpellCheckTextId FROM zzSpellCheckText WHERE zzUID = 7)");
			Assert.Contains(id, Ids(found));
			found.LoadInsertsUpdates(from, to);
			Assert.Contains(id, Ids(found));
			// A window starting after the commit misses the row.
			found.LoadInsertsUpdates(to, to.AddMinutes(1));
			Assert.DoesNotContain(id, Ids(found));

			text.Load("SpellCheckTextId = '" + id + "'");
			// After Delete, the row shows in the deletes for the window and no longer in its
			// inserts and updates.
			text.Delete();
			found.LoadDeletes(from, to);
			Assert.Contains(id, Ids(found));
			found.LoadInsertsUpdates(from, to);
			Assert.DoesNotContain(id, Ids(found));
		}

		static List<Guid> Ids(cSpellCheckText texts)
		{
			List<Guid> ids = new List<Guid>();
			for (; !texts.EOF(); texts.MoveNext(), texts.ItemSet())
				ids.Add(texts.SpellCheckTextId);
			return ids;
		}

		[Fact]
		public void UpdateDictionaryAddsNewWordsAndGetDictionaryListsThoseNotExcluded()
		{
			// The word list repeats kept and mixes CRLF and LF endings, so Assert.Single shows
			// both that the duplicate is added once and that both endings split words.
			string kept = "kept" + Unique(), excluded = "excluded" + Unique();
			cSpellCheckCustom custom = new cSpellCheckCustom();
			custom.UpdateDictionary(kept + "\r\n" + excluded + "\n" + kept + "\r\n", "tester", 7);
			custom.Load("CustomText = '" + excluded + "'");
			Assert.Equal(new[] { "tester", "N" }, new[] { custom.Username, custom.Exclude });
			// Marking a word Exclude "Y" drops it from GetDictionary, which joins the words with
			// CRLF.
			custom.Exclude = "Y";
			custom.Commit();

			string[] words = custom.GetDictionary().Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.Single(words, kept);
			Assert.DoesNotContain(excluded, words);
		}

		[Fact]
		public void InMemoryEditUndoAndCommands()
		{
			// Blank makes the object new, and editing a property after Edit makes it dirty.
			cSpellCheck check = new cSpellCheck();
			check.Blank();
			Assert.True(check.bNew());
			check.Edit();
			check.EditDescription = "It's new";
			Assert.True(check.bDirty());
			// A new object's command carries the empty Guid as its id, and the apostrophe in the
			// description is doubled.
			Assert.StartsWith("EXEC zsp_SpellCheckCommit '" + Guid.Empty + "', Null, Null, '', '', 0, 'It''s new', ", check.GetCommitCommand());
			Assert.StartsWith("EXEC zsp_SpellCheckDelete '" + Guid.Empty + "', ", check.GetDeleteCommand());
			// Twelve columns, split on tabs, in both the heading and the value list.
			Assert.Equal(12, check.ColumnHeading().Split('\t').Length);
			Assert.Equal(12, check.ColumnList().Split('\t').Length);
			// A ", " inside a value stays in its column.
			cSpellCheckText text = new cSpellCheckText();
			text.Blank();
			text.CheckText = "Yes, done";
			Assert.Equal(Guid.Empty + "\t" + Guid.Empty + "\tYes, done", text.ColumnList());
			// Undo clears the dirty flag and puts the description back to its blank value.
			check.Undo();
			Assert.False(check.bDirty());
			Assert.Equal("", check.EditDescription);
		}
	}
}
