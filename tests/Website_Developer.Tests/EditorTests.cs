/*
 * Drives the editor of a newly created project through the FormTest helpers. Each test clicks
 * buttons by control name and checks what the form shows: visibility, fonts, messages, exported
 * files or placeholder colours. A placeholder colour is the top-left pixel of a control's
 * background image, so a selected button is told from an unselected one by that pixel differing.
 * Every test body begins with the editor open on the Home page of a project named Site.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Website_Developer.Tests
{
    public class EditorTests : FormTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs after FormTest's constructor has
        /// opened a fresh form in a new working directory, and each test gets its own project.
        /// </summary>
        public EditorTests()
        {
            CreateProject("Site");
        }

        [Fact]
        public void ThemeSettingsSetColourAndLayout()
        {
            Click("buttonThemeSettings");
            Click("buttonColourMaroon");
            // Choosing a colour recolours both the header and the menu strip, and both
            // placeholders must read (128, 0, 0).
            Assert.Equal(Color.FromArgb(128, 0, 0), Colour("panelHeader"));
            Assert.Equal(Color.FromArgb(128, 0, 0), Colour("flowLayoutPanelMenu"));
            Click("buttonLayoutMultiple");
            Assert.True(Find<TextBox>("textBoxContent2").Visible);
            // The selected layout button must show a different placeholder from the unselected
            // one.
            Assert.NotEqual(Colour("buttonLayoutSingle"), Colour("buttonLayoutMultiple"));
            Click("buttonLayoutSingle");
            Assert.False(Find<TextBox>("textBoxContent2").Visible);

            // Switching to font settings hides the theme panel and gives the font button a colour
            // that differs from the theme button's.
            Click("buttonFontSettings");
            Assert.False(Find<Panel>("panelThemeSettings").Visible);
            Assert.NotEqual(Colour("buttonThemeSettings"), Colour("buttonFontSettings"));
        }

        [Fact]
        public void FontSettingsShowOnThePage()
        {
            Click("buttonFontSettings");
            // The combo boxes follow one naming pattern, and shown lists the styled controls in
            // the same order, so index 0 pairs comboBoxTitleFont with textBoxTitle and index 1
            // pairs comboBoxMenuFont with the first menu label.
            string[] parts = { "Title", "Menu", "Content", "Footer" };
            for (int i = 0; i < parts.Length; i++)
            {
                Find<ComboBox>("comboBox" + parts[i] + "Font").SelectedItem = "Georgia";
                Control[] shown = { Find<TextBox>("textBoxTitle"), Find<FlowLayoutPanel>("flowLayoutPanelMenu").Controls[0], Find<TextBox>("textBoxContent1"), Find<TextBox>("textBoxFooter") };
                // OriginalFontName keeps the family name that was asked for, so the check names
                // the font the form chose.
                Assert.Equal("Georgia", shown[i].Font.OriginalFontName);
            }
        }

        [Fact]
        public void PagesPanelAddsSwitchesAndRenamesPages()
        {
            Click("buttonPages");
            // Passing true picks the two-column layout, and the new page becomes current, which
            // the visible second content box confirms.
            AddPage("About", true);
            Assert.Equal("About", Find<Label>("labelPageName").Text);
            Assert.True(Find<TextBox>("textBoxContent2").Visible);
            // The menu strip holds one control per page in creation order, with Home first.
            Assert.Equal(new[] { "Home", "About" }, Find<FlowLayoutPanel>("flowLayoutPanelMenu").Controls.Cast<Control>().Select(label => label.Text));

            // Page buttons are numbered in page order from 0, so buttonRenamePage1 renames About
            // while Home is the page being shown.
            Click("buttonPage0");
            Assert.Equal("index.html", Find<Label>("labelPageUrl").Text);
            Type("textBoxPageName", "About Us");
            Click("buttonRenamePage1");
            Click("buttonPage1");
            Assert.Equal("About Us", Find<Label>("labelPageName").Text);
            // The file name follows the new name: "About Us" becomes about-us.html.
            Assert.Equal("about-us.html", Find<Label>("labelPageUrl").Text);
        }

        [Fact]
        public void PageNamesThatAreEmptyOrTakenAreRefused()
        {
            Click("buttonPages");
            AddPage("About", false);
            AddPage(" ", false);
            // A name made only of a space is refused like an empty one.
            Assert.Contains("enter a page name", Message());
            AddPage("home", false);
            // Name clashes ignore case, so "home" clashes with Home.
            Assert.Contains("already named", Message());
            Type("textBoxPageName", "Home");
            Click("buttonRenamePage1");
            Assert.Contains("already named", Message());
            Type("textBoxPageName", "");
            Click("buttonRenamePage0");
            Assert.Contains("enter a page name", Message());
            // None of the refused adds or renames may change the page list.
            Assert.Equal(new[] { "Home", "About" }, Find<FlowLayoutPanel>("flowLayoutPanelMenu").Controls.Cast<Control>().Select(label => label.Text));
        }

        [Fact]
        public void ExportWritesLinkedEncodedPagesAndStyle()
        {
            Type("textBoxTitle", "A & B");
            // The text carries HTML-special characters and a CRLF break, so the export's encoding
            // can be checked.
            Type("textBoxContent1", "x < y\r\nz");
            Click("buttonPages");
            AddPage("About Us", true);
            Type("textBoxContent2", "second");
            Click("buttonExportSite");

            // Export writes to Projects/Site under the working directory and reports that folder
            // in the message.
            string folder = Path.Combine(WorkingDirectory, "Projects", "Site");
            Assert.Contains(folder, Message());
            string index = File.ReadAllText(Path.Combine(folder, "index.html"));
            string about = File.ReadAllText(Path.Combine(folder, "about-us.html"));
            Assert.Contains("<h1>A &amp; B</h1>", index);
            // The ampersand and the less-than sign are escaped, and the CRLF becomes <br> followed
            // by a bare newline.
            Assert.Contains("<div>x &lt; y<br>\nz</div>", index);
            Assert.DoesNotContain("second", index);
            Assert.Contains("<div>second</div>", about);
            foreach (string page in new[] { index, about })
            {
                // Both pages carry the same menu of links in page order, and each href is that
                // page's file name.
                Assert.Contains("<a href=\"index.html\">Home</a><a href=\"about-us.html\">About Us</a>", page);
            }
            // The stylesheet keeps the new project's navy colour and Arial font. (.|\n)* lets the
            // match cross lines, since a dot alone stops at a newline.
            Assert.Matches("background: navy(.|\n)*font-family: 'Arial'", File.ReadAllText(Path.Combine(folder, "style.css")));
        }

        [Fact]
        public void HelpShowsTopicsAndReturnsToEditor()
        {
            Click("buttonTopBarHelp");
            Assert.True(Find<Panel>("panelHelp").Visible);
            Assert.NotNull(Find<PictureBox>("pictureBoxHelp1").Image);
            // The second picture stays hidden until the pages-panel topic is chosen.
            Assert.False(Find<PictureBox>("pictureBoxHelp2").Visible);
            Click("buttonHelpPagesPanel");
            Assert.True(Find<PictureBox>("pictureBoxHelp2").Visible);
            Assert.Contains("row", Find<Label>("labelHelpText").Text);
            Click("buttonHelpClose");
            Assert.True(Find<Panel>("panelEditor").Visible);
        }
    }
}
