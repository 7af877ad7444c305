namespace GMOD10LUA.Tests
{
    using System;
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
                Assert.Equal("FontSize: 10 | Line: 1", StatusAfterTicks(form, "FontSize: 10 | Line: 1"));
            }
        }

        // Makes and shows a Form1 as Main does through Application.Run.
        static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        static RichTextBox Box(Form form)
        {
            return form.Controls.OfType<RichTextBox>().Single();
        }

        // Runs the message loop until the status bar reads the expected text, or for two seconds.
        static string StatusAfterTicks(Form form, string expected)
        {
            StatusBar status = form.Controls.OfType<StatusBar>().Single();
            DateTime end = DateTime.Now.AddSeconds(2);
            while (status.Text != expected && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            return status.Text;
        }
    }
}
