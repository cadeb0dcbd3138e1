using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Website_Developer.Properties;

namespace Website_Developer
{
    public partial class FormWebBuilder : Form
    {
        private const string ProjectFileHeader = "Website Developer Project";
        private const string RecentFileName = "recent.txt";
        private static readonly string[] colourNames = { "Navy", "Maroon", "Green", "LightBlue", "Orange", "Yellow", "Purple", "Red" };
        private static readonly Bitmap[] colourBarImages = { Resources.colorBar_navy, Resources.colorBar_maroon, Resources.colorBar_green, Resources.colorBar_lightBlue, Resources.colorBar_orange, Resources.colorBar_yellow, Resources.colorBar_purple, Resources.colorBar_red };
        private static readonly Bitmap[] headerImages = { Resources.header_navy, Resources.header_maroon, Resources.header_green, Resources.header_lightblue, Resources.header_orange, Resources.header_yellow, Resources.header_purple, Resources.header_red };
        private static readonly string[] webFonts = { "Arial", "Georgia", "Times New Roman", "Verdana", "Courier New", "Trebuchet MS" };
        private static readonly string[] fontParts = { "Title", "Menu", "Content", "Footer" };

        // A page of the site: its name, its layout, and the text of its one or two content boxes.
        private class Page
        {
            public string Name;
            public bool Multiple;
            public string[] Content = { "", "" };
        }

        // A project, as its .wdp file holds it.
        private class Project
        {
            public string Name, Theme = "Single Bars", Colour = "navy", Title = "", Footer = "", File;
            public string[] Fonts = { "Arial", "Arial", "Arial", "Arial" };
            public List<Page> Pages = new List<Page>();
        }

        private Project project;
        private int currentPage;
        private bool preview, themeChosen, newPageMultiple;
        private Panel openSettingsPanel, currentScreen;
        private readonly List<(Button Button, Bitmap Image, Bitmap Selected, Func<bool> IsSelected)> selectableButtons = new List<(Button, Bitmap, Bitmap, Func<bool>)>();

        private Panel panelMainMenu, panelNewProject, panelEditor, panelHelp, panelRecent;
        private Panel panelHeader, panelFooter, panelThemeSettings, panelFontSettings, panelPages, panelPageRows;
        private FlowLayoutPanel flowLayoutPanelMenu;
        private TableLayoutPanel tableLayoutPanelBody;
        private TextBox textBoxProjectName, textBoxTitle, textBoxContent1, textBoxContent2, textBoxFooter, textBoxPageName;
        private Label labelMessage, labelProjectName, labelPageName, labelPageUrl, labelHelpText;
        private PictureBox pictureBoxHelp1, pictureBoxHelp2;
        private ComboBox[] comboBoxFonts = new ComboBox[4];

        public FormWebBuilder()
        {
            InitializeComponent();
            ShowScreen(panelMainMenu);
        }

        private Page CurrentPage => project.Pages[currentPage];

        private void InitializeComponent()
        {
            Text = "Website Developer";
            ClientSize = new Size(1000, 650);
            StartPosition = FormStartPosition.CenterScreen;
            labelMessage = AddLabel(this, "labelMessage", "", new Rectangle(200, 600, 600, 36));
            labelMessage.BackColor = Color.LightYellow;
            labelMessage.BorderStyle = BorderStyle.FixedSingle;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            labelMessage.Click += (s, e) => labelMessage.Visible = false;

            // Main menu
            panelMainMenu = AddScreen("panelMainMenu", Resources.mainMenu_Background);
            AddLabel(panelMainMenu, "labelTitle", "Website Developer", new Rectangle(300, 30, 400, 50)).Font = new Font(Font.FontFamily, 24);
            AddButton(panelMainMenu, "buttonNewProject", "New Project", new Rectangle(400, 100, 200, 50), buttonNewProject_Click, Resources.buttonMenu_newProject_static, Resources.buttonMenu_newProject_onHover);
            AddButton(panelMainMenu, "buttonLoadProject", "Load Project", new Rectangle(400, 160, 200, 50), buttonLoadProject_Click, Resources.buttonMenu_loadProject_static, Resources.buttonMenu_loadProject_onHover);
            AddButton(panelMainMenu, "buttonExit", "Exit", new Rectangle(400, 220, 200, 50), buttonExit_Click, Resources.buttonMenu_exit_static, Resources.buttonMenu_exit_onHover);
            AddButton(panelMainMenu, "buttonMenuHelp", "Help", new Rectangle(400, 280, 200, 30), buttonHelp_Click);
            AddLabel(panelMainMenu, "labelRecent", "Recent Projects", new Rectangle(250, 330, 500, 24));
            panelRecent = new Panel { Name = "panelRecent", Bounds = new Rectangle(250, 356, 500, 190), BackColor = Color.Transparent };
            panelMainMenu.Controls.Add(panelRecent);

            // New Project
            panelNewProject = AddScreen("panelNewProject", null);
            AddLabel(panelNewProject, "labelProjectNamePrompt", "Project name:", new Rectangle(300, 100, 400, 24));
            textBoxProjectName = AddTextBox(panelNewProject, "textBoxProjectName", new Rectangle(300, 126, 400, 24), null);
            AddLabel(panelNewProject, "labelTheme", "Theme:", new Rectangle(300, 170, 400, 24));
            AddButton(panelNewProject, "buttonThemeSingleBars", "Single Bars", new Rectangle(300, 196, 200, 80), buttonThemeSingleBars_Click, Resources.singleBars_ThemeBtn_notselected, null, Resources.singleBars_ThemeBtn_selected, () => themeChosen);
            AddButton(panelNewProject, "buttonCreate", "Create", new Rectangle(300, 300, 190, 50), buttonCreate_Click, Resources.buttonNewProject_create_static, Resources.buttonNewProject_create_onHover);
            AddButton(panelNewProject, "buttonBack", "Back", new Rectangle(510, 300, 190, 50), buttonBack_Click, Resources.buttonNewProject_back_static, Resources.buttonNewProject_back_onHover);

            // Editor workspace: docked controls are added fill first, then the outer ones.
            panelEditor = AddScreen("panelEditor", null);
            var panelPage = new Panel { Dock = DockStyle.Fill };
            tableLayoutPanelBody = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, Padding = new Padding(20), BackgroundImage = Resources.body, BackgroundImageLayout = ImageLayout.Stretch };
            tableLayoutPanelBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tableLayoutPanelBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tableLayoutPanelBody.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            textBoxContent1 = AddTextBox(tableLayoutPanelBody, "textBoxContent1", Rectangle.Empty, text => CurrentPage.Content[0] = text);
            textBoxContent2 = AddTextBox(tableLayoutPanelBody, "textBoxContent2", Rectangle.Empty, text => CurrentPage.Content[1] = text);
            panelFooter = new Panel { Dock = DockStyle.Bottom, Height = 50, BackgroundImage = Resources.footer, BackgroundImageLayout = ImageLayout.Stretch };
            textBoxFooter = AddTextBox(panelFooter, "textBoxFooter", new Rectangle(20, 10, 500, 30), text => project.Footer = text);
            flowLayoutPanelMenu = new FlowLayoutPanel { Name = "flowLayoutPanelMenu", Dock = DockStyle.Top, Height = 36, Padding = new Padding(16, 8, 0, 0), BackgroundImageLayout = ImageLayout.Stretch };
            panelHeader = new Panel { Name = "panelHeader", Dock = DockStyle.Top, Height = 90, BackgroundImageLayout = ImageLayout.Stretch };
            textBoxTitle = AddTextBox(panelHeader, "textBoxTitle", new Rectangle(20, 20, 500, 40), text => project.Title = text);
            panelPage.Controls.AddRange(new Control[] { tableLayoutPanelBody, panelFooter, flowLayoutPanelMenu, panelHeader });
            panelEditor.Controls.Add(panelPage);

            // Theme Settings: the eight colours, then the current page's layout.
            panelThemeSettings = AddSettingsPanel("panelThemeSettings", Resources.themeSettings_Background);
            for (int i = 0; i < colourNames.Length; i++)
            {
                string colour = colourNames[i].ToLowerInvariant();
                AddButton(panelThemeSettings, "buttonColour" + colourNames[i], colourNames[i], new Rectangle(15 + 105 * (i % 2), 20 + 40 * (i / 2), 95, 32), (s, e) => { project.Colour = colour; RefreshEditor(); }, colourBarImages[i]);
            }
            AddLayoutButtons(panelThemeSettings, "buttonLayout", 200, multiple => project != null && CurrentPage.Multiple == multiple, multiple => { CurrentPage.Multiple = multiple; RefreshEditor(); });

            // Font Settings: a font for each part of the page.
            panelFontSettings = AddSettingsPanel("panelFontSettings", Resources.fontSettings_Background);
            for (int i = 0; i < fontParts.Length; i++)
            {
                int part = i;
                AddLabel(panelFontSettings, "label" + fontParts[i] + "Font", fontParts[i] + " font", new Rectangle(15, 20 + 60 * i, 200, 20));
                comboBoxFonts[i] = new ComboBox { Name = "comboBox" + fontParts[i] + "Font", Bounds = new Rectangle(15, 42 + 60 * i, 200, 24), DropDownStyle = ComboBoxStyle.DropDownList };
                comboBoxFonts[i].Items.AddRange(webFonts);
                comboBoxFonts[i].SelectedIndexChanged += (s, e) => { project.Fonts[part] = (string)comboBoxFonts[part].SelectedItem; RefreshEditor(); };
                panelFontSettings.Controls.Add(comboBoxFonts[i]);
            }

            // Pages: a row per page, then the name and layout for a new page.
            panelPages = AddSettingsPanel("panelPages", Resources.pages_Background);
            panelPageRows = new Panel { Name = "panelPageRows", Bounds = new Rectangle(10, 10, 210, 250), AutoScroll = true, BackColor = Color.Transparent };
            panelPages.Controls.Add(panelPageRows);
            AddLabel(panelPages, "labelPageNamePrompt", "Page name:", new Rectangle(15, 270, 200, 20));
            textBoxPageName = AddTextBox(panelPages, "textBoxPageName", new Rectangle(15, 292, 200, 24), null);
            AddLayoutButtons(panelPages, "buttonNewPageLayout", 330, multiple => newPageMultiple == multiple, multiple => { newPageMultiple = multiple; RefreshSelection(); });
            AddButton(panelPages, "buttonAddPage", "Add Page", new Rectangle(15, 410, 200, 40), buttonAddPage_Click, Resources.pagesAddPage_btn_static, Resources.pagesAddPage_btn_onHover);

            // Side bar: the first five show their selected image while their mode or panel is open.
            var panelSideBar = new Panel { Dock = DockStyle.Left, Width = 170, BackgroundImage = Resources.sideBarBackground, BackgroundImageLayout = ImageLayout.Stretch };
            var sideBar = new (string Name, string Text, EventHandler Click, Bitmap Image, Bitmap Hover, Bitmap Selected, Func<bool> IsSelected)[]
            {
                ("buttonEditor", "Editor", buttonEditor_Click, Resources.editor_btn_static, Resources.editor_btn_onHover, Resources.editor_btn_selected, () => !preview),
                ("buttonPreview", "Preview", buttonPreview_Click, Resources.preview_btn_static, Resources.preview_btn_onHover, Resources.preview_btn_selected, () => preview),
                ("buttonThemeSettings", "Theme Settings", buttonThemeSettings_Click, Resources.themeSettings_btn_static, Resources.themeSettings_btn_onHover, Resources.themeSettings_btn_selected, () => openSettingsPanel == panelThemeSettings),
                ("buttonFontSettings", "Font Settings", buttonFontSettings_Click, Resources.fontSettings_btn_static, Resources.fontSettings_btn_onHover, Resources.fontSettings_btn_selected, () => openSettingsPanel == panelFontSettings),
                ("buttonPages", "Pages", buttonPages_Click, Resources.pages_btn_static, Resources.pages_btn_onHover, Resources.pages_btn_selected, () => openSettingsPanel == panelPages),
                ("buttonExportSite", "Export Site", buttonExportSite_Click, Resources.exportSite_btn_static, Resources.exportSite_btn_onHover, null, null),
                ("buttonSaveProject", "Save Project", buttonSaveProject_Click, Resources.saveProject_btn_static, Resources.saveProject_btn_onHover, null, null),
                ("buttonCloseProject", "Close Project", buttonCloseProject_Click, Resources.closeProject_btn_static, Resources.closeProject_btn_onHover, null, null),
                ("buttonSideBarExit", "Exit", buttonExit_Click, Resources.exit_btn_static, Resources.exit_btn_onHover, null, null),
            };
            for (int i = 0; i < sideBar.Length; i++)
            {
                AddButton(panelSideBar, sideBar[i].Name, sideBar[i].Text, new Rectangle(10, 10 + 50 * i, 150, 42), sideBar[i].Click, sideBar[i].Image, sideBar[i].Hover, sideBar[i].Selected, sideBar[i].IsSelected);
            }
            panelEditor.Controls.Add(panelSideBar);

            // Top bar: the project, the page, and the file it exports to.
            var panelTopBar = new Panel { Dock = DockStyle.Top, Height = 50, BackgroundImage = Resources.topBar, BackgroundImageLayout = ImageLayout.Stretch };
            labelProjectName = AddLabel(panelTopBar, "labelProjectName", "", new Rectangle(10, 15, 250, 24));
            labelPageName = AddLabel(panelTopBar, "labelPageName", "", new Rectangle(270, 15, 200, 24));
            panelTopBar.Controls.Add(new PictureBox { Image = Resources.urlLogo, Bounds = new Rectangle(480, 13, 24, 24), SizeMode = PictureBoxSizeMode.StretchImage });
            labelPageUrl = AddLabel(panelTopBar, "labelPageUrl", "", new Rectangle(510, 15, 250, 24));
            AddButton(panelTopBar, "buttonTopBarHelp", "Help", new Rectangle(900, 10, 80, 30), buttonHelp_Click);
            panelEditor.Controls.Add(panelTopBar);

            // Help guide: a button per topic, its images and its words.
            panelHelp = AddScreen("panelHelp", null);
            var helpTopics = new (string Title, Bitmap[] Images, string Text)[]
            {
                ("New Project", new[] { Resources.helpNew_Project }, "Click New Project on the main menu, type a name, choose the Single Bars theme and click Create."),
                ("Editor", new[] { Resources.helpeditor }, "The editor shows the page as the exported site will look. The side bar opens every tool; Preview shows the page without the text boxes."),
                ("Changing Content", new[] { Resources.helpChanging_Content }, "In Editor mode, click the title, the content or the footer and type. The page changes as you type."),
                ("Theme Settings", new[] { Resources.helpTheme_Settings }, "Theme Settings sets the colour of the header and the menu bar, and the layout of the current page: one content box or two."),
                ("Font Settings", new[] { Resources.helpFont_Settings }, "Font Settings chooses a font for the title, the menu, the content and the footer."),
                ("Pages Panel", new[] { Resources.helpPages_Panel1, Resources.helpPages_Panel2 }, "The Pages panel lists every page of the site. Click a page's name to edit that page."),
                ("Creating a Page", new[] { Resources.helpCreating_a_page }, "Type a name in the Pages panel, choose a layout and click Add Page. The new page joins the menu."),
                ("Renaming Pages", new[] { Resources.helpRenaming_Pages }, "Type the new name in the Pages panel, then click Rename on the page's row."),
            };
            pictureBoxHelp1 = new PictureBox { Name = "pictureBoxHelp1", Bounds = new Rectangle(250, 20, 350, 260), SizeMode = PictureBoxSizeMode.StretchImage, BorderStyle = BorderStyle.FixedSingle };
            pictureBoxHelp2 = new PictureBox { Name = "pictureBoxHelp2", Bounds = new Rectangle(620, 20, 350, 260), SizeMode = PictureBoxSizeMode.StretchImage, BorderStyle = BorderStyle.FixedSingle };
            panelHelp.Controls.AddRange(new Control[] { pictureBoxHelp1, pictureBoxHelp2 });
            labelHelpText = AddLabel(panelHelp, "labelHelpText", "", new Rectangle(250, 300, 720, 80));
            foreach (var topic in helpTopics)
            {
                AddButton(panelHelp, "buttonHelp" + topic.Title.Replace(" ", ""), topic.Title, new Rectangle(20, 20 + 45 * Array.IndexOf(helpTopics, topic), 200, 38), (s, e) =>
                {
                    pictureBoxHelp1.Image = topic.Images[0];
                    pictureBoxHelp2.Image = topic.Images.Length > 1 ? topic.Images[1] : null;
                    pictureBoxHelp2.Visible = topic.Images.Length > 1;
                    labelHelpText.Text = topic.Text;
                });
            }
            AddButton(panelHelp, "buttonHelpClose", "Close", new Rectangle(20, 400, 200, 38), buttonHelpClose_Click);
        }

        private Panel AddScreen(string name, Bitmap background)
        {
            var screen = new Panel { Name = name, Dock = DockStyle.Fill, BackgroundImage = background, BackgroundImageLayout = ImageLayout.Stretch, Visible = false };
            Controls.Add(screen);
            return screen;
        }

        private Panel AddSettingsPanel(string name, Bitmap background)
        {
            var panel = new Panel { Name = name, Dock = DockStyle.Left, Width = 230, BackgroundImage = background, BackgroundImageLayout = ImageLayout.Stretch, Visible = false };
            panelEditor.Controls.Add(panel);
            return panel;
        }

        private static Label AddLabel(Control parent, string name, string text, Rectangle bounds)
        {
            var label = new Label { Name = name, Text = text, Bounds = bounds, BackColor = Color.Transparent };
            parent.Controls.Add(label);
            return label;
        }

        // A text box that hands its text to changed as it is typed; the content boxes take several lines.
        private static TextBox AddTextBox(Control parent, string name, Rectangle bounds, Action<string> changed)
        {
            bool multiline = bounds.IsEmpty;
            var textBox = new TextBox { Name = name, Bounds = bounds, Multiline = multiline, AcceptsReturn = multiline, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None, Dock = multiline ? DockStyle.Fill : DockStyle.None };
            if (changed != null)
            {
                textBox.TextChanged += (s, e) => changed(textBox.Text);
            }
            parent.Controls.Add(textBox);
            return textBox;
        }

        // An image button shows its static image, and its hover image while the mouse is over it;
        // one with a selected image shows that instead of the static one while isSelected holds.
        private Button AddButton(Control parent, string name, string text, Rectangle bounds, EventHandler click, Bitmap image = null, Bitmap hover = null, Bitmap selected = null, Func<bool> isSelected = null)
        {
            var button = new Button { Name = name, Text = text, Bounds = bounds, BackgroundImage = image, BackgroundImageLayout = ImageLayout.Stretch, Tag = image };
            if (hover != null)
            {
                button.MouseEnter += (s, e) => button.BackgroundImage = hover;
                button.MouseLeave += (s, e) => button.BackgroundImage = (Image)button.Tag;
            }
            if (selected != null)
            {
                selectableButtons.Add((button, image, selected, isSelected));
            }
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        private void AddLayoutButtons(Control parent, string name, int y, Func<bool, bool> isSelected, Action<bool> choose)
        {
            AddButton(parent, name + "Single", "Single", new Rectangle(15, y, 95, 60), (s, e) => choose(false), Resources.layoutIconSingle, null, Resources.layoutIconSingle_selected, () => isSelected(false));
            AddButton(parent, name + "Multiple", "Multiple", new Rectangle(120, y, 95, 60), (s, e) => choose(true), Resources.layoutIconMultiple, null, Resources.layoutIconMultiple_selected, () => isSelected(true));
        }

        private void RefreshSelection()
        {
            foreach (var selectable in selectableButtons)
            {
                selectable.Button.Tag = selectable.Button.BackgroundImage = selectable.IsSelected() ? selectable.Selected : selectable.Image;
            }
        }

        private void ShowScreen(Panel screen)
        {
            foreach (Panel panel in new[] { panelMainMenu, panelNewProject, panelEditor, panelHelp })
            {
                panel.Visible = panel == screen;
            }
            // Help's Close returns to the screen it was opened from.
            if (screen != panelHelp)
            {
                currentScreen = screen;
            }
            labelMessage.Visible = false;
            if (screen == panelMainMenu)
            {
                RefreshRecent();
            }
        }

        private void ShowMessage(string text)
        {
            labelMessage.Text = text + " (click to close)";
            labelMessage.Visible = true;
            labelMessage.BringToFront();
        }

        private static int ColourIndex(string colour)
        {
            return Array.FindIndex(colourNames, name => name.ToLowerInvariant() == colour);
        }

        // The first page exports to index.html, the others to their lower-case name with anything but letters and digits as '-'.
        private string PageFileName(int index)
        {
            return index == 0 ? "index.html" : Regex.Replace(project.Pages[index].Name.ToLowerInvariant(), @"[^\p{L}\p{Nd}]", "-") + ".html";
        }

        // Shows the project's current page, as the exported page will look, and the panels' state.
        private void RefreshEditor()
        {
            int colour = ColourIndex(project.Colour);
            labelProjectName.Text = project.Name;
            labelPageName.Text = CurrentPage.Name;
            labelPageUrl.Text = PageFileName(currentPage);
            panelHeader.BackgroundImage = headerImages[colour];
            flowLayoutPanelMenu.BackgroundImage = colourBarImages[colour];
            textBoxTitle.Text = project.Title;
            textBoxContent1.Text = CurrentPage.Content[0];
            textBoxContent2.Text = CurrentPage.Content[1];
            textBoxFooter.Text = project.Footer;
            textBoxContent2.Visible = CurrentPage.Multiple;
            tableLayoutPanelBody.ColumnStyles[1].Width = CurrentPage.Multiple ? 50 : 0;
            foreach (TextBox textBox in new[] { textBoxTitle, textBoxContent1, textBoxContent2, textBoxFooter })
            {
                textBox.ReadOnly = preview;
                textBox.BackColor = Color.White;
            }
            panelHeader.Font = new Font(project.Fonts[0], 20);
            flowLayoutPanelMenu.Font = new Font(project.Fonts[1], 11);
            tableLayoutPanelBody.Font = new Font(project.Fonts[2], 11);
            panelFooter.Font = new Font(project.Fonts[3], 10);
            for (int i = 0; i < comboBoxFonts.Length; i++)
            {
                comboBoxFonts[i].SelectedItem = project.Fonts[i];
            }
            flowLayoutPanelMenu.Controls.Clear();
            panelPageRows.Controls.Clear();
            for (int i = 0; i < project.Pages.Count; i++)
            {
                int index = i;
                flowLayoutPanelMenu.Controls.Add(new Label { Text = project.Pages[i].Name, AutoSize = true, ForeColor = Color.White, BackColor = Color.Transparent });
                AddButton(panelPageRows, "buttonPage" + i, project.Pages[i].Name, new Rectangle(0, 34 * i, 130, 30), (s, e) => { currentPage = index; RefreshEditor(); });
                AddButton(panelPageRows, "buttonRenamePage" + i, "Rename", new Rectangle(135, 34 * i, 70, 30), (s, e) => RenamePage(index));
            }
            foreach (Panel panel in new[] { panelThemeSettings, panelFontSettings, panelPages })
            {
                panel.Visible = panel == openSettingsPanel;
            }
            labelMessage.Visible = false;
            RefreshSelection();
        }

        private void ShowEditor()
        {
            currentPage = 0;
            preview = false;
            openSettingsPanel = null;
            RefreshEditor();
            ShowScreen(panelEditor);
        }

        private void ToggleSettingsPanel(Panel panel)
        {
            openSettingsPanel = openSettingsPanel == panel ? null : panel;
            RefreshEditor();
        }

        private void buttonNewProject_Click(object sender, EventArgs e)
        {
            textBoxProjectName.Text = "";
            themeChosen = false;
            RefreshSelection();
            ShowScreen(panelNewProject);
        }

        private void buttonThemeSingleBars_Click(object sender, EventArgs e)
        {
            themeChosen = true;
            RefreshSelection();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            string name = textBoxProjectName.Text.Trim();
            if (name == "")
            {
                ShowMessage("Please enter a name for the project.");
            }
            else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                ShowMessage("The project name cannot be used as a file name.");
            }
            else if (!themeChosen)
            {
                ShowMessage("Please choose a theme.");
            }
            else
            {
                project = new Project { Name = name, Title = name, File = Path.GetFullPath(Path.Combine("Projects", name + ".wdp")) };
                project.Pages.Add(new Page { Name = "Home" });
                ShowEditor();
            }
        }

        private void buttonBack_Click(object sender, EventArgs e) => ShowScreen(panelMainMenu);

        private void buttonExit_Click(object sender, EventArgs e) => Close();

        private void buttonEditor_Click(object sender, EventArgs e)
        {
            preview = false;
            RefreshEditor();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            preview = true;
            RefreshEditor();
        }

        private void buttonThemeSettings_Click(object sender, EventArgs e) => ToggleSettingsPanel(panelThemeSettings);

        private void buttonFontSettings_Click(object sender, EventArgs e) => ToggleSettingsPanel(panelFontSettings);

        private void buttonPages_Click(object sender, EventArgs e) => ToggleSettingsPanel(panelPages);

        private void buttonExportSite_Click(object sender, EventArgs e)
        {
        }

        private void buttonSaveProject_Click(object sender, EventArgs e)
        {
        }

        private void buttonCloseProject_Click(object sender, EventArgs e)
        {
        }

        private void buttonLoadProject_Click(object sender, EventArgs e)
        {
        }

        private void buttonAddPage_Click(object sender, EventArgs e)
        {
        }

        private void RenamePage(int index)
        {
        }

        private void RefreshRecent()
        {
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        private void buttonHelpClose_Click(object sender, EventArgs e) => ShowScreen(currentScreen);
    }
}
