/*
 * Covers the program outside the editor: the start menu, creating, previewing, saving, closing and
 * reopening projects, and the recent-projects list. Tests that need a project build one with
 * CreateProject, and the rest start on the main menu of the form that FormTest opens. Restart
 * disposes the form and builds a new one in the same working directory, so only what was written
 * to disk carries over, such as recent.txt and the .wdp files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Website_Developer.Tests
{
    public class ProjectTests : FormTest
    {
        [Fact]
        public void StartShowsMainMenuWithHoverImagesAndExitCloses()
        {
            Assert.Equal("Website Developer", Form.Text);
            Assert.True(Find<Panel>("panelMainMenu").Visible);
            Color staticColour = Colour("buttonNewProject");
            // OnMouseEnter is protected on Control, so reflection raises it directly. The
            // placeholder must then change from its static colour.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>("buttonNewProject"), new object[] { EventArgs.Empty });
            Assert.NotEqual(staticColour, Colour("buttonNewProject"));

            Click("buttonExit");
            // After Exit the form must no longer be visible.
            Assert.False(Form.Visible);
        }

        [Fact]
        public void NewProjectOpensEditorOnHomeInNavy()
        {
            CreateProject("My Site");

            Assert.True(Find<Panel>("panelEditor").Visible);
            Assert.Equal("My Site", Find<Label>("labelProjectName").Text);
            Assert.Equal("Home", Find<Label>("labelPageName").Text);
            Assert.Equal("index.html", Find<Label>("labelPageUrl").Text);
            // The single-bars theme starts the header at (0, 0, 128).
            Assert.Equal(Color.FromArgb(0, 0, 128), Colour("panelHeader"));
        }

        [Fact]
        public void CreateRefusesEmptyBadNameOrNoTheme()
        {
            Click("buttonNewProject");
            // Both a name of only a space and a name containing a slash are refused, with a
            // message each time and the new-project panel still open.
            foreach (string name in new[] { " ", "my/site" })
            {
                Type("textBoxProjectName", name);
                Click("buttonThemeSingleBars");
                Click("buttonCreate");
                Assert.NotNull(Message());
                Assert.True(Find<Panel>("panelNewProject").Visible);
            }
            // The panel is left and reopened, then a valid name is tried with no theme clicked,
            // and the message must mention the theme.
            Click("buttonBack");
            Click("buttonNewProject");
            Type("textBoxProjectName", "Site");
            Click("buttonCreate");
            Assert.Contains("theme", Message());
            Assert.True(Find<Panel>("panelNewProject").Visible);
            Click("buttonBack");
            Assert.True(Find<Panel>("panelMainMenu").Visible);
        }

        [Fact]
        public void EditorChangesPageAndPreviewIsReadOnly()
        {
            CreateProject("Site");
            Type("textBoxTitle", "Welcome");
            Type("textBoxContent1", "line one\r\nline two");

            // Preview keeps the typed title and content, CRLF included, but makes the boxes
            // read-only until Editor is clicked.
            Click("buttonPreview");
            Assert.Equal("Welcome", Find<TextBox>("textBoxTitle").Text);
            Assert.Equal("line one\r\nline two", Find<TextBox>("textBoxContent1").Text);
            Assert.True(Find<TextBox>("textBoxTitle").ReadOnly);
            Click("buttonEditor");
            Assert.False(Find<TextBox>("textBoxTitle").ReadOnly);
        }

        [Fact]
        public void SavedProjectReopensFromRecentListAfterRestart()
        {
            CreateProject("Site");
            Type("textBoxTitle", "My Title");
            Type("textBoxFooter", "My Footer");
            // The content holds a literal backslash and n next to a real line break, so the saved
            // format must keep the two apart.
            Type("textBoxContent1", "home\r\n\\n text");
            Click("buttonThemeSettings");
            Click("buttonColourPurple");
            Click("buttonFontSettings");
            Find<ComboBox>("comboBoxContentFont").SelectedItem = "Verdana";
            Click("buttonPages");
            AddPage("About", true);
            // These edits go to About, which AddPage left as the current page, while Home keeps
            // its earlier content. The empty middle line must also survive saving.
            Type("textBoxContent1", "left\r\n\r\nside");
            Type("textBoxContent2", "right");
            // The save comes before close and Restart because only the project file and the recent
            // list carry over to the new form.
            Click("buttonSaveProject");
            Assert.Contains("saved", Message());
            Click("buttonCloseProject");
            Restart();

            // A recent button's text starts with the project name and a space; the rest of the
            // text is not checked.
            Assert.StartsWith("Site ", Find<Button>("buttonRecent0").Text);
            Click("buttonRecent0");
            Assert.Equal("My Title", Find<TextBox>("textBoxTitle").Text);
            Assert.Equal("My Footer", Find<TextBox>("textBoxFooter").Text);
            Assert.Equal("home\r\n\\n text", Find<TextBox>("textBoxContent1").Text);
            // The colour, the font and both pages, including the visible second column, must all
            // come back from the file.
            Assert.Equal(Color.FromArgb(128, 0, 128), Colour("panelHeader"));
            Assert.Equal("Verdana", Find<TextBox>("textBoxContent1").Font.OriginalFontName);
            Click("buttonPages");
            Click("buttonPage1");
            Assert.Equal("About", Find<Label>("labelPageName").Text);
            Assert.Equal("left\r\n\r\nside", Find<TextBox>("textBoxContent1").Text);
            Assert.Equal("right", Find<TextBox>("textBoxContent2").Text);
            Assert.True(Find<TextBox>("textBoxContent2").Visible);
        }

        [Fact]
        public void CloseProjectShowsUpdatedRecentListAndSideBarExitCloses()
        {
            CreateProject("First");
            Click("buttonSaveProject");
            Click("buttonCloseProject");
            CreateProject("Second");
            Click("buttonSaveProject");
            Click("buttonCloseProject");

            Assert.True(Find<Panel>("panelMainMenu").Visible);
            // The list runs newest first, so Second, saved last, is buttonRecent0.
            Assert.StartsWith("Second ", Find<Button>("buttonRecent0").Text);
            Assert.StartsWith("First ", Find<Button>("buttonRecent1").Text);
            Click("buttonRecent1");
            // Reopening First must lead to a side-bar Exit that also leaves the form invisible.
            Click("buttonSideBarExit");
            Assert.False(Form.Visible);
        }

        [Fact]
        public void MissingOrBrokenProjectFileGivesMessageAndStaysOnMainMenu()
        {
            File.WriteAllText("broken.wdp", "not a project");
            // recent.txt lists one full path per line: here a file that does not exist, and one
            // whose text is not a project.
            File.WriteAllText("recent.txt", Path.GetFullPath("missing.wdp") + "\n" + Path.GetFullPath("broken.wdp"));
            Restart();

            Click("buttonRecent0");
            Assert.Contains("not found", Message());
            Click("buttonRecent1");
            Assert.Contains("Not a Website Developer project", Message());
            // Each failure shows its own message, and the main menu stays on screen.
            Assert.True(Find<Panel>("panelMainMenu").Visible);
            // The missing entry is still listed after the failed open, and its button starts with
            // the file name without its extension.
            Assert.StartsWith("missing ", Find<Button>("buttonRecent0").Text);
        }
    }
}
