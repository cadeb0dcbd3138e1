using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Website_Developer;
using Xunit;

// One working directory per process: the tests change it, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Website_Developer.Tests
{
    // Starts the program's form in a temporary working directory and drives it as a user would.
    public abstract class FormTest : IDisposable
    {
        private readonly string previousDirectory = Environment.CurrentDirectory;
        protected readonly string WorkingDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected FormWebBuilder Form;

        protected FormTest()
        {
            Directory.CreateDirectory(WorkingDirectory);
            Environment.CurrentDirectory = WorkingDirectory;
            Form = new FormWebBuilder();
            Form.Show();
        }

        // Closes the program and starts it again in the same working directory.
        protected void Restart()
        {
            Form.Dispose();
            Form = new FormWebBuilder();
            Form.Show();
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        protected void Click(string name)
        {
            Find<Button>(name).PerformClick();
        }

        protected void Type(string name, string text)
        {
            Find<TextBox>(name).Text = text;
        }

        // The colour of the placeholder image that a control shows.
        protected Color Colour(string name)
        {
            return ((Bitmap)Find<Control>(name).BackgroundImage).GetPixel(0, 0);
        }

        protected string Message()
        {
            Label label = Find<Label>("labelMessage");
            return label.Visible ? label.Text : null;
        }

        protected void CreateProject(string name)
        {
            Click("buttonNewProject");
            Type("textBoxProjectName", name);
            Click("buttonThemeSingleBars");
            Click("buttonCreate");
        }

        protected void AddPage(string name, bool multiple)
        {
            Type("textBoxPageName", name);
            Click(multiple ? "buttonNewPageLayoutMultiple" : "buttonNewPageLayoutSingle");
            Click("buttonAddPage");
        }

        public void Dispose()
        {
            Form.Dispose();
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(WorkingDirectory, true);
        }
    }
}
