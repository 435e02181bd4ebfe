namespace SyneVan
{
	partial class frmSpellCheck
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary spellCheckerOpenOfficeDictionary1 = new DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary();
			DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary spellCheckerCustomDictionary1 = new DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary();
			DevExpress.XtraSpellChecker.OptionsSpelling optionsSpelling1 = new DevExpress.XtraSpellChecker.OptionsSpelling();
			DevExpress.XtraSpellChecker.OptionsSpelling optionsSpelling2 = new DevExpress.XtraSpellChecker.OptionsSpelling();
			this.spellChecker1 = new DevExpress.XtraSpellChecker.SpellChecker(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
			this.memoCheckText = new DevExpress.XtraEditors.MemoEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelHighlightCount2 = new DevExpress.XtraEditors.LabelControl();
			this.textEditDescription2 = new DevExpress.XtraEditors.TextEdit();
			this.buttonSave2 = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel2 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
			this.splitContainerControl1.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
			this.splitContainerControl1.Panel2.SuspendLayout();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).BeginInit();
			this.splitContainerControl2.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).BeginInit();
			this.splitContainerControl2.Panel2.SuspendLayout();
			this.splitContainerControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoCheckText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription2.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// spellChecker1
			// 
			this.spellChecker1.Culture = new System.Globalization.CultureInfo("en-CA");
			spellCheckerOpenOfficeDictionary1.AlphabetPath = "";
			spellCheckerOpenOfficeDictionary1.CacheKey = null;
			spellCheckerOpenOfficeDictionary1.Culture = new System.Globalization.CultureInfo("en-CA");
			spellCheckerOpenOfficeDictionary1.DictionaryPath = "Dictionaries\\en_CA.dic";
			spellCheckerOpenOfficeDictionary1.Encoding = System.Text.Encoding.GetEncoding(1252);
			spellCheckerOpenOfficeDictionary1.GrammarPath = "Dictionaries\\en_CA.aff";
			spellCheckerCustomDictionary1.AlphabetPath = "";
			spellCheckerCustomDictionary1.CacheKey = null;
			spellCheckerCustomDictionary1.Culture = new System.Globalization.CultureInfo("en-CA");
			spellCheckerCustomDictionary1.DictionaryPath = "Dictionaries\\CustomEnglishCanada.txt";
			spellCheckerCustomDictionary1.Encoding = System.Text.Encoding.GetEncoding(1252);
			this.spellChecker1.Dictionaries.AddRange(new DevExpress.XtraSpellChecker.ISpellCheckerDictionary[] {
            spellCheckerOpenOfficeDictionary1,
            spellCheckerCustomDictionary1});
			this.spellChecker1.OptionsSpelling.IgnoreMixedCaseWords = DevExpress.Utils.DefaultBoolean.False;
			this.spellChecker1.OptionsSpelling.IgnoreUpperCaseWords = DevExpress.Utils.DefaultBoolean.False;
			this.spellChecker1.ParentContainer = null;
			this.spellChecker1.CheckCompleteFormShowing += new DevExpress.XtraSpellChecker.FormShowingEventHandler(this.spellChecker1_CheckCompleteFormShowing);
			this.spellChecker1.NotInDictionaryWordFound += new DevExpress.XtraSpellChecker.NotInDictionaryWordFoundEventHandler(this.spellChecker1_NotInDictionaryWordFound);
			this.spellChecker1.BeforeCheck += new DevExpress.XtraSpellChecker.BeforeCheckEventHandler(this.spellChecker1_BeforeCheck);
			this.spellChecker1.AfterCheck += new DevExpress.XtraSpellChecker.AfterCheckEventHandler(this.spellChecker1_AfterCheck);
			this.spellChecker1.WordAdded += new DevExpress.XtraSpellChecker.WordAddedEventHandler(this.spellChecker1_WordAdded);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.IsSplitterFixed = true;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Controls.Add(this.labelHighlightCount2);
			this.splitContainerControl1.Panel2.Controls.Add(this.panelControl1);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(778, 563);
			this.splitContainerControl1.SplitterPosition = 42;
			this.splitContainerControl1.TabIndex = 1;
			// 
			// splitContainerControl2
			// 
			this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl2.Horizontal = false;
			this.splitContainerControl2.IsSplitterFixed = true;
			this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl2.Name = "splitContainerControl2";
			// 
			// splitContainerControl2.Panel1
			// 
			this.splitContainerControl2.Panel1.Controls.Add(this.textEditDescription2);
			this.splitContainerControl2.Panel1.Text = "Panel1";
			// 
			// splitContainerControl2.Panel2
			// 
			this.splitContainerControl2.Panel2.Controls.Add(this.memoCheckText);
			this.splitContainerControl2.Panel2.Text = "Panel2";
			this.splitContainerControl2.Size = new System.Drawing.Size(778, 511);
			this.splitContainerControl2.SplitterPosition = 26;
			this.splitContainerControl2.TabIndex = 0;
			// 
			// memoCheckText
			// 
			this.memoCheckText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoCheckText.EditValue = "";
			this.memoCheckText.Location = new System.Drawing.Point(0, 0);
			this.memoCheckText.Name = "memoCheckText";
			this.memoCheckText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.memoCheckText.Properties.Appearance.Options.UseFont = true;
			this.spellChecker1.SetShowSpellCheckMenu(this.memoCheckText, true);
			this.memoCheckText.Size = new System.Drawing.Size(778, 475);
			this.spellChecker1.SetSpellCheckerOptions(this.memoCheckText, optionsSpelling1);
			this.memoCheckText.TabIndex = 1;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.buttonCancel2);
			this.panelControl1.Controls.Add(this.buttonSave2);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl1.Location = new System.Drawing.Point(542, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(236, 42);
			this.panelControl1.TabIndex = 0;
			// 
			// labelHighlightCount2
			// 
			this.labelHighlightCount2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.labelHighlightCount2.Appearance.Options.UseFont = true;
			this.labelHighlightCount2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelHighlightCount2.Location = new System.Drawing.Point(12, 11);
			this.labelHighlightCount2.Name = "labelHighlightCount2";
			this.labelHighlightCount2.Size = new System.Drawing.Size(136, 19);
			this.labelHighlightCount2.TabIndex = 1;
			this.labelHighlightCount2.Text = "0 highlights";
			// 
			// textEditDescription2
			// 
			this.textEditDescription2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditDescription2.EditValue = "Work Order 00456 Dispatch Instructions";
			this.textEditDescription2.Location = new System.Drawing.Point(0, 0);
			this.textEditDescription2.Name = "textEditDescription2";
			this.textEditDescription2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.textEditDescription2.Properties.Appearance.Options.UseFont = true;
			this.textEditDescription2.Properties.Appearance.Options.UseTextOptions = true;
			this.textEditDescription2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.textEditDescription2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.textEditDescription2.Properties.ReadOnly = true;
			this.spellChecker1.SetShowSpellCheckMenu(this.textEditDescription2, true);
			this.textEditDescription2.Size = new System.Drawing.Size(778, 24);
			this.spellChecker1.SetSpellCheckerOptions(this.textEditDescription2, optionsSpelling2);
			this.textEditDescription2.TabIndex = 2;
			this.textEditDescription2.TabStop = false;
			// 
			// buttonSave2
			// 
			this.buttonSave2.Location = new System.Drawing.Point(56, 9);
			this.buttonSave2.Name = "buttonSave2";
			this.buttonSave2.Size = new System.Drawing.Size(80, 25);
			this.buttonSave2.TabIndex = 0;
			this.buttonSave2.Text = "Save";
			this.buttonSave2.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel2
			// 
			this.buttonCancel2.Location = new System.Drawing.Point(142, 9);
			this.buttonCancel2.Name = "buttonCancel2";
			this.buttonCancel2.Size = new System.Drawing.Size(80, 25);
			this.buttonCancel2.TabIndex = 1;
			this.buttonCancel2.Text = "Cancel";
			this.buttonCancel2.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// frmSpellCheck
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(778, 563);
			this.ControlBox = false;
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "frmSpellCheck";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SyneVan";
			this.Load += new System.EventHandler(this.frmSpellCheck_Load);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
			this.splitContainerControl1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
			this.splitContainerControl1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).EndInit();
			this.splitContainerControl2.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).EndInit();
			this.splitContainerControl2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
			this.splitContainerControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoCheckText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription2.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraSpellChecker.SpellChecker spellChecker1;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
		private DevExpress.XtraEditors.TextEdit textEditDescription2;
		private DevExpress.XtraEditors.MemoEdit memoCheckText;
		private DevExpress.XtraEditors.LabelControl labelHighlightCount2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton buttonCancel2;
		private DevExpress.XtraEditors.SimpleButton buttonSave2;
	}
}
