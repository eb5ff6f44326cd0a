/*
 * Hosts the search-and-replace panel: the user enters terms and options, and the panel hands them
 * to background workers that search or rewrite files in the current project, reporting progress
 * and completion through callbacks. Button handlers read the form state, record history, switch
 * the main tabs and call StartSearch or StartReplace, whose workers call back OnSearchCompleted or
 * OnReplaceCompleted. When translation is enabled in settings, a hidden WebBrowser loads a
 * translation page. Its elements are cached after each load, search text is pushed into the page,
 * and a background watcher polls the result element and copies it into the replacement box. The
 * load handler must run first, since it fills the file-type list and sets translateUrl, which
 * language switching reuses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using App.Messaging;
using Documents;
using FileSearch;
using FileTypes;
using Localization;
using SearchModel;
using Trees;
using Workspace;
using BackgroundTasks;
using AppEnv = AppEnvironment.AppEnvironment;

namespace SearchPanes
{
	public partial class SearchPane : WorkspacePanel
	{
		/// <summary>
		/// Static, so one editor dialog is shared by both edit buttons and by every SearchPane
		/// instance; it is created on the first edit click and its text callback is replaced before
		/// each showing.
		/// </summary>
		private static TextEditorForm textEditor;
		/// <summary>
		/// Sentinel entry: when it is selected, GetSearchFileTypes returns null instead of an
		/// extension list, and the file-type dialog is preloaded with the full saved extension
		/// list.
		/// </summary>
		private const string AllFileTypes = "All(*.*)";

		/// <summary>
		/// Listener callbacks, always invoked with null; a null field means no listener.
		/// StartReplace fires both the search and replace start callbacks, and OnReplaceCompleted
		/// fires both completion callbacks.
		/// </summary>
		private Action<object> searchStarted;
		private Action<object> searchCompleted;
		private Action<object> replaceStarted;
		private Action<object> replaceCompleted;

		/// <summary>
		/// Created in Navigate2Url and never added to Controls, so the page loads without being
		/// shown; the element fields below are handles into its current document.
		/// </summary>
		private WebBrowser translateBrowser;
		private HtmlElement sourceElement;
		private HtmlElement resultElement;
		private HtmlElement dictElement;
		private HtmlElement sourceLangElement;
		private HtmlElement targetLangElement;
		private HtmlElement submitElement;
		/// <summary>
		/// Only the newest watcher is kept; older ones are asked to stop through StopRequested
		/// before being replaced.
		/// </summary>
		private TranslationResultWatcher resultWatcher;
		private Thread watcherThread;
		/// <summary>
		/// Set by Navigate2Url and translate_Click so the next document completion re-reads every
		/// element handle and restarts the watcher; cleared once that completion succeeds.
		/// </summary>
		private bool reloadElements;
		/// <summary>
		/// Assigned only in the load handler when translation is enabled; SwitchTranslateLanguages
		/// navigates with this value.
		/// </summary>
		private static string translateUrl;
		/// <summary>
		/// Address of the last processed completion; a repeat completion for the same address is
		/// ignored. SwitchTranslateLanguages resets it so the next load is handled.
		/// </summary>
		private Uri lastUrl;

		#region Constructors and Destructors
		public SearchPane()
		{
			this.InitializeComponent();
		}
		#endregion
		
		#region Public Properties
		
		public Action<object> GetSearchStarted()
		{
			return searchStarted;
		}
		
		public void SetSearchStarted(Action<object> value)
		{
			searchStarted = value;
		}
		
		public Action<object> GetSearchCompleted()
		{
			return searchCompleted;
		}
		
		public void SetSearchCompleted(Action<object> value)
		{
			searchCompleted = value;
		}
		
		public Action<object> GetReplaceStarted()
		{
			return replaceStarted;
		}
		
		public void SetReplaceStarted(Action<object> value)
		{
			replaceStarted = value;
		}
		
		public Action<object> GetReplaceCompleted()
		{
			return replaceCompleted;
		}
		
		public void SetReplaceCompleted(Action<object> value)
		{
			replaceCompleted = value;
		}
		
		/// <summary>
		/// Both buttons start disabled in the designer, so nothing can be searched or replaced
		/// until this is called with true.
		/// </summary>
		public void SetReplaceEnabled(bool enabled)
		{
			btnSearchAll.Enabled = btnReplaceAll.Enabled = enabled;
		}
		
		/// <summary>
		/// Reads the Search All button; SetReplaceEnabled always sets both buttons to the same
		/// value.
		/// </summary>
		public bool IsReplaceEnabled()
		{
			return btnSearchAll.Enabled;
		}
		
		public string GetSearchText()
		{
			return tbxSearchTerm.Text;
		}
		
		public void SetSearchText(string text)
		{
			tbxSearchTerm.Text = text;
		}
		
		public void FocusSearchBox()
		{
			tbxSearchTerm.Focus();
		}
		
		public string GetReplaceText()
		{
			return tbxReplacementTerm.Text;
		}
		
		public void SetReplaceText(string text)
		{
			tbxReplacementTerm.Text = text;
		}
		
		public bool IsMatchCase()
		{
			return chxMatchCase.Checked;
		}
		
		public bool IsMatchWholeWord()
		{
			return chkWholeWords.Checked;
		}
		
		public bool IsRegexEnabled()
		{
			return chkUseRegularExp.Checked;
		}
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Notifies the start listener, then runs a FileSearchWorker against the current project
		/// with the panel's progress bar; a null extension list stands for all file types. The
		/// worker reports back through OnSearchCompleted.
		/// </summary>
		public void StartSearch(string searchTerm, string searchInFolder, bool includeSubFolders,
		                        bool matchCase, bool matchWholeWord, bool regExEnabled,
		                        List<string> fileExtsForSearch)
		{
			if (searchStarted != null)
				searchStarted(null);
			FileSearchWorker worker = new FileSearchWorker(WorkspacePanel.GetProgressBar(),
			                                               new Action<WorkResult>(OnSearchCompleted),
			                                               searchTerm, searchInFolder,
			                                               AppEnv.CurrentProject.GetCurrent(),
			                                               includeSubFolders, matchCase,
			                                               matchWholeWord, regExEnabled,
			                                               fileExtsForSearch);
			worker.DoRun();
		}
		
		/// <summary>
		/// Fires the search-start listener before the replace-start listener, then runs a
		/// ReplaceTask that reports back through OnReplaceCompleted.
		/// </summary>
		public void StartReplace(string searchTerm, string replacementTerm, string searchInFolder,
		                         bool includeSubFolders, bool matchCase, bool matchWholeWord,
		                         bool regExEnabled, List<string> fileExtsForSearch)
		{
			if (searchStarted != null)
				searchStarted(null);
			if (replaceStarted != null)
				replaceStarted(null);
			ReplaceTask task = new ReplaceTask(WorkspacePanel.GetProgressBar(),
			                                   new Action<WorkResult>(OnReplaceCompleted),
			                                   searchTerm, replacementTerm, searchInFolder,
			                                   AppEnv.CurrentProject.GetCurrent(),
			                                   includeSubFolders, matchCase,
			                                   matchWholeWord, regExEnabled,
			                                   fileExtsForSearch);
			task.DoRun();
		}
		
		/// <summary>
		/// Returns each item's Tag, which holds the full term rather than the shortened label.
		/// Items are inserted at the top, so the newest term comes first.
		/// </summary>
		public string[] GetSearchHistory()
		{
			ToolStripItemCollection items = tmiSchHistory.DropDownItems;
			List<string> history = new List<string>();
			foreach (ToolStripMenuItem item in items)
			{
				if (item.Tag != null)
					history.Add(item.Tag.ToString());
			}
			return history.ToArray();
		}
		
		public string[] GetReplaceHistory()
		{
			ToolStripItemCollection items = tmiRepHistory.DropDownItems;
			List<string> history = new List<string>();
			foreach (ToolStripMenuItem item in items)
			{
				if (item.Tag != null)
					history.Add(item.Tag.ToString());
			}
			return history.ToArray();
		}
		
		public void TriggerSearch()
		{
			btnSearchAll.PerformClick();
		}
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Order matters: regex presets, then folder and file-type defaults, then optional
		/// translation setup, then history restored from the saved logs.
		/// </summary>
		private void OnSearchPaneLoad(object sender, EventArgs e)
		{
			EventHandler presetHandler = new EventHandler(tmiToolStripMenuItem_Click);
			// Each preset's Tag holds its GetUrl value, which tmiToolStripMenuItem_Click copies
			// into the search box.
			foreach (LanguageInfo info in AppEnv.GetSettings().GetRegexRules())
			{
				ToolStripMenuItem presetItem = new ToolStripMenuItem(info.GetText());
				presetItem.Tag = info.GetUrl();
				presetItem.Click += presetHandler;
				tmiSchRegularExpression.DropDownItems.Add(presetItem);
			}
			
			if (searchInFolder.Items.Count > 0)
				searchInFolder.SelectedIndex = 0;
			
			// The designer puts entries only in AutoCompleteCustomSource, so Items is empty here
			// and the sentinel always lands at index 0; that is the index the fallback below
			// selects.
			searchFileTypes.Items.Add(AllFileTypes);
			if (!searchFileTypes.Items.Contains(AppEnv.GetSettings().GetSearchExts()))
			{
				searchFileTypes.Items.Add(AppEnv.GetSettings().GetSearchExts());
			}
			
			if (!searchFileTypes.Items.Contains(AppEnv.GetSettings().GetSearchExtsSelected()))
			{
				searchFileTypes.Items.Add(AppEnv.GetSettings().GetSearchExtsSelected());
			}
			
			int index = searchFileTypes.Items.IndexOf(AppEnv.GetSettings().GetSearchExtsSelected());
			if (index == -1)
				index = 0;
			
			searchFileTypes.SelectedIndex = index;
			
			// Without this setting no browser is created and the translation menu items stay
			// disabled, as the designer leaves them.
			if (AppEnv.GetSettings().GetTranslationEnabled())
			{
				if (CultureInfo.CurrentUICulture.LCID == 0x804)
					translateUrl = "http://translate.google.cn/";
				else
					translateUrl = "http://translate.google.com/";
				Navigate2Url(translateUrl, AppEnv.GetSettings().TranslateFrom, AppEnv.GetSettings().TranslateTo);
			}
			
			tmiRealtimeTranslation.Checked = AppEnv.GetSettings().GetRealTimeEnabled();
			
			// The logs are reversed because every AddRecentHistory call inserts at the top; a log
			// of a, b, c is added as c, b, a and the menu shows a, b, c.
			foreach (string search in System.Linq.Enumerable.Reverse(AppEnv.GetSettings().GetSearchLog()))
			{
				AddRecentHistory(search, null);
			}
			foreach (string replace in System.Linq.Enumerable.Reverse(AppEnv.GetSettings().GetReplaceLog()))
			{
				AddRecentHistory(null, replace);
			}
		}
		
		/// <summary>
		/// An empty term does nothing; otherwise the term is recorded in history, main tab 0 is
		/// shown and the search starts with the current checkbox and combo settings.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			string searchTerm = tbxSearchTerm.Text;
			
			if (searchTerm.Length == 0)
				return;
			
			AddRecentHistory(searchTerm, null);
			
			WorkspacePanel.GetMainTabs().SelectedIndex = 0;
			
			StartSearch(searchTerm, GetSearchInFolder(),
			            chxIncludeSubFolders.Checked, chxMatchCase.Checked,
			            chkWholeWords.Checked, chkUseRegularExp.Checked,
			            GetSearchFileTypes());
		}
		private void btnReplaceAll_Click(object sender, EventArgs e)
		{
			string searchTerm = tbxSearchTerm.Text;
			
			if (searchTerm.Length == 0)
				return;
			
			// Nothing is recorded or changed unless the user answers Yes to the confirmation.
			if (MessageBoxHelper.ShowMessageWithButtonsAndIcon(this.ParentForm,
			                    Localizer.GetString("sAskReplaceAllFiles"),
			                    Localizer.GetString("sTipReplaceAllFiles"),
			                    MessageBoxButtons.YesNo,
			                    MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// An empty replacement is not recorded, because AddRecentHistory skips null or
				// empty values.
				AddRecentHistory(searchTerm, tbxReplacementTerm.Text);
				
				WorkspacePanel.GetMainTabs().SelectedIndex = 0;
				
				StartReplace(tbxSearchTerm.Text,
				             tbxReplacementTerm.Text,
				             GetSearchInFolder(),
				             chxIncludeSubFolders.Checked,
				             chxMatchCase.Checked,
				             chkWholeWords.Checked,
				             chkUseRegularExp.Checked,
				             GetSearchFileTypes());
			}
		}
		
		/// <summary>
		/// Index 0 means the project's work folder. Otherwise the selected tree node's document
		/// path is used, falling back to the work folder when there is no node, no document, or the
		/// category is None.
		/// </summary>
		private string GetSearchInFolder()
		{
			if (searchInFolder.SelectedIndex == 0)
				return WorkspacePanel.ProjectPane.Project.Work;
			
			FileNode node = WorkspacePanel.ProjectPane.GetSelectedNode();
			
			if (node == null || node.GetDocument() == null ||
			    node.GetDocument().GetCategory() == EntryCategory.None)
			{
				return WorkspacePanel.ProjectPane.Project.Work;
			}
			
			return node.GetDocument().GetFullPath();
		}
		
		/// <summary>
		/// Splits the selected entry on '|' and drops empty parts, so ".smali|.xml||.txt" becomes
		/// [".smali", ".xml", ".txt"]; a selected item is required whenever the sentinel is not
		/// shown.
		/// </summary>
		private List<string> GetSearchFileTypes()
		{
			if (searchFileTypes.Text == AllFileTypes)
				return null;
			
			List<string> row = new List<string>();
			string[] fileTypeArray = (searchFileTypes.SelectedItem.ToString()).Split(
				"|".ToCharArray(),
				StringSplitOptions.RemoveEmptyEntries);
			row.AddRange(fileTypeArray);
			return row;
		}
		
		/// <summary>
		/// Does nothing with no selection. On OK, both the full and the checked extension lists are
		/// saved to settings, and the checked combination is added to the combo if new and then
		/// selected.
		/// </summary>
		private void btnEditSearchFileTypes_Click(object sender, EventArgs e)
		{
			if (searchFileTypes.SelectedIndex == -1)
				return;
			
			string selected;
			
			// With the sentinel selected, the dialog starts with every known extension checked.
			if (searchFileTypes.SelectedItem.ToString() == AllFileTypes)
				selected = AppEnv.GetSettings().GetSearchExts();
			else
				selected = searchFileTypes.SelectedItem.ToString();
			 
			FileTypesSelectDialog dialog = new FileTypesSelectDialog();
			
			dialog.AllExtensions(AppEnv.GetSettings().GetSearchExts());
			
			dialog.SelectExtensions(selected);
			
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				AppEnv.GetSettings().SetSearchExts(dialog.AllExtensions());
				AppEnv.GetSettings().SetSearchExtsSelected(dialog.CheckedExtensions());
				if (!searchFileTypes.Items.Contains(AppEnv.GetSettings().GetSearchExtsSelected()))
					searchFileTypes.Items.Add(AppEnv.GetSettings().GetSearchExtsSelected());
				searchFileTypes.SelectedIndex = searchFileTypes.Items.IndexOf(AppEnv.GetSettings().GetSearchExtsSelected());
			}
		}
		
		/// <summary>
		/// Acts on the selected text when there is a selection, otherwise on the whole box; each
		/// converted result replaces exactly what it was read from.
		/// </summary>
		private void CtxMenuSearch_HandleClicked(object sender, EventArgs e)
		{
		
			bool bSelectMode = false;
			if (tbxSearchTerm.SelectionLength > 0)
				bSelectMode = true;
			
			
			string source = bSelectMode ? tbxSearchTerm.SelectedText : tbxSearchTerm.Text;
			string dist = string.Empty;
			
			if (sender == tmiSchWordWrap)
			{
				tbxSearchTerm.WordWrap = !tbxSearchTerm.WordWrap;
				tmiSchWordWrap.Checked = tbxSearchTerm.WordWrap;
				return;
			}
			if (sender == tmiSchConvertToUnicode)
			{
				dist = TextConverter.AsciiToUnicode(source);
				if (bSelectMode)
					tbxSearchTerm.SelectedText = dist;
				else
					tbxSearchTerm.Text = dist;
				return;
			}
			if (sender == tmiSchConvertToAscII)
			{
				dist = TextConverter.UnicodeToAscii(source);
				if (bSelectMode)
					tbxSearchTerm.SelectedText = dist;
				else
					tbxSearchTerm.Text = dist;
				return;
			}
			
			// Input is trimmed first. "0x1F" parses as base 16 and becomes "31"; "255" becomes
			// "0xff". Text that fails to parse or overflows int is left unchanged, because the
			// exception is swallowed.
			if (sender == tmiSchHexDecimalConvert)
			{
				source = source.Trim();
				try
				{
					if (source.ToLower().StartsWith("0x"))
					{
						dist = Convert.ToInt32(source, 0x10).ToString();
					}else
					{
						dist = "0x" + int.Parse(source).ToString("x");
					}
					if (bSelectMode)
						tbxSearchTerm.SelectedText = dist;
					else
						tbxSearchTerm.Text = dist;
				}
				catch
				{
					
				}
				
			}
		}
		
		/// <summary>
		/// Same dispatch as the search-box menu, without the hex/decimal item.
		/// </summary>
		private void CtxMenuReplacement_HandleClicked(object sender, EventArgs e)
		{
			bool bSelectMode = false;
			if (tbxReplacementTerm.SelectionLength > 0)
				bSelectMode = true;
			
			
			string source = bSelectMode ? tbxReplacementTerm.SelectedText : tbxReplacementTerm.Text;
			string dist = string.Empty;
			
			if (sender == tmiRepWordWrap)
			{
				tbxReplacementTerm.WordWrap = !tbxReplacementTerm.WordWrap;
				tmiRepWordWrap.Checked = tbxReplacementTerm.WordWrap;
				return;
			}
			if (sender == tmiRepConverToUnicode)
			{
				dist = TextConverter.AsciiToUnicode(source);
				if (bSelectMode)
					tbxReplacementTerm.SelectedText = dist;
				else
					tbxReplacementTerm.Text = dist;
				return;
			}
			if (sender == tmiRepConvertToAscII)
			{
				dist = TextConverter.UnicodeToAscii(source);
				if (bSelectMode)
					tbxReplacementTerm.SelectedText = dist;
				else
					tbxReplacementTerm.Text = dist;
				return;
			}
		}
		
		/// <summary>
		/// Dispatches on which menu item raised the click; both edit menus share this pattern, one
		/// per text box.
		/// </summary>
		private void CtxMenuEditSearchTerm_HandleClicked(object sender, EventArgs e)
		{
			if (sender == tmiCut)
			{
				tbxSearchTerm.Cut();
				return;
			}
			if (sender == tmiCopy)
			{
				tbxSearchTerm.Copy();
				return;
			}
			if (sender == tmiPaste)
			{
				tbxSearchTerm.Paste();
				return;
			}
			if (sender == tmiSelectAll)
			{
				tbxSearchTerm.SelectAll();
				return;
			}
		}
		
		
		private void CtxMenuEditReplacementTerm_HandleClicked(object sender, EventArgs e)
		{
			if (sender == miCut)
			{
				tbxReplacementTerm.Cut();
				return;
			}
			if (sender == miCopy)
			{
				tbxReplacementTerm.Copy();
				return;
			}
			if (sender == miPaste)
			{
				tbxReplacementTerm.Paste();
				return;
			}
			if (sender == miSelectAll)
			{
				tbxReplacementTerm.SelectAll();
				return;
			}
		}
		
		/// <summary>
		/// The two arguments are handled independently. Null, empty or already-present values,
		/// compared by exact Tag text, are skipped. Once more than 20 items exist the bottom one is
		/// dropped before inserting, so a list of 21 stays at 21.
		/// </summary>
		private void AddRecentHistory(string newSearch, string newReplace = null)
		{
			if (!string.IsNullOrEmpty(newSearch))
			{
				ToolStripItemCollection items = tmiSchHistory.DropDownItems;
				if (!IsTagExist(items, newSearch))
				{
					if (tmiSchHistory.DropDownItems.Count > 20)
					{
						tmiSchHistory.DropDownItems.RemoveAt(tmiSchHistory.DropDownItems.Count - 1);
					}
					// The label is shortened by TidyHistoryString, but the Tag keeps the full
					// text, and clicking the item restores that full text into the box.
					ToolStripMenuItem searchItem = new ToolStripMenuItem(TidyHistoryString(newSearch));
					searchItem.Tag = newSearch;
					searchItem.Click += new EventHandler(delegate
					                                     {
					                                     	tbxSearchTerm.Text = searchItem.Tag.ToString();
					                                     });
					items.Insert(0, searchItem);
				}
			}
			
			if (!string.IsNullOrEmpty(newReplace))
			{
				ToolStripItemCollection items = tmiRepHistory.DropDownItems;
				if (!IsTagExist(items, newReplace))
				{
					if (tmiRepHistory.DropDownItems.Count > 20)
					{
						tmiRepHistory.DropDownItems.RemoveAt(tmiRepHistory.DropDownItems.Count - 1);
					}
					ToolStripMenuItem replaceItem = new ToolStripMenuItem(TidyHistoryString(newReplace));
					replaceItem.Tag = newReplace;
					replaceItem.Click += new EventHandler(delegate
					                                      {
					                                      	tbxReplacementTerm.Text = replaceItem.Tag.ToString();
					                                      });
					items.Insert(0, replaceItem);
				}
			}
		}
		
		/// <summary>
		/// CRLF is first folded to LF, then the string is split on CR or LF. More than four parts
		/// keeps the first four, each followed by Environment.NewLine, plus " ..."; "a\nb\nc\nd\ne"
		/// gives four lines then " ...". Otherwise text over 300 characters is cut to 300 plus "
		/// ...".
		/// </summary>
		private string TidyHistoryString(string str)
		{
			str = str.Replace("\r\n", "\n");
			string[] tabStr = str.Split("\r\n".ToCharArray());
			
			if (tabStr.Length > 4)
			{
				System.Text.StringBuilder builder = new StringBuilder();
				for (int i = 0; i < 4; i++)
				{
					builder.AppendLine(tabStr[i]);
				}
				str = builder.ToString() + " ...";
			}
			else if (str.Length > 300)
			{
				str = str.Substring(0, 300) + " ...";
			}
			return str;
		}
		
		/// <summary>
		/// Calls ToString on every item's Tag, so every item must carry a non-null Tag; each item
		/// AddRecentHistory inserts has one.
		/// </summary>
		private bool IsTagExist(ToolStripItemCollection items, String tag)
		{
			foreach (object obj in items)
			{
				if (((ToolStripItem)obj).Tag.ToString() == tag)
					return true;
			}
			return false;
		}
		

		#region Search term
		/// <summary>
		/// Every drag is accepted as a copy and the current text is selected to show it will be
		/// replaced; the drop changes the text only when it carries text.
		/// </summary>
		private void tbxSearchTerm_DragEnter(object sender, DragEventArgs e)
		{
			tbxSearchTerm.SelectAll();
			e.Effect = DragDropEffects.Copy;
		}
		private void tbxSearchTerm_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				tbxSearchTerm.Text = e.Data.GetData(DataFormats.Text).ToString();
			}
		}
		#endregion
		
		#region Replacement term
		private void tbxReplacementTerm_DragEnter(object sender, DragEventArgs e)
		{
			tbxReplacementTerm.SelectAll();
			e.Effect = DragDropEffects.Copy;
		}
		private void tbxReplacementTerm_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				tbxReplacementTerm.Text = e.Data.GetData(DataFormats.Text).ToString();
			}
		}
		#endregion
		
		/// <summary>
		/// Translation controls are disabled until the page finishes loading. The handler is
		/// removed before being added so repeated calls leave exactly one subscription. The address
		/// takes the form base#from|to, and navigation is queued with BeginInvoke, so it runs after
		/// reloadElements is set below.
		/// </summary>
		private void Navigate2Url(string baseUrl, string from, string to)
		{
			cbxAimLangs.Enabled=cbxOrigLangs.Enabled=tmiTranslate.Enabled=tmiRealtimeTranslation.Enabled=tmiTranslateFrom.Enabled=tmiTranslateTo.Enabled=false;
			tbxSearchTerm.TextChanged-=new EventHandler(tbxSearchTerm_TextChanged);
			tbxSearchTerm.TextChanged+=new EventHandler(tbxSearchTerm_TextChanged);
			if (translateBrowser == null)
			{
				translateBrowser = new WebBrowser();
				translateBrowser.ScriptErrorsSuppressed = true;
				translateBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnTranslateDocumentCompleted);
			}

			this.BeginInvoke(new StringCallback(NavigateBrowser), new object[]{string.Format("{0}#{1}|{2}", baseUrl, from, to)});
			
			reloadElements = true;
			
		}
		private void NavigateBrowser(string url)
		{
			translateBrowser.Navigate(url);
		}

		/// <summary>
		/// Every exception is swallowed here, so a page without the expected elements leaves the
		/// translation controls disabled.
		/// </summary>
		private void OnTranslateDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				
				if(lastUrl!=null && e.Url.ToString()==lastUrl.ToString())
					return;
				
				lastUrl = e.Url;
				
				// The language combos are filled only while empty, from the children of the
				// elements with ids gt-sl and gt-tl; later loads refresh only the element handles.
				if (reloadElements || sourceLangElement==null)
				{
					sourceLangElement= translateBrowser.Document.GetElementById("gt-sl");
					
					if (cbxOrigLangs.Items.Count == 0)
					foreach (HtmlElement element in sourceLangElement.Children)
					{
						cbxOrigLangs.Items.Add(new LanguageItem(element.InnerText,
						                                        element.GetAttribute("value")));
					}
				}
				
				if (reloadElements || targetLangElement==null)
				{
					targetLangElement = translateBrowser.Document.GetElementById("gt-tl");
					
					if (cbxAimLangs.Items.Count == 0)
					foreach (HtmlElement element in targetLangElement.Children)
					{
						cbxAimLangs.Items.Add(new LanguageItem(element.InnerText,
						                                       element.GetAttribute("value")));
					}
				}

				// Restores the saved languages only when nothing is selected yet. Setting
				// SelectedItem also raises SelectedIndexChanged, which runs
				// SwitchTranslateLanguages.
				if (this.cbxOrigLangs.SelectedIndex == -1)
				{
					this.SelectItemByValue(this.cbxOrigLangs,
					                       AppEnv.GetSettings().TranslateFrom);
				}
				
				if (this.cbxAimLangs.SelectedIndex == -1)
				{
					this.SelectItemByValue(this.cbxAimLangs,
					                       AppEnv.GetSettings().TranslateTo);
				}
				
				if (reloadElements || sourceElement == null)
				{
					sourceElement =translateBrowser.Document.GetElementById("source");
				}
				
				if (reloadElements || resultElement == null)
				{
					resultElement =translateBrowser.Document.GetElementById("result_box");
				}
				
				if (reloadElements || dictElement == null)
				{
					dictElement =translateBrowser.Document.GetElementById("gt-res-dict");
				}
				
				if (reloadElements || submitElement == null)
				{
					submitElement =translateBrowser.Document.GetElementById("gt-submit");
				}
				
				// The previous watcher is signalled to stop before a new one starts on a
				// background thread, so the thread does not keep the process alive after exit.
				if (reloadElements)
				{
					if (resultWatcher != null)
					{
						resultWatcher.StopRequested = true;
					}
					
					resultWatcher = new TranslationResultWatcher();
					
					resultWatcher.ResultElement = resultElement;
					
					resultWatcher.TargetTextBox = tbxReplacementTerm;
					
					resultWatcher.DictionaryElement = dictElement;

					resultWatcher.Owner = this;
					try
					{
						
						watcherThread = new Thread(resultWatcher.Run);
						
						watcherThread.IsBackground = true;
						
						watcherThread.Start();
					}
					catch
					{
					}
				}
				
				reloadElements = false;
				
				
				// Reached only when every step above succeeded; this re-enables what Navigate2Url
				// disabled.
				cbxAimLangs.Enabled=cbxOrigLangs.Enabled=tmiTranslate.Enabled=tmiRealtimeTranslation.Enabled=tmiTranslateFrom.Enabled=tmiTranslateTo.Enabled=true;
				
			}
			catch
			{
			}
		}
		
		#region wbTranslation
		/// <summary>
		/// The trimmed search text is always written into the page's source element. Only text
		/// longer than 200 characters also sets reloadElements and clicks the submit element.
		/// </summary>
		private void translate_Click(object sender, EventArgs e)
		{
			string source = tbxSearchTerm.Text.Trim();
			sourceElement.InnerText = source;
			if (source.Length > 200)
			{
				reloadElements = true;
				submitElement.InvokeMember("click");
			}
		}

		/// <summary>
		/// Flips the menu check and saves the new state in one expression;
		/// tbxSearchTerm_TextChanged reads the saved setting.
		/// </summary>
		private void tmiRealtimeTranslation_Click(object sender, EventArgs e)
		{
			AppEnv.GetSettings().SetRealTimeEnabled(tmiRealtimeTranslation.Checked = !tmiRealtimeTranslation.Checked);
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SwitchTranslateLanguages();
		}
		/// <summary>
		/// Uses each combo's selected value, falling back to the page element's current value
		/// attribute when nothing is selected. The pair is saved to settings, lastUrl is cleared
		/// and the page is loaded again.
		/// </summary>
		private void SwitchTranslateLanguages()
		{
			LanguageItem item = this.cbxOrigLangs.SelectedItem as LanguageItem;
			string from;
			
			if (item == null)
			{
				from = sourceLangElement.GetAttribute("value");
			}
			else
			{
				from = item.Value.ToString();
			}
			
			item = this.cbxAimLangs.SelectedItem as LanguageItem;
			
			string to;
			
			if (item == null)
			{
				to = targetLangElement.GetAttribute("value");
			}
			else
			{
				to = item.Value.ToString();
			}
			
			lastUrl = null;
			AppEnv.GetSettings().TranslateFrom = from;
			AppEnv.GetSettings().TranslateTo = to;
			Navigate2Url(translateUrl, from, to);
		}

		///<summary>
		/// Set the selected language
		///</summary>
		///<param name="comboBox">ToolStripComboBox Control</param>
		///<param name="value">the languages eg:fr</param>
		private void SelectItemByValue(ToolStripComboBox comboBox, String value)
		{
			// The first item whose value text matches is selected; with no match the selection
			// stays as it was.
			foreach (LanguageItem item in comboBox.Items)
			{
				if (item.Value.ToString() == value)
				{
					comboBox.SelectedItem = item;
					break;
				}
			}
		}

		/// <summary>
		/// Shared by both text boxes, so the sender is cast to TextBox; Ctrl+A selects all of its
		/// text.
		/// </summary>
		private void HandleForm1KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			if (key == Keys.A && e.Control)
			{
				((TextBox)sender).SelectAll();
			}
		}
		#endregion
		/// <summary>
		/// The shared editor is loaded with the box's text and word-wrap state and shown modally;
		/// OnSearchTermEdited writes the edited text back.
		/// </summary>
		private void btnEditSearchTerm_Click(object sender, EventArgs e)
		{
			if (textEditor==null)
			{
				textEditor=new TextEditorForm();
				textEditor.Icon=ParentForm.Icon;
			}
			
			textEditor.SetText(tbxSearchTerm.Text);
			textEditor.SetWordWrap(tbxSearchTerm.WordWrap);
			
			textEditor.SetTextCallback(new Action<string>(OnSearchTermEdited));
			
			textEditor.ShowDialog();
		}
		
		/// <summary>
		/// Same flow as the search-term editor, but OnReplacementTermEdited writes the result into
		/// the replacement box.
		/// </summary>
		private void btnReplacementTerm_Click(object sender, EventArgs e)
		{
		
			if (textEditor==null)
			{
				textEditor=new TextEditorForm();
				textEditor.Icon=ParentForm.Icon;
			}
			
			textEditor.SetText(tbxReplacementTerm.Text);
			textEditor.SetWordWrap(tbxReplacementTerm.WordWrap);
			
			textEditor.SetTextCallback(new Action<string>(OnReplacementTermEdited));			
			
			textEditor.ShowDialog();
		}
		
		/// <summary>
		/// When checked, an image and a tooltip are shown. The text is trimmed before three spaces
		/// are added, so repeated toggling never grows it, and the spaces leave room for the
		/// right-aligned image.
		/// </summary>
		void chkUseRegularExp_CheckedChanged(object sender, EventArgs e)
		{
			chkUseRegularExp.Image= chkUseRegularExp.Checked? Net.Raldevan.ApkIDE.Properties.Resources.Info:null;
			
			if (chkUseRegularExp.Checked)
			{
				chkUseRegularExp.Text=chkUseRegularExp.Text.Trim()+"   ";
				toolTip1.SetToolTip(chkUseRegularExp, "已启用正则查找！若是普通关键字查找请关闭本选项！");
			}else
			{
				toolTip1.SetToolTip(chkUseRegularExp, string.Empty);
			}
		}
		/// <summary>
		/// The watcher is told to stop before components are disposed; its loop sees the flag on
		/// its next pass, after at most one 100 ms sleep.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (resultWatcher != null)
				resultWatcher.StopRequested = true;
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region FoundProcessedCallBack
		/// <summary>
		/// Results are added, and tab 1 is shown, only when the returned settings report at least
		/// one exclude rule; the completion listener is notified in either case.
		/// </summary>
		private void OnSearchCompleted(WorkResult args)
		{
			SearchSettings settings = (args.Value as SearchSettings);
			if (settings.CountExcludeRules() > 0)
			{
				WorkspacePanel.SearchResultPane.Results.AddTreeGroup(settings);
				WorkspacePanel.GetMainTabs().SelectedIndex=1;
			}
			
			if (searchCompleted != null)
				searchCompleted(null);
		}
		
		/// <summary>
		/// Mirrors StartReplace by notifying the search listener as well as the replace listener.
		/// </summary>
		private void OnReplaceCompleted(WorkResult args)
		{
			if (searchCompleted != null)
				searchCompleted(null);
			if (replaceCompleted != null)
				replaceCompleted(null);
		}
		#endregion
		
		// when a menu item with tag clicked
		private void tmiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Presets are patterns, so regex mode is switched on before the pattern is copied into
			// the search box.
			if (!chkUseRegularExp.Checked)
				chkUseRegularExp.Checked = true;
			
			tbxSearchTerm.Text = (sender as ToolStripMenuItem).Tag as string;
		}
		
		// data bind to the text of RealtimeTranslation!
		private void tbxSearchTerm_TextChanged(object sender, EventArgs e)
		{
			// Pushes text only after the page has loaded, with sourceElement set, and only while
			// real-time translation is enabled in settings.
			if(sourceElement!=null && AppEnv.GetSettings().GetRealTimeEnabled())
			{
				//one way binding!
				sourceElement.InnerText = tbxSearchTerm.Text;
			}
		}

		/// <summary>
		/// Invoked by the shared editor with its final text.
		/// </summary>
		void OnSearchTermEdited(string obj)
		{
			tbxSearchTerm.Text=obj;
		}
		
		void OnReplacementTermEdited(string obj)
		{
			tbxReplacementTerm.Text=obj;
		}

		#endregion

		/// <summary>
		/// Combo entry for a language: ToString returns the display text shown in the list, while
		/// Value holds the option's value attribute that SelectItemByValue and
		/// SwitchTranslateLanguages compare and send.
		/// </summary>
		private class LanguageItem
		{
			private string displayText;
			private object itemValue;

			public LanguageItem(string text, object value)
			{
				SetDisplayText(text);
				Value = value;
			}

			public void SetDisplayText(string text)
			{
				displayText = text;
			}

			public string GetDisplayText()
			{
				return displayText;
			}

			public object Value
			{
				get
				{
					return itemValue;
				}
				set
				{
					itemValue = value;
				}
			}

			public override string ToString()
			{
				return displayText;
			}
		}

		/// <summary>
		/// Polls the page's result element from a worker thread. Every read is marshalled to the UI
		/// thread through Owner.Invoke, and changes are pushed to TargetTextBox with BeginInvoke.
		/// </summary>
		private class TranslationResultWatcher
		{
			public HtmlElement ResultElement;
			public HtmlElement DictionaryElement;
			public TextBox TargetTextBox;
			public Control Owner;
			/// <summary>
			/// Volatile, so the polling loop sees the UI thread's write without caching it; Stopped
			/// becomes true once Run leaves its loop.
			/// </summary>
			public volatile bool StopRequested;
			public bool Stopped;
			private string lastText;
			private string currentText;

			public void Run()
			{
				Stopped = false;
				while (!StopRequested)
				{
					lock (this)
					{
						try
						{
							// Run ends when the HTML element's COM object is no longer valid or
							// Invoke throws InvalidOperationException, for example once the
							// owner's handle is gone.
							currentText = (string)Owner.Invoke(new Func<string>(delegate { return ResultElement.InnerText; }));
						}
						catch (InvalidComObjectException)
						{
							break;
						}
						catch (InvalidOperationException)
						{
							break;
						}
						if (currentText != lastText)
						{
							lastText = currentText;
							try
							{
								// BeginInvoke returns without waiting, so a slow UI update does
								// not delay the next poll; only changed text is posted.
								Owner.BeginInvoke(new TextCallback(UpdateTarget), new object[] { lastText });
							}
							catch
							{
							}
						}
					}
					Thread.Sleep(100);
				}
				Stopped = true;
			}

			/// <summary>
			/// Runs on the UI thread. The text is trimmed and then fully selected; any failure is
			/// ignored.
			/// </summary>
			private void UpdateTarget(string text)
			{
				try
				{
					TargetTextBox.Text = text.Trim();
					TargetTextBox.SelectAll();
				}
				catch
				{
				}
			}

			private delegate void TextCallback(string text);
		}

		/// <summary>
		/// Lets Navigate2Url queue NavigateBrowser through BeginInvoke with the address as its
		/// single argument.
		/// </summary>
		private delegate void StringCallback(string url);
	}
}
