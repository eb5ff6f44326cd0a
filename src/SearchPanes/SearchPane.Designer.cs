using System.Windows.Forms;

namespace SearchPanes
{
	partial class SearchPane
	{
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.CheckBox chkUseRegularExp;
		private System.Windows.Forms.CheckBox chkWholeWords;
		private System.Windows.Forms.CheckBox chxMatchCase;
		private System.Windows.Forms.ComboBox searchInFolder;
		private System.Windows.Forms.ComboBox searchFileTypes;
		private System.Windows.Forms.Label lblSearchIn;
		private System.Windows.Forms.TextBox tbxReplacementTerm;
		private System.Windows.Forms.TextBox tbxSearchTerm;
		private System.Windows.Forms.CheckBox chxIncludeSubFolders;
		private System.Windows.Forms.Button btnSearchAll;
		private System.Windows.Forms.Button btnReplaceAll;
		private System.Windows.Forms.Label lblSupportedFileTypes;
		private Controls.FlatStyleButton sbtnReplacementTerm;
		private Controls.FlatStyleButton sbtnSearchTerm;
		
		private System.Windows.Forms.ContextMenuStrip cmsOpReplacement;
		private System.Windows.Forms.ToolStripMenuItem tmiRepConverToUnicode;
		private System.Windows.Forms.ToolStripMenuItem tmiRepConvertToAscII;
		private System.Windows.Forms.ToolStripMenuItem tmiRepHistory;
		
		
		private System.Windows.Forms.ContextMenuStrip cmsOpSearch;
		
		private ToolStripMenuItem tmiSchConvertToAscII;
		private ToolStripMenuItem tmiSchRegularExpression;
		
		
		private System.Windows.Forms.ToolStripMenuItem tmiSchConvertToUnicode;
		
		private System.Windows.Forms.ToolStripMenuItem tmiSchHistory;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tmiSchHexDecimalConvert;
		
		
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem miCut;
		private System.Windows.Forms.ToolStripMenuItem miCopy;
		private System.Windows.Forms.ToolStripMenuItem miPaste;
		private System.Windows.Forms.ToolStripMenuItem miSelectAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tmiSchWordWrap;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem tmiRepWordWrap;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem tmiRealtimeTranslation;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem tmiTranslate;
		
		
		private ToolStripComboBox cbxOrigLangs;
		
		private ToolStripMenuItem tmiCut;
		private ToolStripMenuItem tmiCopy;
		private ToolStripMenuItem tmiPaste;
		private ToolStripMenuItem tmiSelectAll;
		
		private ToolStripComboBox cbxAimLangs;
		
		private Button btnEditSearchFileTypes;
		
		private Button btnEditSearchTerm;
		private Button btnReplacementTerm;
		
		private ToolStripMenuItem tmiTranslateFrom;
		private ToolStripMenuItem tmiTranslateTo;
		private ToolTip toolTip1;

		#region Construction, Loading
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chkUseRegularExp = new System.Windows.Forms.CheckBox();
			this.chkWholeWords = new System.Windows.Forms.CheckBox();
			this.chxMatchCase = new System.Windows.Forms.CheckBox();
			this.searchFileTypes = new System.Windows.Forms.ComboBox();
			this.searchInFolder = new System.Windows.Forms.ComboBox();
			this.lblSearchIn = new System.Windows.Forms.Label();
			this.tbxReplacementTerm = new System.Windows.Forms.TextBox();
			this.cmsOpReplacement = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiRepHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiRepConverToUnicode = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiRepConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiRepWordWrap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.miCut = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tbxSearchTerm = new System.Windows.Forms.TextBox();
			this.cmsOpSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiSchHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiSchConvertToUnicode = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSchConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSchHexDecimalConvert = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiSchRegularExpression = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSchWordWrap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiRealtimeTranslation = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiTranslateFrom = new System.Windows.Forms.ToolStripMenuItem();
			this.cbxOrigLangs = new System.Windows.Forms.ToolStripComboBox();
			this.tmiTranslateTo = new System.Windows.Forms.ToolStripMenuItem();
			this.cbxAimLangs = new System.Windows.Forms.ToolStripComboBox();
			this.tmiTranslate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.chxIncludeSubFolders = new System.Windows.Forms.CheckBox();
			this.lblSupportedFileTypes = new System.Windows.Forms.Label();
			this.btnReplaceAll = new System.Windows.Forms.Button();
			this.btnSearchAll = new System.Windows.Forms.Button();
			this.btnEditSearchFileTypes = new System.Windows.Forms.Button();
			this.sbtnReplacementTerm = new Controls.FlatStyleButton();
			this.sbtnSearchTerm = new Controls.FlatStyleButton();
			this.btnReplacementTerm = new System.Windows.Forms.Button();
			this.btnEditSearchTerm = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cmsOpReplacement.SuspendLayout();
			this.cmsOpSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkUseRegularExp
			// 
			this.chkUseRegularExp.AutoSize = true;
			this.chkUseRegularExp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkUseRegularExp.Location = new System.Drawing.Point(3, 417);
			this.chkUseRegularExp.Name = "chxUseRegularExp";
			this.chkUseRegularExp.Size = new System.Drawing.Size(162, 16);
			this.chkUseRegularExp.TabIndex = 7;
			this.chkUseRegularExp.Text = "Use Regular Expressions";
			this.chkUseRegularExp.UseVisualStyleBackColor = true;
			this.chkUseRegularExp.CheckedChanged += new System.EventHandler(this.chkUseRegularExp_CheckedChanged);
			// 
			// chkWholeWords
			// 
			this.chkWholeWords.AutoSize = true;
			this.chkWholeWords.Location = new System.Drawing.Point(3, 395);
			this.chkWholeWords.Name = "chxMatchWholeWord";
			this.chkWholeWords.Size = new System.Drawing.Size(120, 16);
			this.chkWholeWords.TabIndex = 6;
			this.chkWholeWords.Text = "Match Whole Word";
			this.chkWholeWords.UseVisualStyleBackColor = true;
			// 
			// chxMatchCase
			// 
			this.chxMatchCase.AutoSize = true;
			this.chxMatchCase.Location = new System.Drawing.Point(3, 373);
			this.chxMatchCase.Name = "chxMatchCase";
			this.chxMatchCase.Size = new System.Drawing.Size(84, 16);
			this.chxMatchCase.TabIndex = 5;
			this.chxMatchCase.Text = "Macth Case";
			this.chxMatchCase.UseVisualStyleBackColor = true;
			// 
			// searchFileTypes
			// 
			this.searchFileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchFileTypes.AutoCompleteCustomSource.AddRange(new string[] {
			            ".smali|.xml|.so|.html|.htm|.txt",
			            "All(*.*)"});
			this.searchFileTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.searchFileTypes.FormattingEnabled = true;
			this.searchFileTypes.Location = new System.Drawing.Point(3, 339);
			this.searchFileTypes.Name = "cbxFileTypesForSearch";
			this.searchFileTypes.Size = new System.Drawing.Size(195, 20);
			this.searchFileTypes.TabIndex = 4;
			// 
			// searchInFolder
			// 
			this.searchInFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchInFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.searchInFolder.FormattingEnabled = true;
			this.searchInFolder.Items.AddRange(new object[] {
			            "Current Project",
			            "Selected Folder/File"});
			this.searchInFolder.Location = new System.Drawing.Point(3, 301);
			this.searchInFolder.Name = "cbxSearchinFolder";
			this.searchInFolder.Size = new System.Drawing.Size(231, 20);
			this.searchInFolder.TabIndex = 3;
			// 
			// lblSearchIn
			// 
			this.lblSearchIn.AutoSize = true;
			this.lblSearchIn.Location = new System.Drawing.Point(1, 286);
			this.lblSearchIn.Name = "lblSearchIn";
			this.lblSearchIn.Size = new System.Drawing.Size(59, 12);
			this.lblSearchIn.TabIndex = 19;
			this.lblSearchIn.Text = "Search In";
			// 
			// tbxReplacementTerm
			// 
			this.tbxReplacementTerm.AllowDrop = true;
			this.tbxReplacementTerm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxReplacementTerm.ContextMenuStrip = this.cmsOpReplacement;
			this.tbxReplacementTerm.HideSelection = false;
			this.tbxReplacementTerm.Location = new System.Drawing.Point(3, 175);
			this.tbxReplacementTerm.Multiline = true;
			this.tbxReplacementTerm.Name = "tbxReplacementTerm";
			this.tbxReplacementTerm.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxReplacementTerm.Size = new System.Drawing.Size(231, 108);
			this.tbxReplacementTerm.TabIndex = 2;
			this.tbxReplacementTerm.WordWrap = false;
			this.tbxReplacementTerm.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbxReplacementTerm_DragDrop);
			this.tbxReplacementTerm.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbxReplacementTerm_DragEnter);
			this.tbxReplacementTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleForm1KeyDown);
			// 
			// cmsOpReplacement
			// 
			this.cmsOpReplacement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			            this.tmiRepHistory,
			            this.toolStripMenuItem4,
			            this.tmiRepConverToUnicode,
			            this.tmiRepConvertToAscII,
			            this.toolStripMenuItem2,
			            this.tmiRepWordWrap,
			            this.toolStripMenuItem10,
			            this.miCut,
			            this.miCopy,
			            this.miPaste,
			            this.miSelectAll});
			this.cmsOpReplacement.Name = "cmsOpReplacement";
			this.cmsOpReplacement.Size = new System.Drawing.Size(187, 198);
			// 
			// tmiRepHistory
			// 
			this.tmiRepHistory.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.History;
			this.tmiRepHistory.Name = "tmiRepHistory";
			this.tmiRepHistory.Size = new System.Drawing.Size(186, 22);
			this.tmiRepHistory.Text = "&History";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(183, 6);
			// 
			// tmiRepConverToUnicode
			// 
			this.tmiRepConverToUnicode.Name = "tmiRepConverToUnicode";
			this.tmiRepConverToUnicode.Size = new System.Drawing.Size(186, 22);
			this.tmiRepConverToUnicode.Text = "Convert to &Uncode";
			this.tmiRepConverToUnicode.Click += new System.EventHandler(this.CtxMenuReplacement_HandleClicked);
			// 
			// tmiRepConvertToAscII
			// 
			this.tmiRepConvertToAscII.Name = "tmiRepConvertToAscII";
			this.tmiRepConvertToAscII.Size = new System.Drawing.Size(186, 22);
			this.tmiRepConvertToAscII.Text = "Convert to &ASCII";
			this.tmiRepConvertToAscII.Click += new System.EventHandler(this.CtxMenuReplacement_HandleClicked);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
			// 
			// tmiRepWordWrap
			// 
			this.tmiRepWordWrap.Name = "tmiRepWordWrap";
			this.tmiRepWordWrap.Size = new System.Drawing.Size(186, 22);
			this.tmiRepWordWrap.Text = "WordW&rap";
			this.tmiRepWordWrap.Click += new System.EventHandler(this.CtxMenuReplacement_HandleClicked);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(183, 6);
			// 
			// miCut
			// 
			this.miCut.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Cut;
			this.miCut.Name = "miCut";
			this.miCut.Size = new System.Drawing.Size(186, 22);
			this.miCut.Text = "Cu&t";
			this.miCut.Click += new System.EventHandler(this.CtxMenuEditReplacementTerm_HandleClicked);
			// 
			// miCopy
			// 
			this.miCopy.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Copy;
			this.miCopy.Name = "miCopy";
			this.miCopy.Size = new System.Drawing.Size(186, 22);
			this.miCopy.Text = "&Copy";
			this.miCopy.Click += new System.EventHandler(this.CtxMenuEditReplacementTerm_HandleClicked);
			// 
			// miPaste
			// 
			this.miPaste.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Paste;
			this.miPaste.Name = "miPaste";
			this.miPaste.Size = new System.Drawing.Size(186, 22);
			this.miPaste.Text = "&Paste";
			this.miPaste.Click += new System.EventHandler(this.CtxMenuEditReplacementTerm_HandleClicked);
			// 
			// miSelectAll
			// 
			this.miSelectAll.Name = "miSelectAll";
			this.miSelectAll.Size = new System.Drawing.Size(186, 22);
			this.miSelectAll.Text = "Select &All";
			this.miSelectAll.Click += new System.EventHandler(this.CtxMenuEditReplacementTerm_HandleClicked);
			// 
			// tbxSearchTerm
			// 
			this.tbxSearchTerm.AllowDrop = true;
			this.tbxSearchTerm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxSearchTerm.ContextMenuStrip = this.cmsOpSearch;
			this.tbxSearchTerm.HideSelection = false;
			this.tbxSearchTerm.Location = new System.Drawing.Point(3, 32);
			this.tbxSearchTerm.Multiline = true;
			this.tbxSearchTerm.Name = "tbxSearchTerm";
			this.tbxSearchTerm.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxSearchTerm.Size = new System.Drawing.Size(231, 108);
			this.tbxSearchTerm.TabIndex = 1;
			this.tbxSearchTerm.WordWrap = false;
			this.tbxSearchTerm.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbxSearchTerm_DragDrop);
			this.tbxSearchTerm.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbxSearchTerm_DragEnter);
			this.tbxSearchTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleForm1KeyDown);
			// 
			// cmsOpSearch
			// 
			this.cmsOpSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			            this.tmiSchHistory,
			            this.toolStripMenuItem3,
			            this.tmiSchConvertToUnicode,
			            this.tmiSchConvertToAscII,
			            this.tmiSchHexDecimalConvert,
			            this.toolStripMenuItem1,
			            this.tmiSchRegularExpression,
			            this.tmiSchWordWrap,
			            this.toolStripMenuItem5,
			            this.tmiRealtimeTranslation,
			            this.tmiTranslateFrom,
			            this.tmiTranslateTo,
			            this.tmiTranslate,
			            this.toolStripMenuItem6,
			            this.tmiCut,
			            this.tmiCopy,
			            this.tmiPaste,
			            this.tmiSelectAll});
			this.cmsOpSearch.Name = "cmsOpSearch";
			this.cmsOpSearch.Size = new System.Drawing.Size(200, 336);
			// 
			// tmiSchHistory
			// 
			this.tmiSchHistory.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.History;
			this.tmiSchHistory.Name = "tmiSchHistory";
			this.tmiSchHistory.Size = new System.Drawing.Size(199, 22);
			this.tmiSchHistory.Text = "&History";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(196, 6);
			// 
			// tmiSchConvertToUnicode
			// 
			this.tmiSchConvertToUnicode.Name = "tmiSchConvertToUnicode";
			this.tmiSchConvertToUnicode.Size = new System.Drawing.Size(199, 22);
			this.tmiSchConvertToUnicode.Text = "Convert to &Unicode";
			this.tmiSchConvertToUnicode.Click += new System.EventHandler(this.CtxMenuSearch_HandleClicked);
			// 
			// tmiSchConvertToAscII
			// 
			this.tmiSchConvertToAscII.Name = "tmiSchConvertToAscII";
			this.tmiSchConvertToAscII.Size = new System.Drawing.Size(199, 22);
			this.tmiSchConvertToAscII.Text = "Convert to &ASCII";
			this.tmiSchConvertToAscII.Click += new System.EventHandler(this.CtxMenuSearch_HandleClicked);
			// 
			// tmiSchHexDecimalConvert
			// 
			this.tmiSchHexDecimalConvert.Name = "tmiSchHexDecimalConvert";
			this.tmiSchHexDecimalConvert.Size = new System.Drawing.Size(199, 22);
			this.tmiSchHexDecimalConvert.Text = "Hex/Decimal Convert";
			this.tmiSchHexDecimalConvert.Click += new System.EventHandler(this.CtxMenuSearch_HandleClicked);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(196, 6);
			// 
			// tmiSchRegularExpression
			// 
			this.tmiSchRegularExpression.Name = "tmiSchRegularExpression";
			this.tmiSchRegularExpression.Size = new System.Drawing.Size(199, 22);
			this.tmiSchRegularExpression.Text = "Regular &Expressions";
			// 
			// tmiSchWordWrap
			// 
			this.tmiSchWordWrap.Name = "tmiSchWordWrap";
			this.tmiSchWordWrap.Size = new System.Drawing.Size(199, 22);
			this.tmiSchWordWrap.Text = "WordW&rap";
			this.tmiSchWordWrap.Click += new System.EventHandler(this.CtxMenuSearch_HandleClicked);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(196, 6);
			// 
			// tmiRealtimeTranslation
			// 
			this.tmiRealtimeTranslation.Enabled = false;
			this.tmiRealtimeTranslation.Name = "tmiRealtimeTranslation";
			this.tmiRealtimeTranslation.Size = new System.Drawing.Size(199, 22);
			this.tmiRealtimeTranslation.Text = "&Real-time Translation";
			this.tmiRealtimeTranslation.Click += new System.EventHandler(this.tmiRealtimeTranslation_Click);
			// 
			// tmiTranslateFrom
			// 
			this.tmiTranslateFrom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			            this.cbxOrigLangs});
			this.tmiTranslateFrom.Enabled = false;
			this.tmiTranslateFrom.Name = "tmiTranslateFrom";
			this.tmiTranslateFrom.Size = new System.Drawing.Size(199, 22);
			this.tmiTranslateFrom.Text = "Translate &From";
			// 
			// cbxOrigLangs
			// 
			this.cbxOrigLangs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxOrigLangs.Name = "cbxOrigLangs";
			this.cbxOrigLangs.Size = new System.Drawing.Size(152, 25);
			this.cbxOrigLangs.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// tmiTranslateTo
			// 
			this.tmiTranslateTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			            this.cbxAimLangs});
			this.tmiTranslateTo.Enabled = false;
			this.tmiTranslateTo.Name = "tmiTranslateTo";
			this.tmiTranslateTo.Size = new System.Drawing.Size(199, 22);
			this.tmiTranslateTo.Text = "Translate &To";
			// 
			// cbxAimLangs
			// 
			this.cbxAimLangs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAimLangs.Name = "cbxAimLangs";
			this.cbxAimLangs.Size = new System.Drawing.Size(152, 25);
			this.cbxAimLangs.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// tmiTranslate
			// 
			this.tmiTranslate.Enabled = false;
			this.tmiTranslate.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Translate;
			this.tmiTranslate.Name = "tmiTranslate";
			this.tmiTranslate.Size = new System.Drawing.Size(199, 22);
			this.tmiTranslate.Text = "&Translate";
			this.tmiTranslate.Click += new System.EventHandler(this.translate_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(196, 6);
			// 
			// tmiCut
			// 
			this.tmiCut.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Cut;
			this.tmiCut.Name = "tmiCut";
			this.tmiCut.Size = new System.Drawing.Size(199, 22);
			this.tmiCut.Text = "Cu&t";
			this.tmiCut.Click += new System.EventHandler(this.CtxMenuEditSearchTerm_HandleClicked);
			// 
			// tmiCopy
			// 
			this.tmiCopy.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Copy;
			this.tmiCopy.Name = "tmiCopy";
			this.tmiCopy.Size = new System.Drawing.Size(199, 22);
			this.tmiCopy.Text = "&Copy";
			this.tmiCopy.Click += new System.EventHandler(this.CtxMenuEditSearchTerm_HandleClicked);
			// 
			// tmiPaste
			// 
			this.tmiPaste.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Paste;
			this.tmiPaste.Name = "tmiPaste";
			this.tmiPaste.Size = new System.Drawing.Size(199, 22);
			this.tmiPaste.Text = "&Paste";
			this.tmiPaste.Click += new System.EventHandler(this.CtxMenuEditSearchTerm_HandleClicked);
			// 
			// tmiSelectAll
			// 
			this.tmiSelectAll.Name = "tmiSelectAll";
			this.tmiSelectAll.Size = new System.Drawing.Size(199, 22);
			this.tmiSelectAll.Text = "Select &All";
			this.tmiSelectAll.Click += new System.EventHandler(this.CtxMenuEditSearchTerm_HandleClicked);
			// 
			// chxIncludeSubFolders
			// 
			this.chxIncludeSubFolders.AutoSize = true;
			this.chxIncludeSubFolders.Checked = true;
			this.chxIncludeSubFolders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chxIncludeSubFolders.Location = new System.Drawing.Point(3, 439);
			this.chxIncludeSubFolders.Name = "chxIncludeSubFolders";
			this.chxIncludeSubFolders.Size = new System.Drawing.Size(138, 16);
			this.chxIncludeSubFolders.TabIndex = 8;
			this.chxIncludeSubFolders.Text = "Include Sub-Folders";
			this.chxIncludeSubFolders.UseVisualStyleBackColor = true;
			// 
			// lblSupportedFileTypes
			// 
			this.lblSupportedFileTypes.AutoSize = true;
			this.lblSupportedFileTypes.Location = new System.Drawing.Point(1, 324);
			this.lblSupportedFileTypes.Name = "lblSupportedFileTypes";
			this.lblSupportedFileTypes.Size = new System.Drawing.Size(125, 12);
			this.lblSupportedFileTypes.TabIndex = 19;
			this.lblSupportedFileTypes.Text = "Supported File Types";
			// 
			// btnReplaceAll
			// 
			this.btnReplaceAll.Enabled = false;
			this.btnReplaceAll.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.replace;
			this.btnReplaceAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnReplaceAll.Location = new System.Drawing.Point(114, 465);
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.Size = new System.Drawing.Size(105, 23);
			this.btnReplaceAll.TabIndex = 10;
			this.btnReplaceAll.Text = "Replace All";
			this.btnReplaceAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnReplaceAll.UseVisualStyleBackColor = true;
			this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
			// 
			// btnSearchAll
			// 
			this.btnSearchAll.Enabled = false;
			this.btnSearchAll.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Find;
			this.btnSearchAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSearchAll.Location = new System.Drawing.Point(3, 465);
			this.btnSearchAll.Name = "btnSearchAll";
			this.btnSearchAll.Size = new System.Drawing.Size(105, 23);
			this.btnSearchAll.TabIndex = 9;
			this.btnSearchAll.Text = "Search All";
			this.btnSearchAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSearchAll.UseVisualStyleBackColor = true;
			this.btnSearchAll.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnEditSearchFileTypes
			// 
			this.btnEditSearchFileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditSearchFileTypes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnEditSearchFileTypes.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Edit;
			this.btnEditSearchFileTypes.Location = new System.Drawing.Point(204, 337);
			this.btnEditSearchFileTypes.Name = "btnEditSearchFileTypes";
			this.btnEditSearchFileTypes.Size = new System.Drawing.Size(30, 23);
			this.btnEditSearchFileTypes.TabIndex = 26;
			this.btnEditSearchFileTypes.UseVisualStyleBackColor = true;
			this.btnEditSearchFileTypes.Click += new System.EventHandler(this.btnEditSearchFileTypes_Click);
			// 
			// sbtnReplacementTerm
			// 
			this.sbtnReplacementTerm.UseStateImages = true;
			this.sbtnReplacementTerm.ClickedImageKey = "Clicked";
			this.sbtnReplacementTerm.ContextMenuStrip = this.cmsOpReplacement;
			this.sbtnReplacementTerm.DisabledImageKey = "Disabled";
			this.sbtnReplacementTerm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.sbtnReplacementTerm.FocusedImageKey = "Focused";
			this.sbtnReplacementTerm.HoverImageKey = "Hover";
			this.sbtnReplacementTerm.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.sbtnReplacementTerm.ImageKey = "Normal";
			this.sbtnReplacementTerm.Location = new System.Drawing.Point(3, 146);
			this.sbtnReplacementTerm.Name = "sbtnReplacementTerm";
			this.sbtnReplacementTerm.NormalImageKey = "Normal";
			this.sbtnReplacementTerm.Size = new System.Drawing.Size(168, 23);
			this.sbtnReplacementTerm.TabIndex = 27;
			this.sbtnReplacementTerm.Text = "Replacement Term";
			this.sbtnReplacementTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sbtnReplacementTerm.UseVisualStyleBackColor = true;
			// 
			// sbtnSearchTerm
			// 
			this.sbtnSearchTerm.UseStateImages = true;
			this.sbtnSearchTerm.ClickedImageKey = "Clicked";
			this.sbtnSearchTerm.ContextMenuStrip = this.cmsOpSearch;
			this.sbtnSearchTerm.DisabledImageKey = "Disabled";
			this.sbtnSearchTerm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.sbtnSearchTerm.FocusedImageKey = "Focused";
			this.sbtnSearchTerm.HoverImageKey = "Hover";
			this.sbtnSearchTerm.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.sbtnSearchTerm.ImageKey = "Normal";
			this.sbtnSearchTerm.Location = new System.Drawing.Point(3, 3);
			this.sbtnSearchTerm.Name = "sbtnSearchTerm";
			this.sbtnSearchTerm.NormalImageKey = "Normal";
			this.sbtnSearchTerm.Size = new System.Drawing.Size(168, 23);
			this.sbtnSearchTerm.TabIndex = 27;
			this.sbtnSearchTerm.Text = "Search Term";
			this.sbtnSearchTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sbtnSearchTerm.UseVisualStyleBackColor = true;
			// 
			// btnReplacementTerm
			// 
			this.btnReplacementTerm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnReplacementTerm.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Edit;
			this.btnReplacementTerm.Location = new System.Drawing.Point(177, 146);
			this.btnReplacementTerm.Name = "btnReplacementTerm";
			this.btnReplacementTerm.Size = new System.Drawing.Size(30, 23);
			this.btnReplacementTerm.TabIndex = 28;
			this.btnReplacementTerm.UseVisualStyleBackColor = true;
			this.btnReplacementTerm.Click += new System.EventHandler(this.btnReplacementTerm_Click);
			// 
			// btnEditSearchTerm
			// 
			this.btnEditSearchTerm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnEditSearchTerm.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Edit;
			this.btnEditSearchTerm.Location = new System.Drawing.Point(177, 3);
			this.btnEditSearchTerm.Name = "btnEditSearchTerm";
			this.btnEditSearchTerm.Size = new System.Drawing.Size(30, 23);
			this.btnEditSearchTerm.TabIndex = 28;
			this.btnEditSearchTerm.UseVisualStyleBackColor = true;
			this.btnEditSearchTerm.Click += new System.EventHandler(this.btnEditSearchTerm_Click);
			// 
			// SearchPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnEditSearchTerm);
			this.Controls.Add(this.btnReplacementTerm);
			this.Controls.Add(this.sbtnReplacementTerm);
			this.Controls.Add(this.sbtnSearchTerm);
			this.Controls.Add(this.btnReplaceAll);
			this.Controls.Add(this.btnSearchAll);
			this.Controls.Add(this.btnEditSearchFileTypes);
			this.Controls.Add(this.chxIncludeSubFolders);
			this.Controls.Add(this.chkUseRegularExp);
			this.Controls.Add(this.chkWholeWords);
			this.Controls.Add(this.chxMatchCase);
			this.Controls.Add(this.searchFileTypes);
			this.Controls.Add(this.searchInFolder);
			this.Controls.Add(this.lblSupportedFileTypes);
			this.Controls.Add(this.lblSearchIn);
			this.Controls.Add(this.tbxReplacementTerm);
			this.Controls.Add(this.tbxSearchTerm);
			this.Name = "SearchPane";
			this.Size = new System.Drawing.Size(237, 496);
			this.Load += new System.EventHandler(this.OnSearchPaneLoad);
			this.cmsOpReplacement.ResumeLayout(false);
			this.cmsOpSearch.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		#endregion

	}
}
