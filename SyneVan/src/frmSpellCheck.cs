/*
 * Loads a spell-check record and its text by id, shows the text in a memo checked as you type, and
 * writes the status back. Load fills the form and starts a one-second timer. Each tick refreshes
 * the highlight label and sets the record to "INP" the first time its status differs, or closes
 * the form when loading failed. The spell checker's events reset and count unknown words on each
 * check. That count is stored on the record when Save or Cancel sets the status to "COM". Save
 * also commits the edited text, and both paths back up the custom dictionary file before closing.
 */
using ElreTra;
using System;
using System.Windows.Forms;

namespace SyneVan
{
	

	public partial class frmSpellCheck : Form
	{
		#region Properties And Variable
		string orginalText;
		string editText;
		bool counting;
		int highlightCount;
		string server;
		string database;
		string username;
		string password;
		string spellCheckId;
		bool unLoad = false;
		cEmployee login;
		DateTime lastSave;
		bool tabletMode;
		cSpellCheck sc;
		cSpellCheckText scText;
		#endregion

		#region Creation
		public frmSpellCheck(string s, string d, string u, string p, string id, cEmployee e, bool tablet)
		{
			InitializeComponent();
			server = s;
			database = d;
			username = u;
			password = p;
			spellCheckId = id;
			login = e;
			lastSave = DateTime.Now;
			tabletMode = tablet;
		}

		private void frmSpellCheck_Load(object sender, EventArgs e)
		{
			sc = new cSpellCheck();
			scText = new cSpellCheckText();
			// Quotes are doubled so an id holding an apostrophe stays inside the filter literal,
			// and a null id is treated as empty.
			sc.Load("SpellCheckId = '" + (spellCheckId ?? "").Replace("'", "''") + "'", 0);
			// On either lookup failure the form is not closed here; unLoad makes the first timer
			// tick close it.
			if (sc.EOF())
			{
				MessageBox.Show("SyneVan Could Not Locate Requested Check.  Contact Technicial Support", "Invalid Check Request", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				unLoad = true;
				timer1.Enabled = true;
			}
			else
			{
				scText.Load("SpellCheckId = '" + sc.SpellCheckId + "'", 0);
				if (scText.EOF())
				{
					MessageBox.Show("SyneVan Could Not Locate Requested Check.  Contact Technicial Support", "Invalid Check Request", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					unLoad = true;
					timer1.Enabled = true;
				}
				else
				{
					// populate the form
					memoCheckText.Properties.MaxLength = sc.MaxLength;
					memoCheckText.Text = scText.CheckText;
					textEditDescription2.Text = sc.EditDescription;
					// set the dictionary path if provided.
					cFldSysSetting custDic = new cFldSysSetting();
					// The row is picked by tabletMode. Only a found, non-empty value replaces the
					// path of Dictionaries[1], the custom dictionary added second in
					// InitializeComponent; otherwise the designer path stays.
					if (tabletMode)
						custDic.Load("SettingName = 'SpellCheck.CustomDictionary' AND ForTablet = 'Y'", 0);
					else
						custDic.Load("SettingName = 'SpellCheck.CustomDictionary' AND ForOffice = 'Y'", 0);
					if (!custDic.EOF())
					{
						if (custDic.SettingValue != "")
						{
							spellChecker1.Dictionaries[1].DictionaryPath = custDic.SettingValue;
						}
					}
	
					// The explicit Check computes highlights and highlightCount for the loaded
					// text before the first tick shows the count.
					spellChecker1.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;
					spellChecker1.Check(memoCheckText);
					// Puts the caret at the start with nothing selected.
					memoCheckText.Select(0, 0);
					timer1.Enabled = true;
				}
			}
		}

		private void memoCheckText_Enter(object sender, EventArgs e)
		{

		}
		#endregion




		#region Spell Checker Actions
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Check if changed since last save and prompt to confirm closure
			if (scText.CheckText != memoCheckText.Text)
			{
				// The default button is No, so pressing Enter keeps the form open and leaves the
				// record untouched.
				if (MessageBox.Show("You Have Made Changes.  Are You Sure You Want To Exit Without Saving?", "Changes Made", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return;
				}
			}
			// mark spell check as completed and record highlights count
			sc.Status = "COM";
			sc.StatusTs = DateTime.Now;
			sc.HighlightCount = highlightCount;
			sc.Commit();
			// Uses the custom dictionary path, which Load may have overridden.
			Helpers.backupCustomDictionary(username, login.EmployeeId, spellChecker1.Dictionaries[1].DictionaryPath);
			this.Close();
		}

		/// <summary>
		/// The count restarts at zero on each check, so it reflects only the latest pass and not a
		/// running total.
		/// </summary>
		private void spellChecker1_BeforeCheck(object sender, DevExpress.XtraSpellChecker.BeforeCheckEventArgs e)
		{
			counting = true;
			highlightCount = 0;
		}

		private void spellChecker1_NotInDictionaryWordFound(object sender, DevExpress.XtraSpellChecker.NotInDictionaryWordFoundEventArgs e)
		{
			// Called once per unknown word found during a check.
			highlightCount++;
		}

		private void spellChecker1_AfterCheck(object sender, DevExpress.XtraSpellChecker.AfterCheckEventArgs e)
		{
			counting = false;
		}
		# endregion

		#region Display Controls
		private void UpdateControls()
		{
			// Pluralizes the label, so 1 gives "1 highlight" and 3 gives "3 highlights".
			labelHighlightCount2.Text = String.Format("{0} highlight{1}", highlightCount, highlightCount == 1 ? "" : "s");
			if (sc.Status != "INP")
			{
				// The timer is stopped while committing so no tick runs during the commit. Once
				// the status is "INP", later ticks only refresh the label.
				timer1.Enabled = false;
				sc.Status = "INP";
				sc.StatusTs = DateTime.Now;
				sc.HighlightCount = highlightCount;
				sc.Commit();
				timer1.Enabled = true;
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// unLoad is set only by the failure branches in Load.
			if (unLoad)
			{
				timer1.Enabled = false;
				this.Close();
			}
			else
				UpdateControls();
		}

		
		private void memoCheckText_EditValueChanged(object sender, EventArgs e)
		{

		}
		#endregion

		#region Cleanup
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Save changes
			scText.CheckText = memoCheckText.Text;
			scText.Commit();
			sc.Status = "COM";
			sc.StatusTs = DateTime.Now;
			sc.HighlightCount = highlightCount;
			sc.Commit();
			Helpers.backupCustomDictionary(username, login.EmployeeId, spellChecker1.Dictionaries[1].DictionaryPath);
			this.Close();
		}
		#endregion

		private void spellChecker1_WordAdded(object sender, DevExpress.XtraSpellChecker.WordAddedEventArgs e)
		{
			// Rechecks after a word is added to a dictionary, so its highlights and the count are
			// recomputed.
			spellChecker1.Check(memoCheckText);
		}

		private void spellChecker1_CheckCompleteFormShowing(object sender, DevExpress.XtraSpellChecker.FormShowingEventArgs e)
		{
			// Suppress Default Form Since We Have Highlight Count In It
			e.Handled = true;
		}

		private void labelHighlightCount_Click(object sender, EventArgs e)
		{

		}
	}
}
