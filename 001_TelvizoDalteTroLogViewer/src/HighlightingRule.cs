/*
 * Holds the settings for one highlighting rule: the text to match, whether the rule is on, case
 * handling, bold and italic flags and the colors to paint. AdvRichTextBox's highlighting loop
 * reads these, skipping disabled rules and matching case unless IgnoreCase is set.
 */
using System;
using System.Drawing;

namespace Telvizo.DalteTro.LogViewer
{
	internal class HighlightingRule
	{
		private String				searchString = "";
		private bool				enabled = true;
		private bool				ignoreCase = false;
		private bool				boldFont = false;
		private bool				italicFont = false;
		private bool				isRegEx = false;
		/// <summary>
		/// A new rule starts enabled and case-sensitive, and paints matches red on white.
		/// </summary>
		private Color				foregroundColor = Color.Red;
		private Color				backgroundColor = Color.White;

		public HighlightingRule()
		{
		}

		/// <summary>
		/// A member-wise copy is fully independent here, since every field is a bool, an immutable
		/// string or the Color value type.
		/// </summary>
		public HighlightingRule Clone()
		{
			return (HighlightingRule)MemberwiseClone();
		}

		/// <summary>
		/// Matched as literal text, and its length sets how many characters each match colors.
		/// </summary>
		public string SearchString
		{
			get
			{
				return this.searchString;
			}
			set
			{
				this.searchString = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}
		
		public bool IgnoreCase 
		{
			get 
			{
				return this.ignoreCase;
			}
			set 
			{
				this.ignoreCase = value;
			}
		}

		public bool BoldFont 
		{
			get 
			{
				return this.boldFont;
			}
			set 
			{
				this.boldFont = value;
			}
		}
		
		public bool ItalicFont 
		{
			get 
			{
				return this.italicFont;
			}
			set 
			{
				this.italicFont = value;
			}
		}

		public bool IsRegularExpression 
		{
			get 
			{
				return this.isRegEx;
			}
			set 
			{
				this.isRegEx = value;
			}
		}

		public Color ForegroundColor 
		{
			get 
			{
				return this.foregroundColor;
			}
			set 
			{
				this.foregroundColor = value;
			}
		}

		public Color BackgroundColor 
		{
			get 
			{
				return this.backgroundColor;
			}
			set 
			{
				this.backgroundColor = value;
			}
		}
	}
}
