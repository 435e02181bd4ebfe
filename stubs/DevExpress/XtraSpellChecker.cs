// Stand-in for DevExpress.XtraSpellChecker, which no registry here serves: the spell checker that
// frmSpellCheck uses. It checks the words of a control's text against Hunspell dictionaries, read
// by WeCantSpell.Hunspell, and a custom word list; raises the checker's events; marks the misspelt
// words in a RichTextBox's text; checks again as the user types; and gives a control a menu with
// suggestions and Add to Dictionary.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using WeCantSpell.Hunspell;

namespace DevExpress.XtraSpellChecker
{
	public enum SpellCheckMode { OnDemand, AsYouType }

	public class OptionsSpelling
	{
		public DefaultBoolean IgnoreMixedCaseWords { get; set; }

		public DefaultBoolean IgnoreUpperCaseWords { get; set; }
	}

	public interface ISpellCheckerDictionary
	{
		string DictionaryPath { get; set; }
	}

	/// <summary>A dictionary read from its files, and read again once its DictionaryPath changes.</summary>
	public abstract class SpellCheckerDictionaryBase : ISpellCheckerDictionary
	{
		string loadedPath;

		public string AlphabetPath { get; set; }

		public string CacheKey { get; set; }

		public CultureInfo Culture { get; set; }

		public string DictionaryPath { get; set; }

		public Encoding Encoding { get; set; }

		internal void Refresh()
		{
			if (loadedPath == DictionaryPath)
				return;
			Read();
			loadedPath = DictionaryPath;
		}

		protected abstract void Read();

		internal abstract bool Contains(string word);
	}

	/// <summary>A Hunspell dictionary: the .dic at DictionaryPath and the .aff at GrammarPath.</summary>
	public class SpellCheckerOpenOfficeDictionary : SpellCheckerDictionaryBase
	{
		WordList words;

		public string GrammarPath { get; set; }

		protected override void Read()
		{
			words = WordList.CreateFromFiles(DictionaryPath, GrammarPath);
		}

		internal override bool Contains(string word) => words.Check(word);

		internal IEnumerable<string> Suggest(string word) => words.Suggest(word);
	}

	/// <summary>A word list, one word a line, in the file at DictionaryPath in its Encoding.</summary>
	public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
	{
		readonly HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		protected override void Read()
		{
			words.Clear();
			if (File.Exists(DictionaryPath))
				words.UnionWith(File.ReadAllLines(DictionaryPath, Encoding).Select(line => line.Trim()).Where(line => line != ""));
		}

		internal override bool Contains(string word) => words.Contains(word);

		internal void Add(string word)
		{
			Refresh();
			words.Add(word);
			string text = File.Exists(DictionaryPath) ? File.ReadAllText(DictionaryPath, Encoding) : "";
			File.AppendAllText(DictionaryPath, (text == "" || text.EndsWith("\n") ? "" : "\r\n") + word + "\r\n", Encoding);
		}
	}

	public class DictionaryCollection : Collection<ISpellCheckerDictionary>
	{
		public void AddRange(ISpellCheckerDictionary[] dictionaries)
		{
			foreach (ISpellCheckerDictionary dictionary in dictionaries)
				Add(dictionary);
		}
	}

	public class BeforeCheckEventArgs : EventArgs { }

	public class AfterCheckEventArgs : EventArgs { }

	public class NotInDictionaryWordFoundEventArgs : EventArgs { }

	public class WordAddedEventArgs : EventArgs
	{
		public WordAddedEventArgs(string word)
		{
			Word = word;
		}

		public string Word { get; }
	}

	public class FormShowingEventArgs : EventArgs
	{
		public bool Handled { get; set; }
	}

	public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);

	public delegate void AfterCheckEventHandler(object sender, AfterCheckEventArgs e);

	public delegate void NotInDictionaryWordFoundEventHandler(object sender, NotInDictionaryWordFoundEventArgs e);

	public delegate void WordAddedEventHandler(object sender, WordAddedEventArgs e);

	public delegate void FormShowingEventHandler(object sender, FormShowingEventArgs e);

	public class SpellChecker : Component
	{
		static readonly Regex Words = new Regex(@"[\p{L}\p{N}]+(?:['’][\p{L}\p{N}]+)*");
		readonly List<Control> checkedControls = new List<Control>();

		public SpellChecker(IContainer container)
		{
			container.Add(this);
		}

		public CultureInfo Culture { get; set; }

		public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();

		public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();

		public Control ParentContainer { get; set; }

		public SpellCheckMode SpellCheckMode { get; set; }

		public event BeforeCheckEventHandler BeforeCheck;

		public event NotInDictionaryWordFoundEventHandler NotInDictionaryWordFound;

		public event AfterCheckEventHandler AfterCheck;

		public event FormShowingEventHandler CheckCompleteFormShowing;

		public event WordAddedEventHandler WordAdded;

		public void SetSpellCheckerOptions(Control control, OptionsSpelling options)
		{
			CheckAsYouType(control);
		}

		/// <summary>
		/// A right-click on a word that no dictionary holds gives the control the spelling menu;
		/// elsewhere it keeps the control's own menu.
		/// </summary>
		public void SetShowSpellCheckMenu(Control control, bool show)
		{
			CheckAsYouType(control);
			if (!show)
				return;
			ContextMenu ownMenu = control.ContextMenu;
			control.MouseDown += (sender, e) =>
			{
				if (e.Button == MouseButtons.Right)
					control.ContextMenu = SpellingMenu((TextBoxBase)control, e.Location) ?? ownMenu;
			};
		}

		/// <summary>
		/// Raises BeforeCheck, NotInDictionaryWordFound for each word of the control's text that no
		/// dictionary holds, and AfterCheck; marks those words in a RichTextBox; then raises
		/// CheckCompleteFormShowing, whose handler may suppress the closing message.
		/// </summary>
		public void Check(Control control)
		{
			BeforeCheck?.Invoke(this, new BeforeCheckEventArgs());
			List<Match> misspelt = Misspelt(control.Text);
			foreach (Match word in misspelt)
				NotInDictionaryWordFound?.Invoke(this, new NotInDictionaryWordFoundEventArgs());
			if (control is RichTextBox box)
				Mark(box, misspelt);
			AfterCheck?.Invoke(this, new AfterCheckEventArgs());
			FormShowingEventArgs showing = new FormShowingEventArgs();
			CheckCompleteFormShowing?.Invoke(this, showing);
			if (!showing.Handled)
				MessageBox.Show("The spelling check is complete.", "Spelling");
		}

		void CheckAsYouType(Control control)
		{
			if (checkedControls.Contains(control))
				return;
			checkedControls.Add(control);
			control.TextChanged += (sender, e) =>
			{
				if (SpellCheckMode == SpellCheckMode.AsYouType)
					Check(control);
			};
		}

		/// <summary>
		/// Makes the misspelt words red and underlined and the rest plain, then gives back the
		/// user's caret and selection. Each selection scrolls the box to it, so the box goes to its
		/// end and back up to the line that was at the top before the caret is put back.
		/// </summary>
		static void Mark(RichTextBox box, List<Match> misspelt)
		{
			int start = box.SelectionStart, length = box.SelectionLength, top = box.GetCharIndexFromPosition(Point.Empty);
			box.SelectAll();
			box.SelectionColor = box.ForeColor;
			box.SelectionFont = box.Font;
			Font underlined = new Font(box.Font, FontStyle.Underline);
			foreach (Match word in misspelt)
			{
				box.Select(word.Index, word.Length);
				box.SelectionColor = Color.Red;
				box.SelectionFont = underlined;
			}
			box.Select(box.TextLength, 0);
			box.Select(top, 0);
			box.Select(start, length);
		}

		List<Match> Misspelt(string text)
		{
			List<SpellCheckerDictionaryBase> dictionaries = Dictionaries.OfType<SpellCheckerDictionaryBase>().ToList();
			dictionaries.ForEach(dictionary => dictionary.Refresh());
			return Words.Matches(text ?? "").Cast<Match>()
				.Where(word => !word.Value.Any(char.IsDigit) && !dictionaries.Any(dictionary => dictionary.Contains(word.Value)))
				.ToList();
		}

		/// <summary>
		/// The Hunspell suggestions for the misspelt word at the point (none on a read-only control),
		/// and Add to Dictionary; null where no misspelt word is.
		/// </summary>
		ContextMenu SpellingMenu(TextBoxBase box, System.Drawing.Point point)
		{
			int index = box.GetCharIndexFromPosition(point);
			Match word = Misspelt(box.Text).FirstOrDefault(found => found.Index <= index && index < found.Index + found.Length);
			if (word == null)
				return null;
			ContextMenu menu = new ContextMenu();
			if (!box.ReadOnly)
			{
				foreach (string suggestion in Dictionaries.OfType<SpellCheckerOpenOfficeDictionary>().SelectMany(dictionary => dictionary.Suggest(word.Value)).Distinct())
				{
					menu.MenuItems.Add(suggestion, (item, args) =>
					{
						box.Select(word.Index, word.Length);
						box.SelectedText = suggestion;
					});
				}
				menu.MenuItems.Add("-");
			}
			menu.MenuItems.Add("Add to Dictionary", (item, args) =>
			{
				Dictionaries.OfType<SpellCheckerCustomDictionary>().First().Add(word.Value);
				WordAdded?.Invoke(this, new WordAddedEventArgs(word.Value));
			});
			return menu;
		}
	}
}
