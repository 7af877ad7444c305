/*
 * Drives a shown Form1 through its own menus with xUnit, checking its title, menu captions,
 * starting text, saving and loading files, clipboard edits, font sizes, status bar and help boxes.
 * Start makes and shows the form, Item finds a menu item by its caption path, and Box reads the
 * single RichTextBox. PerformClick does not return while a modal dialog is open, so ClickAndAnswer
 * answers the dialog from a timer that ticks inside the dialog's own message loop.
 * StatusAfterTicks pumps messages until the status bar shows the expected text or two seconds
 * pass.
 */
namespace GMOD10LUA.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class EditorTests
    {
        [Fact]
        public void StartShowsTheMenusTheTextAndTheStatusBar()
        {
            using (Form1 form = Start())
            {
                Assert.Equal("Garry's Mod 10 LUA IDE", form.Text);
                Assert.Equal(new[] { "File", "Edit", "View", "Help" }, form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal("-- Created with GMOD LUA IDE", Box(form).Text);
                // StatusAfterTicks returns whatever the bar shows even after timing out, so a
                // failure reports the actual text.
                Assert.Equal("FontSize: 10 | Line: 1", StatusAfterTicks(form, "FontSize: 10 | Line: 1"));
            }
        }

        [Theory]
        [InlineData("Plain Text", ".txt")]
        [InlineData("LUA Script", ".lua")]
        public void SaveWritesTheTextToTheChosenFile(string item, string extension)
        {
            // A GUID name keeps each run's file apart in the temp folder, and the extension
            // matches the chosen filter item.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            using (Form1 form = Start())
            {
                Box(form).Text = "-- first\nprint(1)\n-- last";
                ClickAndAnswer(Item(form, "File", "Save", item), "Save", path);
                Assert.Equal("-- first\nprint(1)\n-- last", File.ReadAllText(path));
            }
            File.Delete(path);
        }

        [Theory]
        [InlineData("Plain Text", ".txt")]
        [InlineData("Lua Script", ".lua")]
        public void LoadReplacesTheTextWithTheChosenFile(string item, string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllText(path, "-- first\nprint(1)\n-- last");
            using (Form1 form = Start())
            {
                ClickAndAnswer(Item(form, "File", "Load", item), "Open", path);
                Assert.Equal("-- first\nprint(1)\n-- last", Box(form).Text);
            }
            File.Delete(path);
        }

        [Fact]
        public void CancelledDialogsWriteAndLoadNothing()
        {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lua");
            string loaded = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lua");
            File.WriteAllText(loaded, "print(2)");
            using (Form1 form = Start())
            {
                // A file name is typed before Cancel, so only the button decides whether anything
                // is written or loaded.
                ClickAndAnswer(Item(form, "File", "Save", "LUA Script"), "Cancel", saved);
                ClickAndAnswer(Item(form, "File", "Load", "Lua Script"), "Cancel", loaded);
                Assert.False(File.Exists(saved));
                // The text is still the startup default, so the cancelled load replaced nothing.
                Assert.Equal("-- Created with GMOD LUA IDE", Box(form).Text);
            }
            File.Delete(loaded);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            // No using block, because Exit itself must close the form, and closing a shown
            // modeless form disposes it.
            Form1 form = Start();
            Item(form, "File", "Exit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SelectAllCopyAndPasteBringTheTextBack()
        {
            using (Form1 form = Start())
            {
                Box(form).Text = "-- first\n-- last";
                // The copy goes through the system clipboard, and the box is cleared before Paste
                // so the pasted text is the only text left.
                Item(form, "Edit", "Select All").PerformClick();
                Item(form, "Edit", "Copy").PerformClick();
                Box(form).Clear();
                Item(form, "Edit", "Paste").PerformClick();
                // Mono puts the copied text on the clipboard with a trailing line end.
                Assert.Equal("-- first\n-- last", Box(form).Text.TrimEnd('\n'));
            }
        }

        [Fact]
        public void ClearAllEmptiesTheText()
        {
            using (Form1 form = Start())
            {
                // The box starts with the default text, so an empty result shows the item cleared
                // it.
                Item(form, "Edit", "Clear All").PerformClick();
                Assert.Equal("", Box(form).Text);
            }
        }

        [Fact]
        public void TextSizeSetsTheFontAndTheStatusBar()
        {
            using (Form1 form = Start())
            {
                // Ends on 10, the size the other tests start with.
                foreach (string size in new[] { "9", "12", "14", "10" })
                {
                    Item(form, "Edit", "Text Size", size).PerformClick();
                    Assert.Equal(float.Parse(size), Box(form).Font.Size);
                    Assert.Equal("FontSize: " + size + " | Line: 1", StatusAfterTicks(form, "FontSize: " + size + " | Line: 1"));
                }
            }
        }

        [Fact]
        public void StatusBarFollowsTheNumberOfLines()
        {
            using (Form1 form = Start())
            {
                // Waiting for the first status text gives a settled start, so the later change is
                // caused by the new text: three line breaks make four lines, so it reads "Line:
                // 4".
                StatusAfterTicks(form, "FontSize: 10 | Line: 1");
                Box(form).Text = "-- first\nprint(1)\nprint(2)\n-- last";
                Assert.Equal("FontSize: 10 | Line: 4", StatusAfterTicks(form, "FontSize: 10 | Line: 4"));
            }
        }

        [Theory]
        [InlineData("Documentation")]
        [InlineData("About")]
        public void HelpShowsItsMessageBox(string item)
        {
            using (Form1 form = Start())
            {
                // No file name is given, so nothing is typed; the title of the box that opened
                // must equal the menu caption.
                Assert.Equal(item, ClickAndAnswer(Item(form, "Help", item), "OK", null));
            }
        }

        // Makes and shows a Form1 as Main does through Application.Run.
        static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        static MenuItem Item(Form form, params string[] path)
        {
            Menu menu = form.Menu;
            foreach (string text in path)
            {
                // Single throws when no item or more than one item has the caption, so a missing
                // or repeated caption fails the test.
                menu = menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
            }
            // With an empty path, menu is still the form's MainMenu and this cast throws.
            return (MenuItem)menu;
        }

        // Clicks the item with a timer running that answers the dialog it opens, as a user would:
        // types the file name, if one is given, and presses the button. Returns the dialog's title.
        static string ClickAndAnswer(MenuItem item, string button, string fileName)
        {
            string title = null;
            // The Tick handler runs on the UI thread, and it is reached while the opened dialog's
            // modal loop processes messages.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than Form1 is taken as the dialog; until one appears,
                    // each tick just returns.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1));
                    if (dialog == null)
                    {
                        return;
                    }
                    // Stopping first keeps the handler from running again once the button closes
                    // the dialog.
                    timer.Stop();
                    title = dialog.Text;
                    Control[] controls = All(dialog).ToArray();
                    if (fileName != null)
                    {
                        Label label = controls.OfType<Label>().Single(l => l.Text == "File name:");
                        // The file name box is found as the combo box with the same Top as its
                        // label, so it depends on the dialog's layout.
                        controls.OfType<ComboBox>().Single(c => c.Top == label.Top).Text = fileName;
                    }
                    controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                };
                timer.Start();
                item.PerformClick();
            }
            // Stays null when the click opened no dialog, since the timer is disposed once
            // PerformClick returns.
            return title;
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth first: each control is yielded before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static RichTextBox Box(Form form)
        {
            // Throws unless the form holds exactly one RichTextBox directly.
            return form.Controls.OfType<RichTextBox>().Single();
        }

        // Runs the message loop until the status bar reads the expected text, or for two seconds.
        static string StatusAfterTicks(Form form, string expected)
        {
            StatusBar status = form.Controls.OfType<StatusBar>().Single();
            DateTime end = DateTime.Now.AddSeconds(2);
            // Application.DoEvents processes pending messages, which lets the form update the bar
            // between checks.
            while (status.Text != expected && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            return status.Text;
        }
    }
}
