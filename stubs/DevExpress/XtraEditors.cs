// Stand-in for DevExpress.XtraEditors (and the enums of DevExpress.Utils), which no registry here
// serves: the editors and panels that frmSpellCheck's designer uses, each over the nearest Windows
// Forms control. A Properties or Appearance setting takes effect on the control when it is set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { False }

	public enum HorzAlignment { Center }
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { NoBorder }
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of a TextEdit or MemoEdit.</summary>
	public class RepositoryItemTextEdit : ISupportInitialize
	{
		readonly TextBoxBase editor;
		BorderStyles borderStyle;

		internal RepositoryItemTextEdit(TextBoxBase editor, Action applyAppearance)
		{
			this.editor = editor;
			Appearance = new AppearanceObject(applyAppearance);
		}

		public AppearanceObject Appearance { get; }

		public int MaxLength
		{
			get => editor.MaxLength;
			set => editor.MaxLength = value;
		}

		public bool ReadOnly
		{
			get => editor.ReadOnly;
			set => editor.ReadOnly = value;
		}

		public BorderStyles BorderStyle
		{
			get => borderStyle;
			set
			{
				borderStyle = value;
				editor.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public void BeginInit() { }

		public void EndInit() { }
	}
}

namespace DevExpress.XtraEditors
{
	public enum SplitFixedPanel { Panel1, Panel2 }

	public enum LabelAutoSizeMode { Vertical }

	/// <summary>A control's look; each setting calls back the control that owns it.</summary>
	public class AppearanceObject
	{
		readonly Action apply;
		Font font;

		internal AppearanceObject(Action apply)
		{
			this.apply = apply;
			Options = new AppearanceOptions(apply);
			TextOptions = new TextOptions(apply);
		}

		public Font Font
		{
			get => font;
			set { font = value; apply(); }
		}

		public AppearanceOptions Options { get; }

		public TextOptions TextOptions { get; }

		/// <summary>Gives the control this Font where UseFont is set.</summary>
		internal void ApplyFont(Control control)
		{
			if (Options.UseFont && font != null)
				control.Font = font;
		}
	}

	public class AppearanceOptions
	{
		readonly Action apply;
		bool useFont, useTextOptions;

		internal AppearanceOptions(Action apply)
		{
			this.apply = apply;
		}

		public bool UseFont
		{
			get => useFont;
			set { useFont = value; apply(); }
		}

		public bool UseTextOptions
		{
			get => useTextOptions;
			set { useTextOptions = value; apply(); }
		}
	}

	public class TextOptions
	{
		readonly Action apply;
		HorzAlignment hAlignment;

		internal TextOptions(Action apply)
		{
			this.apply = apply;
		}

		public HorzAlignment HAlignment
		{
			get => hAlignment;
			set { hAlignment = value; apply(); }
		}
	}

	/// <summary>A single-line editor over a TextBox.</summary>
	public class TextEdit : TextBox
	{
		public TextEdit()
		{
			Properties = new RepositoryItemTextEdit(this, ApplyAppearance);
		}

		public RepositoryItemTextEdit Properties { get; }

		public object EditValue
		{
			get => Text;
			set => Text = value?.ToString();
		}

		void ApplyAppearance()
		{
			AppearanceObject appearance = Properties.Appearance;
			appearance.ApplyFont(this);
			if (appearance.Options.UseTextOptions)
				TextAlign = appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
		}
	}

	/// <summary>A multi-line editor over a RichTextBox, so that the spell checker can mark words in its text.</summary>
	public class MemoEdit : RichTextBox
	{
		public MemoEdit()
		{
			Properties = new RepositoryItemTextEdit(this, () => Properties.Appearance.ApplyFont(this));
			ScrollBars = RichTextBoxScrollBars.Vertical;
		}

		public RepositoryItemTextEdit Properties { get; }

		public object EditValue
		{
			get => Text;
			set => Text = value?.ToString();
		}
	}

	public class SimpleButton : Button
	{
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		BorderStyles borderStyle;

		public new BorderStyles BorderStyle
		{
			get => borderStyle;
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public void BeginInit() { }

		public void EndInit() { }
	}

	/// <summary>A label whose height follows its text (LabelAutoSizeMode.Vertical).</summary>
	public class LabelControl : Label
	{
		LabelAutoSizeMode autoSizeMode;

		public LabelControl()
		{
			Appearance = new AppearanceObject(() => Appearance.ApplyFont(this));
		}

		public AppearanceObject Appearance { get; }

		public LabelAutoSizeMode AutoSizeMode
		{
			get => autoSizeMode;
			set { autoSizeMode = value; FitHeight(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitHeight();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitHeight();
		}

		void FitHeight()
		{
			if (autoSizeMode == LabelAutoSizeMode.Vertical)
				Height = GetPreferredSize(new Size(Width, 0)).Height;
		}
	}

	public class SplitGroupPanel : Panel, ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }
	}

	/// <summary>
	/// Two panels: the fixed one docks to its side (left or right, or top or bottom when Horizontal
	/// is false) with SplitterPosition as its size, and the other fills the rest.
	/// </summary>
	public class SplitContainerControl : Panel, ISupportInitialize
	{
		SplitFixedPanel fixedPanel;
		bool horizontal = true;
		int splitterPosition = 100;

		public SplitContainerControl()
		{
			Panel1 = new SplitGroupPanel();
			Panel2 = new SplitGroupPanel();
			Controls.Add(Panel1);
			Controls.Add(Panel2);
			Arrange();
		}

		public SplitGroupPanel Panel1 { get; }

		public SplitGroupPanel Panel2 { get; }

		public bool IsSplitterFixed { get; set; }

		public SplitFixedPanel FixedPanel
		{
			get => fixedPanel;
			set { fixedPanel = value; Arrange(); }
		}

		public bool Horizontal
		{
			get => horizontal;
			set { horizontal = value; Arrange(); }
		}

		public int SplitterPosition
		{
			get => splitterPosition;
			set { splitterPosition = value; Arrange(); }
		}

		void Arrange()
		{
			bool first = fixedPanel == SplitFixedPanel.Panel1;
			SplitGroupPanel fixedOne = first ? Panel1 : Panel2, other = first ? Panel2 : Panel1;
			fixedOne.Dock = horizontal ? (first ? DockStyle.Left : DockStyle.Right) : (first ? DockStyle.Top : DockStyle.Bottom);
			if (horizontal)
				fixedOne.Width = splitterPosition;
			else
				fixedOne.Height = splitterPosition;
			other.Dock = DockStyle.Fill;
			// Docking lays out the last child first, so the filling panel goes to the front.
			Controls.SetChildIndex(other, 0);
		}

		public void BeginInit() { }

		public void EndInit() { }
	}
}
