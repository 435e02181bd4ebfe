/*
 * Drives frmSpellCheck through the message loop. NewCheck stores a check and its text, and Open
 * builds the form as Program does. Pump then calls DoEvents until a condition holds, so that the
 * form's timer, the spell checker's TextChanged handler and message-box answers all run on the
 * test thread. Private controls are reached by reflection through their field names. Dictionary
 * settings are tagged with ForEmployee set to the test's tag, and Dispose deletes them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ElreTra;
using SyneVan;
using Xunit;

namespace Tests
{
	/// <summary>
	/// frmSpellCheck, created as Program creates it, on requests stored as the calling program stores
	/// them; run from the output folder, where its Dictionaries are.
	/// </summary>
	public class SpellCheckWindowTests : DatabaseTest, IDisposable
	{
		/// <summary>
		/// Three misspelt occurrences, since "basment" counts twice.
		/// </summary>
		const string Misspelt = "Pleese check the basment and the basment door.";
		readonly string tag = Unique();
		frmSpellCheck form;

		public SpellCheckWindowTests()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		}

		/// <summary>
		/// MaxLength is written into the description too, so a test can check both on the form.
		/// </summary>
		static Guid NewCheck(string text, int maxLength = 500)
		{
			cSpellCheck check = new cSpellCheck();
			check.Blank();
			check.MaxLength = maxLength;
			check.EditDescription = "Work Order " + maxLength;
			check.Status = "NEW";
			check.Commit();
			cSpellCheckText checkText = new cSpellCheckText();
			checkText.Blank();
			checkText.SpellCheckId = check.SpellCheckId;
			checkText.CheckText = text;
			checkText.Commit();
			return check.SpellCheckId;
		}

		/// <summary>
		/// The id may be null or match no check, as the missing-check test needs.
		/// </summary>
		void Open(string id, bool tablet = false)
		{
			cEmployee login = new cEmployee();
			login.Load("UserName = '" + User + "'");
			form = new frmSpellCheck(Server, Database, User, Password, id, login, tablet);
			form.Show();
		}

		/// <summary>Opens the check and waits for the first timer tick, which marks it INP.</summary>
		void OpenAndWait(Guid id, bool tablet = false)
		{
			Open(id.ToString(), tablet);
			Pump(() => Stored(id).Status == "INP");
		}

		/// <summary>
		/// DoEvents lets timers and handlers run between checks; the assert fails the test after
		/// 5000 ms.
		/// </summary>
		static void Pump(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Waits for one more tick of the form's timer, which refreshes the label.</summary>
		void Tick()
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Pumps for a fixed 1100 ms whatever the form's state, rather than waiting on a
			// condition.
			Pump(() => watch.ElapsedMilliseconds > 1100);
		}

		/// <summary>
		/// GetField returns null for an unknown name, so a misspelt field name fails here with a
		/// NullReferenceException.
		/// </summary>
		T Field<T>(string name) => (T)typeof(frmSpellCheck).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

		MemoEdit Memo => Field<MemoEdit>("memoCheckText");

		string Label => Field<LabelControl>("labelHighlightCount2").Text;

		static cSpellCheck Stored(Guid id)
		{
			cSpellCheck check = new cSpellCheck();
			check.Load("SpellCheckId = '" + id + "'");
			return check;
		}

		static string StoredText(Guid id)
		{
			cSpellCheckText text = new cSpellCheckText();
			text.Load("SpellCheckId = '" + id + "'");
			return text.CheckText;
		}

		/// <summary>Points the SpellCheck.CustomDictionary setting at a new word list.</summary>
		string CustomDictionary(string forOffice, string forTablet, params string[] words)
		{
			// The tag and the tablet flag make the file name, so a test's office list and tablet
			// list don't overwrite each other.
			string path = Path.Combine(Path.GetTempPath(), tag + forTablet + ".txt");
			File.WriteAllLines(path, words);
			cFldSysSetting setting = new cFldSysSetting();
			setting.Blank();
			setting.SettingName = "SpellCheck.CustomDictionary";
			setting.SettingValue = path;
			setting.ForOffice = forOffice;
			setting.ForTablet = forTablet;
			setting.ForEmployee = tag;
			setting.Commit();
			return path;
		}

		/// <summary>Answers the next message box with the button that has this text.</summary>
		static void Answer(string button)
		{
			// Must be called before the action that shows the box. A Windows Forms timer keeps
			// ticking inside the box's modal loop, so each tick looks for a button whose text,
			// with "&" removed, matches; it stops and clicks when it finds one.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => !(open is frmSpellCheck)).ToList())
				{
					Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
					if (answer == null)
						continue;
					timer.Stop();
					answer.PerformClick();
				}
			};
			timer.Start();
		}

		void RightClick(string word)
		{
			int index = Memo.Text.IndexOf(word);
			// Index + 1 and the one-pixel offset put the point inside the word, not on its left
			// edge.
			System.Drawing.Point point = Memo.GetPositionFromCharIndex(index + 1);
			// The protected OnMouseDown raises MouseDown, where the spell checker swaps in its
			// menu.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Memo, new object[] { new MouseEventArgs(MouseButtons.Right, 1, point.X + 1, point.Y + 1, 0) });
		}

		/// <summary>
		/// Null when the control has no menu or no item with that text.
		/// </summary>
		MenuItem MenuItem(string text) => Memo.ContextMenu?.MenuItems.Cast<MenuItem>().FirstOrDefault(item => item.Text == text);

		public void Dispose()
		{
			cFldSysSetting settings = new cFldSysSetting();
			settings.Blank();
			settings.CriteriaDelete("ForEmployee = '" + tag + "'");
			if (form != null && !form.IsDisposed)
				form.Dispose();
		}

		[Fact]
		public void OpeningACheckShowsItCountsItsMisspeltWordsAndMarksItInProgress()
		{
			// A length of 60 shows that the check's MaxLength reaches the editor.
			Guid id = NewCheck(Misspelt, 60);
			OpenAndWait(id);
			Assert.Equal(Misspelt, Memo.Text);
			Assert.Equal(60, Memo.MaxLength);
			Assert.Equal("Work Order 60", Field<TextEdit>("textEditDescription2").Text);
			Assert.Equal("3 highlights", Label);
			Assert.Equal(3, Stored(id).HighlightCount);
		}

		[Fact]
		public void TheCountFollowsTheText()
		{
			// One word gives the singular label, and the two appended copies of the same word
			// count separately.
			OpenAndWait(NewCheck("Pleese"));
			Assert.Equal("1 highlight", Label);
			Memo.AppendText(" wrnog, wrnog");
			Tick();
			Assert.Equal("3 highlights", Label);
		}

		[Fact]
		public void TheCustomDictionarySettingReplacesTheWordListsPath()
		{
			// The office list holds "basment", leaving only "Pleese" (1). The tablet list holds
			// "Pleese", leaving "basment" twice (2).
			CustomDictionary("Y", "N", "basment");
			CustomDictionary("N", "Y", "Pleese");
			OpenAndWait(NewCheck(Misspelt));
			Assert.Equal("1 highlight", Label);
			form.Dispose();
			OpenAndWait(NewCheck(Misspelt), true);
			Assert.Equal("2 highlights", Label);
		}

		[Fact]
		public void SaveStoresTheTextCompletesAndBacksUpTheWordList()
		{
			string word = "zq" + tag;
			CustomDictionary("Y", "N", word);
			Guid id = NewCheck(Misspelt);
			OpenAndWait(id);
			// One highlight remains: "basment". The tagged word is in the list, so Save backs it
			// up under the login's user name.
			Memo.Text = "Please check the basment, " + word + ".";
			Field<SimpleButton>("buttonSave2").PerformClick();
			Assert.True(form.IsDisposed);
			Assert.Equal("Please check the basment, " + word + ".", StoredText(id));
			Assert.Equal(new object[] { "COM", 1 }, new object[] { Stored(id).Status, Stored(id).HighlightCount });
			cSpellCheckCustom custom = new cSpellCheckCustom();
			custom.Load("CustomText = '" + word + "'");
			Assert.Equal(User, custom.Username);
		}

		[Fact]
		public void CancelAsksWhenTheTextChangedAndCompletesWithoutSaving()
		{
			Guid id = NewCheck(Misspelt);
			OpenAndWait(id);
			Memo.AppendText(" More.");
			// Answering No keeps the form open and the check in progress.
			Answer("No");
			Field<SimpleButton>("buttonCancel2").PerformClick();
			Assert.False(form.IsDisposed);
			Assert.Equal("INP", Stored(id).Status);

			// With the text back as loaded, Cancel closes without asking and completes with the
			// stored text and count.
			Memo.Text = Misspelt;
			Field<SimpleButton>("buttonCancel2").PerformClick();
			Assert.True(form.IsDisposed);
			Assert.Equal(Misspelt, StoredText(id));
			Assert.Equal(new object[] { "COM", 3 }, new object[] { Stored(id).Status, Stored(id).HighlightCount });
		}

		[Fact]
		public void AnUnknownOrMissingCheckWarnsAndCloses()
		{
			// An id that no check has and a null id each bring up a warning, answered OK, after
			// which the form closes itself.
			foreach (string id in new[] { Guid.NewGuid().ToString(), null })
			{
				Answer("OK");
				Open(id);
				Pump(() => form.IsDisposed);
			}
		}

		[Fact]
		public void AddToDictionaryCountsTheWordAsSpeltAndSaveBacksItUp()
		{
			// An empty list. Adding "basment" writes it to the file and removes both occurrences,
			// leaving one highlight.
			string path = CustomDictionary("Y", "N");
			Guid id = NewCheck(Misspelt);
			OpenAndWait(id);
			RightClick("basment");
			MenuItem("Add to Dictionary").PerformClick();
			Tick();
			Assert.Equal("1 highlight", Label);
			Assert.Contains("basment", File.ReadAllLines(path));
			Field<SimpleButton>("buttonSave2").PerformClick();
			cSpellCheckCustom custom = new cSpellCheckCustom();
			custom.Load("CustomText = 'basment'");
			Assert.False(custom.EOF());
		}

		[Fact]
		public void ASuggestionReplacesTheWord()
		{
			OpenAndWait(NewCheck(Misspelt));
			RightClick("Pleese");
			MenuItem("Please").PerformClick();
			Tick();
			Assert.Equal("Please check the basment and the basment door.", Memo.Text);
			Assert.Equal("2 highlights", Label);
			// A correctly spelt word gives no spelling menu, so the control keeps its own, which
			// is empty here.
			RightClick("check");
			Assert.Null(MenuItem("Add to Dictionary"));
		}
	}
}
