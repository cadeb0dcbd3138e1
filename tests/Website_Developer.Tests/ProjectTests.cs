using System.Drawing;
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
            Button button = Find<Button>("buttonNewProject");
            Color staticColour = ((Bitmap)button.BackgroundImage).GetPixel(0, 0);
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { System.EventArgs.Empty });
            Assert.NotEqual(staticColour, ((Bitmap)button.BackgroundImage).GetPixel(0, 0));
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { System.EventArgs.Empty });
            Assert.Equal(staticColour, ((Bitmap)button.BackgroundImage).GetPixel(0, 0));

            Click("buttonExit");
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
            Assert.Equal(Color.FromArgb(0, 0, 128), ((Bitmap)Find<Panel>("panelHeader").BackgroundImage).GetPixel(0, 0));
        }

        [Fact]
        public void CreateRefusesEmptyBadNameOrNoTheme()
        {
            Click("buttonNewProject");
            foreach (string name in new[] { "", "   ", "my/site" })
            {
                Type("textBoxProjectName", name);
                Click("buttonThemeSingleBars");
                Click("buttonCreate");
                Assert.NotNull(Message());
                Assert.True(Find<Panel>("panelNewProject").Visible);
            }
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

            Click("buttonPreview");
            Assert.Equal("Welcome", Find<TextBox>("textBoxTitle").Text);
            Assert.Equal("line one\r\nline two", Find<TextBox>("textBoxContent1").Text);
            Assert.True(Find<TextBox>("textBoxTitle").ReadOnly);
            Assert.True(Find<TextBox>("textBoxContent1").ReadOnly);
            Click("buttonEditor");
            Assert.False(Find<TextBox>("textBoxTitle").ReadOnly);
        }
    }
}
