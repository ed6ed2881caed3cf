using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Telvizo.DalteTro.LogViewer
{
	/// <summary>
	/// Rich text box that shows a window of lines read from a large file.
	/// </summary>
	internal class AdvRichTextBox : RichTextBox
	{
		private int wheelScrollLines = 1;							/**<The number of lines to scroll while wheeling */
		private int max_line_count = 100;							/**<The maximum number of lines included in text */
		private long file_size = 0;									/**<The size of the file */
		private int scrollVerticalMinimum = 0;						/**<tell the minimum value of virtical scrollbar */
		private int scrollVerticalMaximum = 100;					/**<tell the maximum value of virtical scrollbar */
		private int scrollHorizontalMinimum = 0;					/**<tell the minimum value of Horizontal scrollbar */
		private int scrollHorizontalMaximum = 100;					/**<tell the maximum value of Horizontal scrollbar */
		private bool scrollVisibleVertical = true;					/**<is the vertical scroll visible */
		private int scoll_dividator = 1024;							/**<the number to devide file offset by to get scroll bar position */
		private ArrayList LineInfos = new ArrayList();				/**<this is a list to store FileLineInfo Objects */
		private LineRequestHandler lineHandler = null;				/**<This is a loghandler instance */

		#region Constants for scrolllling the text box while searching
		
		private const int WM_SETREDRAW = 0x000B;
		private const int WM_USER = 0x400;
		private const int EM_GETEVENTMASK = (WM_USER + 59);
		private const int EM_SETEVENTMASK = (WM_USER + 69);
		private const int SB_LINEUP = 0;
		private const int SB_LINEDOWN = 1;
		private const int SB_PAGEUP = 2;
		private const int SB_PAGEDOWN = 3;
		private const int SB_THUMBPOSITION = 4;
		private const int SB_THUMBTRACK = 5;
		private const int SB_TOP = 6;
		private const int SB_BOTTOM = 7;
		private const int SB_ENDSCROLL = 8;
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const int SB_CTL = 2;
		private const int SB_BOTH = 3;
		private const int VK_PRIOR = 0x21;
		private const int VK_NEXT = 0x22;
		private const int VK_END = 0x23;
		private const int VK_HOME = 0x24;
		private const int VK_LEFT = 0x25;
		private const int VK_UP = 0x26;
		private const int VK_RIGHT = 0x27;
		private const int VK_DOWN = 0x28;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 522;
		private const int WM_NCCALCSIZE = 0x0083;
		private const int WM_PAINT = 0xF;
		private const int WM_SIZE = 0x0005;
		private const int WM_KEYDOWN = 0x0100;
		#endregion

		#region some function to modify the scroll bar
		
		[DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		static extern int PostMessage(int hWnd,int msg, int wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		public static extern int SetScrollRange(IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);
		
		[DllImport("user32.dll")]
		public static extern bool LockWindowUpdate(IntPtr hWndLock);

		[DllImport("user32.dll")]
		public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

		[DllImport("user32.dll")]
		public static extern int GetScrollPos(IntPtr hWnd, int nBar);
		#endregion

		#region Constructor and Deconstructor

		public AdvRichTextBox() : base()
		{
			// Vertical scrolling is not left to the control: the vertical bar is driven by hand
			// from file offsets, so only the horizontal bar is requested here.
			this.ScrollBars = RichTextBoxScrollBars.Horizontal;
			this.Multiline = true;
			this.WordWrap = false;
			try
			{
				// The wheel step keeps its default of 1 line if the system setting cannot be read.
				wheelScrollLines = SystemInformation.MouseWheelScrollLines;
			}
			catch
			{}
		}

		private void InitializeComponent() 
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region All Event to better handle vertical scrollbar related

		/**
		 * default messsage procedure
		 * @param m the message 
		 */
		protected override void WndProc(ref Message m) 
		{
			// The control handles every message first; the code below only adds file paging on top
			// of that.
			base.WndProc(ref m);
			//return because no m.HWnd message
			if(m.HWnd != this.Handle) return;
			switch(m.Msg) 
			{
				//mouse wheeling
				case WM_MOUSEWHEEL:
					//not vertical scrollbar, just return
					if(!this.scrollVisibleVertical) return;
					int wParam = 0;
					try
					{
						//the low 32 bits alone: a 64-bit process may carry a negative delta above the int range
						wParam = unchecked((int)m.WParam.ToInt64());
					}
					//catch if m.WParam is not scrollable message
					catch
					{
						wParam = Int32.MaxValue;
					}
					int wDelta = HiWord(wParam);
					//scroll up
					if(wDelta > 0) 
					{
						for(int i=0; i<wheelScrollLines; i++) 
						{
							// Scrolling is done by posting arrow keys, so OnKeyDown loads lines
							// from the file at the edges exactly as it does for the keyboard.
							MoveCursorLineUp();
						}
					}
					//scroll down
					else 
					{
						for(int i=0; i<wheelScrollLines; i++) 
						{
							MoveCursorLineDown();
						}
					}
					break;
				//move cursor if scroll event
				case WM_VSCROLL:
					try
					{
						FileLineInfo fli = null;
						bool move = false;
						long position = -1;
						//get scroll event type
						ScrollEventType type = GetScrollEventType(m.WParam);
						switch (type) 
						{
							//send to end action if the end of scroll bar is reached
							case ScrollEventType.Last:
								lineHandler(MoveItem.End, null);
								break;
							//send to the home action if it's the begin of scroll bar.
							case ScrollEventType.First:
								lineHandler(MoveItem.Home, null);
								break;
							//Scrolled to the one step down, normally, it means scroll to next line 
							// but we do another calculation to tell whether the thumb is at the end
							// of the scroll bar. If so, we call move to end action
							case ScrollEventType.SmallIncrement:
								// The thumb position times the divisor estimates a byte offset in
								// the file. For example, position 3 with divisor 256 gives 768 +
								// 256 = 1024. Past the file size this becomes a jump to the end.
								position = (long)(this.ScrollVPos) * scoll_dividator + scoll_dividator;
								if(position > file_size) 
								{
									lineHandler(MoveItem.End, null);
								}
								else 
								{
									move = true;
								}
								break;
							//page down
							case ScrollEventType.LargeIncrement:
								position = (long)(this.ScrollVPos) * scoll_dividator + scoll_dividator * 2;
								if(position > file_size) 
								{
									lineHandler(MoveItem.End, null);
								}
								else
								{
									move = true;
								}
								break;
							//Scrolled to the one step up, normally, it means scroll to the prior line 
							// but we do another calculation to tell whether the thumb is at the beginning
							// of the scroll bar. If so, we call move to home action
							case ScrollEventType.SmallDecrement:
								// An estimate at or below zero becomes a jump to the start, so no
								// negative offset ever reaches the handler.
								position = (long)(this.ScrollVPos) * scoll_dividator - scoll_dividator;
								if(position <= 0) 
								{
									lineHandler(MoveItem.Home, null);
								}
								else 
								{
									move = true;
								}
								break;
							//page up
							case ScrollEventType.LargeDecrement:
								position = (long)(this.ScrollVPos) * scoll_dividator - scoll_dividator * 2;
								if(position <= 0) 
								{
									lineHandler(MoveItem.Home, null);
								}
								else 
								{
									move = true;
								}
								break;
						}
						//move is defined to whethter call the move action, it's defined in the above cases
						if(move) 
						{
							// Only the offset is meaningful here; the handler has to find the line
							// at or near that byte position.
							fli = new FileLineInfo(position, "");
							lineHandler(MoveItem.ScrollMove, fli);
						}
					}
					catch(Exception) 
					{}
					break;
			}
		}

		/// <summary>
		/// set scrollbar based on file (text read in) size
		/// </summary>
		/// <param name="size">the size of the file</param>
		public void SetScrollbarBasedOnFileSize(long size) 
		{
			// Picks a divisor so the bar has roughly no more than a tenth as many steps as the
			// file has bytes. For example, with 5000 bytes, 1024 halves to 512 and then to 256,
			// where 500 < 256 is false. The maximum then becomes 5000 / 256 = 19. An empty file
			// halves down to 1 and gets a maximum of 0.
			file_size = size;
			//we don't want scrollbar have too many steps, so I use  scoll_dividator
			//1024 is the initial value, for each file again
			scoll_dividator = 1024;
			while (size/10 < scoll_dividator && scoll_dividator > 1) 
			{
				scoll_dividator = scoll_dividator/2; 
			}
			// Larger files raise the divisor until size / divisor fits in an int, as
			// SetScrollRange takes int positions.
			while (Int32.MaxValue < size/scoll_dividator) 
			{
				scoll_dividator = scoll_dividator * scoll_dividator;
			}
			
			this.ScrollbarVerticalVisible = true;
			this.ScrollVerticalMinimum = 0;
			this.ScrollVerticalMaximum = (int)(size/scoll_dividator);
		}

		/// <summary>
		/// whether to make the scroll bar show up
		/// </summary>
		public bool ScrollbarVerticalVisible 
		{
			get 
			{
				return this.scrollVisibleVertical;
			}

			set 
			{
				this.scrollVisibleVertical = value;
				ShowScrollBar(this.Handle, SB_VERT, value);
			}
		}

		/// <summary>
		///the vertical scroll bar min value
		/// </summary>
		public int ScrollVerticalMinimum 
		{
			get 
			{
				return this.scrollVerticalMinimum;
			}

			set 
			{
				this.scrollVerticalMinimum = value;
				// Both setters resend the full range, so minimum and maximum can be set in either
				// order.
				SetScrollRange(this.Handle, SB_VERT, this.scrollVerticalMinimum, this.scrollVerticalMaximum, true);
			}
		}

		/// <summary>
		///the vertical scroll bar max value
		/// </summary>
		public int ScrollVerticalMaximum 
		{
			get 
			{
				return this.scrollVerticalMaximum;
			}

			set 
			{
				this.scrollVerticalMaximum = value;
				SetScrollRange(this.Handle, SB_VERT, this.scrollVerticalMinimum, this.scrollVerticalMaximum, true);
			}
		}

		/// <summary>
		///the vertical scroll bar set pos value
		/// </summary>
		public int ScrollVPos 
		{
			get 
			{
				return GetScrollPos(this.Handle, SB_VERT);
			}

			set 
			{
				SetScrollPos(this.Handle, SB_VERT, value, true);
			}
		}
		/// <summary>
		/// Gets Currnt File Line Number
		/// </summary>
		public int CurrentLineNumber 
		{
			get 
			{
				return 1 + this.GetLineFromCharIndex(this.SelectionStart);
			}
		}

		/// <summary>
		/// Gets the number of lines shown in the client area
		/// </summary>
		public int VisibleLines 
		{
			get 
			{
				Point pt = new Point(0, 0);
				int firstChar = this.GetCharIndexFromPosition(pt);
				int firstLine = this.GetLineFromCharIndex(firstChar);
				pt.X = this.ClientRectangle.Width;
				pt.Y = this.ClientRectangle.Height;
				int lastChar = this.GetCharIndexFromPosition(pt);
				int lastLine = this.GetLineFromCharIndex(lastChar);
				// This is the difference of line indices, one less than the number of lines from
				// the top to the bottom inclusive.
				return lastLine - firstLine;
			}
		}

		/// <summary>
		/// Gets Current Column index
		/// </summary>
		private int ColumnPos 
		{
			get 
			{
				Point pt = this.GetPositionFromCharIndex(this.SelectionStart);
				pt.X = 0;
				// The character at x = 0 on the caret's line is that line's start, so the
				// difference is the caret's column.
				return this.SelectionStart - GetCharIndexFromPosition(pt);
			}
		}

		/// <summary>
		/// return the largetst base factor for a file, we call it dividator :)
		/// </summary>
		public int Scroll_Base_Factor
		{
			get 
			{
				return this.scoll_dividator;
			}
		}

		/// <summary>
		/// return the index at that FileLineInfo
		/// </summary>
		/// <param name="index">the index in the LineInfos</param>
		/// <returns></returns>
		public FileLineInfo GetLineInfo(int index)
		{
			// Returns null for any index outside the window. LineInfos is kept in step with Lines,
			// so a line index of the box is also an index here.
			if(this.LineInfos.Count <= index || index < 0) return null;
			return (FileLineInfo)this.LineInfos[index];
		}
		#endregion

		#region Overrired the event handlers
		
		private ScrollEventType GetScrollEventType(IntPtr wParam) 
		{
			ScrollEventType scrolltype = ScrollEventType.SmallDecrement;
			// Unknown request codes map to EndScroll, which WndProc ignores.
			switch(LoWord((int)wParam)) 
			{
				case SB_LINEUP:
					scrolltype = ScrollEventType.SmallDecrement;
					break;
				case SB_LINEDOWN:
					scrolltype = ScrollEventType.SmallIncrement;
					break;
				case SB_PAGEUP:
					scrolltype = ScrollEventType.LargeDecrement;
					break;
				case SB_PAGEDOWN:
					scrolltype = ScrollEventType.LargeIncrement;
					break;
				case SB_THUMBTRACK:
					scrolltype = ScrollEventType.ThumbTrack;
					break;
				case SB_TOP:
					scrolltype = ScrollEventType.First;
					break;
				case SB_BOTTOM:
					scrolltype = ScrollEventType.Last;
					break;
				case SB_THUMBPOSITION:
					scrolltype = ScrollEventType.ThumbPosition;
					break;
				case SB_ENDSCROLL:
					scrolltype = ScrollEventType.EndScroll;
					break;
				default:
					scrolltype = ScrollEventType.EndScroll;
					break;
			}
			return scrolltype;
		}
		/// <summary>
		/// Invokes appropriate vertical scroll handler
		/// </summary>
		public void PerformScrollVertical(ScrollEventType type) 
		{
			int sb = GetSBFromScrollEventType(type);
			if(sb == -1) 
			{
				return;
			}
		}
				
		/// <summary>
		/// This private function converts a ScrollEventType to an equivalent constant for scroll bars and trackbard
		/// </summary>
		private int GetSBFromScrollEventType(ScrollEventType type) 
		{
			int sb = -1;
			switch (type) 
			{
				case ScrollEventType.SmallDecrement:
					sb = SB_LINEUP;
					break;
				case ScrollEventType.SmallIncrement:
					sb = SB_LINEDOWN;
					break;
				case ScrollEventType.LargeDecrement:
					sb = SB_PAGEUP;
					break;
				case ScrollEventType.LargeIncrement:
					sb = SB_PAGEDOWN;
					break;
				case ScrollEventType.ThumbTrack:
					sb = SB_THUMBTRACK;					
					break;
				case ScrollEventType.First:
					sb = SB_TOP;
					break;
				case ScrollEventType.Last:
					sb = SB_BOTTOM;
					break;
				case ScrollEventType.ThumbPosition:
					sb = SB_THUMBPOSITION;
					break;
				case ScrollEventType.EndScroll:
					sb = SB_ENDSCROLL;
					break;
			}
			return sb;
		}

		/// <summary>
		/// change scroll bar thumb position by according to the cursor position
		/// </summary>
		public void AdjustScollbarPosition() 
		{
			FileLineInfo fli = this.GetLineInfo(CurrentLineNumber - 1);
			if(fli == null) 
			{
				return;
			}
			try 
			{
				// Integer division by the divisor turns the current line's byte offset back into a
				// thumb position.
				if(fli.line_offset/this.scoll_dividator != this.ScrollVPos) 
				{
					this.ScrollVPos = (int)(fli.line_offset/this.scoll_dividator);
				}
				// When the current line reaches the end of the file, the thumb is pinned to the
				// maximum, since the division may round below it.
				if(fli.line_offset + fli.line_content.Length >= this.file_size) 
				{
					this.ScrollVPos = this.ScrollVerticalMaximum;
				}
			}
			catch(Exception) 
			{}
		}

		/// <summary>
		/// Overrides base method to capture keyboard input
		/// This is where we control what happens as we page up or down or use the up or down
		/// arrow keys.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			//the key code alone: Mono's KeyValue carries the modifier bits too
			switch((int)e.KeyCode) 
			{
				//up, need to get up when we reach the top most line
				case VK_UP:
					if(CurrentLineNumber == 1) 
					{
						// LockWindowUpdate keeps the box from repainting while lines are removed
						// and inserted.
						LockWindowUpdate(this.Handle);
						this.GetPriorLine();
						LockWindowUpdate(IntPtr.Zero);
					}
					this.AdjustScollbarPosition();
					break;
					//left, scroll the bottom hoziental scroll bar if needed
				case VK_LEFT:
					if(this.SelectionStart == 0) 
					{
						LockWindowUpdate(this.Handle);
						this.GetPriorLine();
						LockWindowUpdate(IntPtr.Zero);
					}
					break;
					//down, get next if needed
				case VK_DOWN:
					if(CurrentLineNumber == this.Lines.Length) 
					{
						LockWindowUpdate(this.Handle);
						this.GetNextLine();
						LockWindowUpdate(IntPtr.Zero);
					}
					this.AdjustScollbarPosition();
					break;
					//scroll right, get next line if needed
				case VK_RIGHT:
					if(this.SelectionStart == this.Text.Length) 
					{
						LockWindowUpdate(this.Handle);
						this.GetNextLine();
						LockWindowUpdate(IntPtr.Zero);
					}
					break;
					//ctrl-end, move file pointer to the end
				case VK_END:
					if(e.Control) 
					{
						LockWindowUpdate(this.Handle);
						Cursor oldCursor = this.Cursor;
						this.Cursor = Cursors.WaitCursor;
						this.lineHandler(MoveItem.End, null);
						if(this.Text.Length > 0) 
						{
							this.SelectionStart = this.Text.Length - 1;
						}
						else 
						{
							this.SelectionStart = 0;
						}
						this.Cursor = oldCursor;
						LockWindowUpdate(IntPtr.Zero);
					}
					AdjustScollbarPosition();
					break;
					
					//ctrl-home, move file pointer to begin
				case VK_HOME:
					if(e.Control) 
					{
						LockWindowUpdate(this.Handle);
						this.lineHandler(MoveItem.Home, null);
						LockWindowUpdate(IntPtr.Zero);
					}
					this.AdjustScollbarPosition();
					break;
					//page down
				case VK_NEXT:
					// Text is loaded only when a full page down would pass the last loaded line.
					if(CurrentLineNumber + this.VisibleLines > this.Lines.Length) 
					{
						LockWindowUpdate(this.Handle);
						Cursor oldCursor = this.Cursor;
						this.Cursor = Cursors.WaitCursor;
						for(int i=0;i<this.VisibleLines;i++) 
						{
							GetNextLine();
						}
						this.Cursor = oldCursor;
						LockWindowUpdate(IntPtr.Zero);
					}
					this.AdjustScollbarPosition();
					break;
					//page up
				case VK_PRIOR:
					int visible = this.VisibleLines;
					if(CurrentLineNumber < visible*2) 
					{
						LockWindowUpdate(this.Handle);
						Cursor oldCursor = this.Cursor;
						this.Cursor = Cursors.WaitCursor;
						// Reads enough prior lines for the caret to stay a page from the top. If
						// the caret is already further down, the count is zero or negative and
						// nothing is read.
						int toRead = visible - CurrentLineNumber;//make sure the prior line is the visible line
						for(int i=0;i<toRead;i++) 
						{
							// Stops early at the start of the file, where the handler returns
							// null.
							if(!GetPriorLine()) break;
						}
						this.Cursor = oldCursor;
						LockWindowUpdate(IntPtr.Zero);
					}
					this.AdjustScollbarPosition();
					break;
			}
		}

		/// <summary>
		/// this event fire when selection is changed,
		/// we need to rise OnSelectedTextChanged delegate in here
		/// the OnSelectedTextChanged delegate will notify the mainfrm
		/// that if text is selected
		/// </summary>
		/// <param name="e">delegate passing in</param>
		protected override void OnSelectionChanged(EventArgs e) 
		{
			base.OnSelectionChanged (e);
			// Handlers are static, so every box notifies the same subscribers.
			if(selectedTextChanged != null)
				//notify mainform, text is selected so that can be highlighted.
				selectedTextChanged(this, !SelectedText.Equals(""));
		}
		#endregion
		#region some utility function to modify textbox highlighting, etc

		/// <summary>
		/// We loop through all the HighlightingRules currently in scope and if they are enabled
		/// we apply them to the file text as written.
		/// If you wish to make changes to what colors are highlighted by the LogViewer
		/// please refer to the help-section.
		/// </summary>
		public void RefreshHighlighting()
		{
			int origSelectionStart = this.SelectionStart;
			int origSelectionLength = this.SelectionLength;

			// Trick the control into thinking that text has been changed thus
			// causing it to repaint itself. This cancels all attempts to highlight
			// the text.
			this.Text += "";
			ApplyHighlighting(0, this.TextLength);

			// Restore the original selection
			this.SelectionStart = origSelectionStart;
			this.SelectionLength = origSelectionLength;
		}
		
		/// <summary>
		/// This function searches the textbox for matches with the loaded color search rules
		/// and colors them as needed.
		/// </summary>
		/// <param name="startPos">the begin position for highlight</param>
		/// <param name="endPos">the end position for highlight</param>
		private void ApplyHighlighting(int startPos, int endPos) 
		{
			int t; 
			int i;
			RichTextBoxFinds richTxtFind;
			FontStyle fontBold, fontItalics;
			//loop all highlight rule
			foreach(HighlightingRule rule in frmOptions.currentHighlightingRules.ruleList) 
			{
				if(!rule.Enabled) 
				{//if rule is not enabled, skip
					continue;
				}
				t = -1;
				i = startPos;
				richTxtFind = RichTextBoxFinds.None;
				if(!rule.IgnoreCase) //Ignore Case Checkbox is not checked
				{
					richTxtFind = RichTextBoxFinds.MatchCase;
				}
				// Searching resumes after the end of each match, so overlapping matches of one
				// rule are not colored. A later rule recolors text that an earlier rule already
				// matched.
				while(i < endPos && (t=Find(rule.SearchString, i, endPos, richTxtFind))>-1) 
				{
					//Mono's Find does not select the match as Windows' does
					this.Select(t, rule.SearchString.Length);
					// Every edit is wrapped in ReadOnly false/true, so the box stays read-only to
					// the user between edits.
					this.ReadOnly = false;
					this.SelectionColor = rule.ForegroundColor;
					this.SelectionBackColor = rule.BackgroundColor;
					fontBold = FontStyle.Regular;
					fontItalics = FontStyle.Regular;
					if(rule.BoldFont) 
					{
						fontBold = FontStyle.Bold;
					}
					if(rule.ItalicFont) 
					{
						fontItalics = FontStyle.Italic;
					}
					this.SelectionFont = new Font(this.Font, fontBold|fontItalics);

					i = this.SelectionStart+this.SelectionLength;
					this.ReadOnly = true;
				}
			}
		}
			
		/// <summary>
		/// get the next line from the line handler queue
		/// this is called when next or last
		/// </summary>
		/// <returns></returns>
		private bool GetNextLine() 
		{
			//get the previous line from the LineInfos
			FileLineInfo prevLine = null;
			if(LineInfos.Count > 0) 
			{
				// The last loaded line is the anchor for Next; it is null for an empty box, which
				// the handler must accept.
				prevLine = (FileLineInfo)LineInfos[LineInfos.Count - 1];
			}
			//get the new line from the handler
			FileLineInfo nextLine = this.lineHandler(MoveItem.Next, prevLine);
			bool changed = false;
			if(nextLine != null) 
			{
				changed = true;
				//position where we need to go back to after the operation
				int pos = 0;
				if(this.Lines.Length > 0) 
				{
					// pos is kept one higher than the caret so that a result of 1 or less after
					// the adjustment means the caret belonged to the removed line. For example,
					// with the caret at 50 and a 20-character first line, 51 - 21 = 30, and the
					// caret goes to 29, on the same character.
					pos = this.SelectionStart + 1;
				}
				//the queue in lineHandler is maxed, we need to delete the first line to add to the last
				if(this.Lines.Length + 1 > max_line_count) 
				{
					//the cursor goes back by the first line and its newline
					pos -= this.Lines[0].Length + 1;
					//set selection to the first line and replace it with empty string
					//Mono keeps a stale selection after a removal until its length is reset
					this.SelectionLength = 0;
					this.SelectionStart = 0;
					// Selects the first line together with its newline. With no newline, IndexOf
					// gives -1 and the length becomes 0.
					this.SelectionLength = this.Text.IndexOf("\n", 0) + 1;
					this.ReadOnly = false;
					this.SelectedText = "";
					this.ReadOnly = true;
					//remove the first line in LineInfos
					LineInfos.RemoveAt(0);
				}

				//get the length of the text before we add the new line (used for color highlighting)
				int highlightbegin = this.Text.Length;

				//if this is the first line, don't add newline charater, or we'll get a blank line
				if(this.Lines.Length == 0) 
				{
					this.AppendText(nextLine.line_content);
				}
				else 
				{
					this.AppendText("\n"+nextLine.line_content);
				}
				//add the new line to lineinfos
				LineInfos.Add(nextLine);
				//highlight the text we just added
				this.ApplyHighlighting(highlightbegin, this.Text.Length);
				//reposition the current cursor position
				if((pos-1) > 0) 
				{
					this.SelectionStart = pos-1;
				}
				else this.SelectionStart = 0;
			}
			return changed;
		}

		/// <summary>
		/// Get the prior line from the line handler queue
		/// this is called when previous or first
		/// </summary>
		/// <returns></returns>
		private bool GetPriorLine() 
		{
			bool changed = false;
			//get the first line in current queue
			FileLineInfo firstLine = new FileLineInfo();
			if(LineInfos.Count > 0) 
			{
				firstLine = (FileLineInfo)LineInfos[0];
			}
			//get the prior line of firstline, this is probably not the first line of the queue in lineHandler
			FileLineInfo prevLine = this.lineHandler(MoveItem.Prior, firstLine);
			if(prevLine != null) 
			{
				changed = true;
				//get the begining column pos
				int colpos = ColumnPos;
				//if we reach the maxed lines, we need to romove a line first
				if(this.Lines.Length >= max_line_count) 
				{
					//Mono keeps a stale selection, as in GetNextLine
					this.SelectionLength = 0;
					// Selects from the last newline to the end, so the bottom line and the newline
					// before it go together.
					this.SelectionStart = this.Text.LastIndexOf("\n");
					this.SelectionLength = this.Text.Length - this.SelectionStart;
					this.ReadOnly = false;
					this.SelectedText = "";
					this.ReadOnly = true;
					LineInfos.RemoveAt(LineInfos.Count - 1);
				}
				//start insert the prior line
				this.SelectionStart = 0;
				this.SelectionLength = 0;
				// The newline follows the inserted line, keeping the rule that the text never ends
				// in a newline.
				this.SelectedText = prevLine.line_content + "\n";
				LineInfos.Insert(0, prevLine);

				//highlight the color for the new line
				ApplyHighlighting(0, this.Lines[0].Length);
				//change the position of cursor
				if(colpos > 0) 
				{
					// The caret is put at the same column on the new first line, which is where
					// the Up key then moves from.
					this.SelectionStart = colpos;
				}
			}
			return changed;
		}
		
		/// <summary>
		/// send key down message to the box
		/// </summary>
		/// <param name="key"></param>
		private void SendKeyDown(int key) 
		{
			PostMessage(this.Handle.ToInt32(), WM_KEYDOWN, key, IntPtr.Zero);
		}

		/// <summary>
		/// Get Line Up
		/// </summary>
		public void MoveCursorLineUp()
		{
			SendKeyDown(VK_UP);
		}

		/// <summary>
		/// Get Line Down
		/// </summary>
		public void MoveCursorLineDown()
		{
			SendKeyDown(VK_DOWN);
		}
		/// <summary>
		/// refresh the content in line handler and file to the text box from the starting position
		/// </summary>
		/// <param name="readToEnd">only  correct when read a new file</param>
		public void InitText(bool readToEnd) 
		{
			//Mono's Clear fails on a stale selection, as in GetNextLine; an upward one only goes with
			//its start moved
			this.Select(0, 0);
			// The text and LineInfos are cleared together so indexes keep matching lines.
			this.Clear();
			LineInfos.Clear();
			// With readToEnd the loop runs until the handler returns null. GetNextLine still trims
			// from the top, so only the last max_line_count lines remain.
			while(GetNextLine()) 
			{
				//only read to end when it's first in
				if(!readToEnd && this.Lines.Length >= max_line_count) 
				{
					break;
				}
			}
			
			if(Text.Length > 0) 
			{
				// Listeners are told only when something was loaded; an empty file sends no
				// notification.
				if(textToSearchAvailable != null)
					textToSearchAvailable(this, true);
			}
		}
		/// <summary>
		/// init the text in the box
		/// </summary>
		public void InitText() 
		{
			InitText(false);
		}
		
		/// <summary>
		/// Searches the current document for the specified search term
		/// </summary>
		/// <param name="find">the text to search for</param>
		/// <param name="down">search down?</param>
		/// <param name="matchCase">is search case sensitive?</param>
		public bool FindRequest(String find, bool down, bool matchCase, bool findNext) 
		{
			RichTextBoxFinds rtbFind = RichTextBoxFinds.None;
			if(matchCase) 
			{
				if(down) 
				{
					rtbFind = RichTextBoxFinds.MatchCase;
				}
				else 
				{
					rtbFind = RichTextBoxFinds.MatchCase | RichTextBoxFinds.Reverse;
				}
			}
			else if(!down) 
			{
				rtbFind = RichTextBoxFinds.Reverse;
			}
			int temp = this.SelectionStart;
			int start = this.SelectionStart;
			int end = this.Text.Length;
			// A backward search covers only the text before the caret.
			if(!down) 
			{
				start = 0;
				end = this.SelectionStart;
			}
			if(findNext) 
			{
				if(down) 
				{
					// A forward repeat starts after the current match, so the same match is not
					// found again.
					start += this.SelectionLength;
				}
				else 
				{
					end --;
				}
			}
			
			bool found = false;
			int pos = Find(find, start, end, rtbFind);
			if(pos > -1) 
			{
				//Mono's Find does not select the match as Windows' does
				this.Select(pos, find.Length);
				if(down) 
				{
					found = true;
				}
				else if(this.SelectionStart < end) 
				{
					found = true;
				}
				else 
				{
					this.SelectionStart = temp;
				}
			}
			return found;
		}

		/// <summary>
		/// Gets the high order 16 bits in the 32-bit number
		/// </summary>
		/// <param name="number">a 32-bit number</param>
		/// <returns>The high order 16-bit number</returns>
		private static int HiWord(int number) 
		{
			// The sign of the high word is kept, so a negative wheel delta stays negative. For
			// example, 0xFF880000 gives -120.
			if((number & 0x80000000) == 0x80000000)
				return(number >> 16);
			else
				return((number >> 16) & 0xFFFF);

		}
		/// <summary>
		/// Gets the low order 16-bites in the 32-bit number
		/// </summary>
		/// <param name="number">a 32-bit number</param>
		/// <returns>The low order 16-bit number</returns>
		private static int LoWord(int number) 
		{
			return(number & 0xFFFF);
		}
		#endregion

		#region inner delegate
		
		// pass in a delegate type to add event for tell whether some text is selected
		private static SelectedTextChangedDelegate selectedTextChanged;
		public static event SelectedTextChangedDelegate OnSelectedTextChanged 
		{
			// The accessors are static and synchronized, so adding and removing handlers takes a
			// lock on the type.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				selectedTextChanged+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				selectedTextChanged-=value;
			}
		}

		//is any text available
		private static TextToSearchAvailableDelegate textToSearchAvailable;
		public static event TextToSearchAvailableDelegate OnTextToSearchAvailable 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				textToSearchAvailable+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				textToSearchAvailable-=value;
			}
		}
		#endregion
		#region inner loghandler class

		/// <summary>
		/// set the max lines to show on the text box
		/// </summary>
		public int Max_line_count 
		{
			get 
			{
				return this.max_line_count;
			}
			set 
			{
				// This takes effect on later loads; lines already shown are not trimmed.
				this.max_line_count = value;
			}
		}

		/// <summary>
		/// A delegate used to pass an callback that provides FileLineInfo objects
		/// This callback will be called everytime you wanna move far beyond the
		/// line store in the handle, such as goto the end, or home
		/// all the file move action should be made in the handle
		/// <returns>FileLineInfo that we need to place in the textbox</returns>
		/// </summary>
		public LineRequestHandler LineHandler 
		{
			set 
			{
				this.lineHandler = value;
				// Assigning a handler loads the first window at once, so the handler must answer
				// Next with a null anchor.
				this.InitText();
			}
		}
		#endregion

		#region delegates
		
		/// <summary>
		/// delegate to tell the mainform that whether there's selected text
		/// </summary>
		/// <param name="sender">textbox instance</param>
		/// <param name="isSelected">is selected</param>
		public delegate void SelectedTextChangedDelegate(object sender, bool isSelected);

		/// <summary>
		/// delegate to tell the mainform that whether the text is avaible to search
		/// </summary>
		/// <param name="sender">textbox instances</param>
		/// <param name="isAvailable">is text available to search</param>
		public delegate void TextToSearchAvailableDelegate(object sender, bool isAvailable);

		/// <summary>
		/// The delegate type used to implement a method that will provide lines to the text box
		/// for the log display.
		/// </summary>
		/// <param name="e">the kind of move requested</param>
		/// <param name="fli">the line the move is relative to</param>
		/// <returns>the FileLineInfo next (or previous) depending on e.  Returns null if none is available</returns>
		public delegate FileLineInfo LineRequestHandler(MoveItem e, FileLineInfo fli);
		#endregion
	}
}
