/*
 * Runs a single-window text editor whose rich text box fills the form and whose menu commands
 * load, save, copy, paste, clear and resize its text. Each load and save handler shows a file
 * dialog and, only on OK with a non-empty path, moves the whole text in or out of the box as plain
 * text, so the Lua and plain-text commands differ only in their file filter. The font-size
 * commands write the chosen size both to Module.curFontSize and to the box's font, and a timer
 * firing every 10 ms copies that shared value and the box's line count into the status bar.
 */
namespace GMOD10LUA
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.Win32;

    public partial class Form1 : Form
    {
        private MainMenu MenuBar;
        private MenuItem MenuFile;
        private MenuItem MenuSave;
        private MenuItem MenuLoad;
        private MenuItem MenuExit;
        private MenuItem MenuSavePlainText;
        private MenuItem MenuSaveLUA;
        private MenuItem MenuLoadPlainText;
        private MenuItem MenuLoadLUA;
        private MenuItem EditMenu;
        private MenuItem MenuSelectAll;
        private MenuItem MenuCopy;
        private MenuItem MenuPaste;
        private MenuItem MenuDelete;
        private MenuItem ViewMenu;
        private MenuItem MenuSyntax;
        private MenuItem MenuLUA;
        private MenuItem MenuGMOD10;
        private MenuItem MenuGMOD9;
        private MenuItem HelpMenu;
        private MenuItem MenuDocumentation;
        private MenuItem MenuAbout;
        /// <summary>
        /// The one editing surface: every menu command acts on it, and it starts out holding a
        /// single Lua comment line set in InitializeComponent.
        /// </summary>
        private RichTextBox MainTextBox;
        private MenuItem MenuTextSize;
        private MenuItem MenuTextSize9;
        private MenuItem MenuTextSize10;
        private MenuItem MenuTextSize12;
        private MenuItem MenuTextSize14;
        private StatusBar StatusBar;
        /// <summary>
        /// Polls every 10 ms instead of reacting to edits, so the status bar picks up text and font
        /// changes on its next tick.
        /// </summary>
        private System.Windows.Forms.Timer Updatetimer;
        /// <summary>
        /// Owns the timer, so disposing it in Dispose also stops the ticks.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Releases the container-owned components only when disposing is true, that is on an
        /// explicit Dispose and not during finalization, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuBar = new System.Windows.Forms.MainMenu();
            this.MenuFile = new System.Windows.Forms.MenuItem();
            this.MenuSave = new System.Windows.Forms.MenuItem();
            this.MenuSavePlainText = new System.Windows.Forms.MenuItem();
            this.MenuSaveLUA = new System.Windows.Forms.MenuItem();
            this.MenuLoad = new System.Windows.Forms.MenuItem();
            this.MenuLoadPlainText = new System.Windows.Forms.MenuItem();
            this.MenuLoadLUA = new System.Windows.Forms.MenuItem();
            this.MenuExit = new System.Windows.Forms.MenuItem();
            this.EditMenu = new System.Windows.Forms.MenuItem();
            this.MenuSelectAll = new System.Windows.Forms.MenuItem();
            this.MenuCopy = new System.Windows.Forms.MenuItem();
            this.MenuPaste = new System.Windows.Forms.MenuItem();
            this.MenuDelete = new System.Windows.Forms.MenuItem();
            this.MenuTextSize = new System.Windows.Forms.MenuItem();
            this.MenuTextSize9 = new System.Windows.Forms.MenuItem();
            this.MenuTextSize10 = new System.Windows.Forms.MenuItem();
            this.MenuTextSize12 = new System.Windows.Forms.MenuItem();
            this.MenuTextSize14 = new System.Windows.Forms.MenuItem();
            this.ViewMenu = new System.Windows.Forms.MenuItem();
            this.MenuSyntax = new System.Windows.Forms.MenuItem();
            this.MenuLUA = new System.Windows.Forms.MenuItem();
            this.MenuGMOD9 = new System.Windows.Forms.MenuItem();
            this.MenuGMOD10 = new System.Windows.Forms.MenuItem();
            this.HelpMenu = new System.Windows.Forms.MenuItem();
            this.MenuDocumentation = new System.Windows.Forms.MenuItem();
            this.MenuAbout = new System.Windows.Forms.MenuItem();
            this.MainTextBox = new System.Windows.Forms.RichTextBox();
            this.StatusBar = new System.Windows.Forms.StatusBar();
            this.Updatetimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuFile,
            this.EditMenu,
            this.ViewMenu,
            this.HelpMenu});

            this.MenuFile.Index = 0;
            this.MenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuSave,
            this.MenuLoad,
            this.MenuExit});
            this.MenuFile.Text = "File";
            // 
            // MenuSave
            // 
            this.MenuSave.Index = 0;
            this.MenuSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuSavePlainText,
            this.MenuSaveLUA});
            this.MenuSave.Text = "Save";
            // 
            // MenuSavePlainText
            // 
            this.MenuSavePlainText.Index = 0;
            this.MenuSavePlainText.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this.MenuSavePlainText.Text = "Plain Text";
            this.MenuSavePlainText.Click += new System.EventHandler(this.MenuSavePlainText_Click);
            // 
            // MenuSaveLUA
            // 
            this.MenuSaveLUA.Index = 1;
            this.MenuSaveLUA.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.MenuSaveLUA.Text = "LUA Script";
            this.MenuSaveLUA.Click += new System.EventHandler(this.MenuSaveLUA_Click);
            // 
            // MenuLoad
            // 
            this.MenuLoad.Index = 1;
            this.MenuLoad.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuLoadPlainText,
            this.MenuLoadLUA});
            this.MenuLoad.Text = "Load";
            // 
            // MenuLoadPlainText
            // 
            this.MenuLoadPlainText.Index = 0;
            this.MenuLoadPlainText.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftL;
            this.MenuLoadPlainText.Text = "Plain Text";
            this.MenuLoadPlainText.Click += new System.EventHandler(this.MenuLoadPlainText_Click);
            // 
            // MenuLoadLUA
            // 
            this.MenuLoadLUA.Index = 1;
            this.MenuLoadLUA.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.MenuLoadLUA.Text = "Lua Script";
            this.MenuLoadLUA.Click += new System.EventHandler(this.MenuLoadLUA_Click);
            // 
            // MenuExit
            // 
            this.MenuExit.Index = 2;
            this.MenuExit.Shortcut = System.Windows.Forms.Shortcut.F12;
            this.MenuExit.Text = "Exit";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // EditMenu
            // 
            this.EditMenu.Index = 1;
            this.EditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuSelectAll,
            this.MenuCopy,
            this.MenuPaste,
            this.MenuDelete,
            this.MenuTextSize});
            this.EditMenu.Text = "Edit";
            // 
            // MenuSelectAll
            // 
            this.MenuSelectAll.Index = 0;
            this.MenuSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.MenuSelectAll.Text = "Select All";
            this.MenuSelectAll.Click += new System.EventHandler(this.MenuSelectAll_Click);
            // 
            // MenuCopy
            // 
            this.MenuCopy.Index = 1;
			this.MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.MenuCopy.Text = "Copy";
			this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
            // 
            // MenuPaste
            // 
            this.MenuPaste.Index = 2;
			this.MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.MenuPaste.Text = "Paste";
            this.MenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
            // 
            // MenuDelete
            // 
            this.MenuDelete.Index = 3;
            this.MenuDelete.Text = "Clear All";
            this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
            // 
            // MenuTextSize
            // 
            this.MenuTextSize.Index = 4;
            this.MenuTextSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuTextSize9,
            this.MenuTextSize10,
            this.MenuTextSize12,
            this.MenuTextSize14});
            this.MenuTextSize.Text = "Text Size";
            // 
            // MenuTextSize9
            // 
            this.MenuTextSize9.Index = 0;
            this.MenuTextSize9.Text = "9";
            this.MenuTextSize9.Click += new System.EventHandler(this.MenuTextSize9_Click);
            // 
            // MenuTextSize10
            // 
            this.MenuTextSize10.Index = 1;
            this.MenuTextSize10.Text = "10";
            this.MenuTextSize10.Click += new System.EventHandler(this.MenuTextSize10_Click);
            // 
            // MenuTextSize12
            // 
            this.MenuTextSize12.Index = 2;
            this.MenuTextSize12.Text = "12";
            this.MenuTextSize12.Click += new System.EventHandler(this.MenuTextSize12_Click);
            // 
            // MenuTextSize14
            // 
            this.MenuTextSize14.Index = 3;
            this.MenuTextSize14.Text = "14";
            this.MenuTextSize14.Click += new System.EventHandler(this.MenuTextSize14_Click);
            // 
            // ViewMenu
            // 
            this.ViewMenu.Index = 2;
            this.ViewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuSyntax});
            this.ViewMenu.Text = "View";
            // 
            // MenuSyntax
            // 
            this.MenuSyntax.Index = 0;
            this.MenuSyntax.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuLUA});
            this.MenuSyntax.Text = "Syntax";
            // 
            // MenuLUA
            // 
            this.MenuLUA.Index = 0;
            this.MenuLUA.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuGMOD9,
            this.MenuGMOD10});
            this.MenuLUA.Text = "LUA";
            // 
            // MenuGMOD9
            // 
            this.MenuGMOD9.Index = 0;
            this.MenuGMOD9.Text = "GMOD 9";
            // 
            // MenuGMOD10
            // 
            this.MenuGMOD10.Index = 1;
            this.MenuGMOD10.Text = "GMOD 10";
            // 
            // HelpMenu
            // 
            this.HelpMenu.Index = 3;
            this.HelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuDocumentation,
            this.MenuAbout});
            this.HelpMenu.Text = "Help";
            // 
            // MenuDocumentation
            // 
            this.MenuDocumentation.Index = 0;
            this.MenuDocumentation.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.MenuDocumentation.Text = "Documentation";
            this.MenuDocumentation.Click += new System.EventHandler(this.MenuDocumentation_Click);
            // 
            // MenuAbout
            // 
            this.MenuAbout.Index = 1;
            this.MenuAbout.Text = "About";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
            // 
            // MainTextBox
            // 
            this.MainTextBox.AcceptsTab = true;
            this.MainTextBox.AutoWordSelection = true;
            this.MainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.MainTextBox.Size = new System.Drawing.Size(632, 446);
            this.MainTextBox.TabIndex = 0;
            this.MainTextBox.Text = "-- Created with GMOD LUA IDE";
            this.MainTextBox.TextChanged += new System.EventHandler(this.MainTextBox_TextChanged);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 424);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(632, 22);
            this.StatusBar.TabIndex = 1;
            // 
            // Updatetimer
            // 
            this.Updatetimer.Enabled = true;
            this.Updatetimer.Interval = 10;
            this.Updatetimer.Tick += new System.EventHandler(this.Updatetimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.MainTextBox);
            this.Menu = this.MenuBar;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Garry's Mod 10 LUA IDE";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Closing the only form ends Application.Run in Module.WinMain, which then returns 0 and
        /// the program exits.
        /// </summary>
        private void MenuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void MenuSavePlainText_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.DefaultExt = "*.txt";
            SaveDialog.Filter = "Plain Text|*.txt";
            // The length check skips the write when the dialog returns OK without a file name;
            // cancelling leaves both the text and any file untouched.
            if (SaveDialog.ShowDialog() == DialogResult.OK && SaveDialog.FileName.Length > 0)
            {
                // PlainText writes only the characters and drops formatting such as the font size;
                // an existing file at that path is overwritten.
                MainTextBox.SaveFile(SaveDialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void MenuCopy_Click(object sender, System.EventArgs e)
        {
            // Copy acts on the current selection, so copying the whole script needs Select All
            // first.
            MainTextBox.Copy();
        }

        private void MenuPaste_Click(object sender, System.EventArgs e)
        {
            // Inserts the clipboard contents at the caret, replacing any selected text.
            MainTextBox.Paste();
        }
        private void MenuSelectAll_Click(object sender, System.EventArgs e)
        {
            MainTextBox.SelectAll();
        }

        private void MenuDelete_Click(object sender, System.EventArgs e)
        {
            // Empties the box at once with no prompt; the timer then reports 0 lines.
            MainTextBox.Clear();
        }

        private void MenuDocumentation_Click(object sender, System.EventArgs e)
        {
            // This text repeats the shortcuts assigned in InitializeComponent, so changing a
            // shortcut there means editing this message too.
            MessageBox.Show("File > Save > Plain Text (Ctrl+Shift+S): save the text as a plain text file.\n" +
                "File > Save > LUA Script (Ctrl+S): save the text as a Lua script.\n" +
                "File > Load > Plain Text (Ctrl+Shift+L): load a plain text file.\n" +
                "File > Load > Lua Script (Ctrl+L): load a Lua script.\n" +
                "File > Exit (F12): close the editor.\n" +
                "Edit > Select All (Ctrl+A), Copy (Ctrl+C), Paste (Ctrl+V): work on the text.\n" +
                "Edit > Clear All: empty the text.\n" +
                "Edit > Text Size: set the font size to 9, 10, 12 or 14.", "Documentation");
        }

        private void MenuAbout_Click(object sender, System.EventArgs e)
        {
            // Text is the form's own caption, so the About box shows the window title.
            MessageBox.Show(Text, "About");
        }

        private void MenuSaveLUA_Click(object sender, System.EventArgs e) {
            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.DefaultExt = "*.lua";
            SaveDialog.Filter = "LUA Script|*.lua";
            if (SaveDialog.ShowDialog() == DialogResult.OK && SaveDialog.FileName.Length > 0) {
                // Same plain-text write as the plain-text save; only the filter and default
                // extension differ, so a .lua file holds exactly the box's characters.
                MainTextBox.SaveFile(SaveDialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void MenuLoadLUA_Click(object sender, System.EventArgs e) {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.DefaultExt = "*.lua";
            OpenDialog.Filter = "LUA Script|*.lua";
            if (OpenDialog.ShowDialog() == DialogResult.OK && OpenDialog.FileName.Length > 0) {
                // Replaces the whole content of the box without asking about unsaved text; reading
                // as PlainText shows any rich-text markup in the file as literal characters.
                MainTextBox.LoadFile(OpenDialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void MenuLoadPlainText_Click(object sender, System.EventArgs e) {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.DefaultExt = "*.txt";
            OpenDialog.Filter = "Plain Text|*.txt";
            if (OpenDialog.ShowDialog() == DialogResult.OK && OpenDialog.FileName.Length > 0) {
                // Same load as the Lua command, so a loaded .txt file ends up indistinguishable
                // from a loaded script.
                MainTextBox.LoadFile(OpenDialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void MenuTextSize9_Click(object sender, System.EventArgs e) {
            // The static value and the font are set together so the status bar reports the size
            // actually shown; the other three size handlers keep the same pairing, and changing
            // only one of the two would make them disagree.
            Module.curFontSize = 9;
            MainTextBox.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        private void MenuTextSize10_Click(object sender, System.EventArgs e) {
            Module.curFontSize = 10;
            MainTextBox.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        private void MenuTextSize12_Click(object sender, System.EventArgs e) {
            Module.curFontSize = 12;
            MainTextBox.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        private void MenuTextSize14_Click(object sender, System.EventArgs e) {
            Module.curFontSize = 14;
            MainTextBox.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        private void MainTextBox_TextChanged(object sender, System.EventArgs e) {

        }

        private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {

        }

        private void Updatetimer_Tick(object sender, System.EventArgs e) {
            // Example: at size 12 with three lines of text the bar reads "FontSize: 12 | Line: 3";
            // Lines.Length is the total line count, not the caret's line.
            this.StatusBar.Text = "FontSize: " + Module.curFontSize + " | " + "Line: " + MainTextBox.Lines.Length;
        }
    }
}
