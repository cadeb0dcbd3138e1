/*
 * Runs a small website editor in one Windows Forms window: the constructor builds four full-window
 * screens (main menu, new project, editor and help) and shows one at a time. The site being edited
 * lives in a Project object holding a list of pages. Typing in the editor's text boxes writes
 * straight into that object, and each settings or page action changes it and then calls
 * RefreshEditor, which redraws every editor control from it and finishes with RefreshSelection to
 * swap the images of state-dependent buttons. Saving writes the object as escaped key=value lines
 * and loading parses and validates them back, while exporting turns it into one HTML file per page
 * plus a shared style sheet. A recent.txt in the working directory keeps the newest five project
 * paths for the main menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Website_Developer.Properties.Resources;

namespace Website_Developer
{
    public partial class FormWebBuilder : Form
    {
        /// <summary>
        /// The first line every project file must hold exactly; ReadProject rejects a file whose
        /// first line differs.
        /// </summary>
        private const string ProjectFileHeader = "Website Developer Project";
        /// <summary>
        /// A relative path, so the recent list lives in the process's working directory, as do the
        /// Projects folder and new project files.
        /// </summary>
        private const string RecentFileName = "recent.txt";
        /// <summary>
        /// These three arrays are parallel by index: ColourIndex finds a colour's position here,
        /// and RefreshEditor picks the header and bar images at that same position, so all three
        /// need the same order and length.
        /// </summary>
        private static readonly string[] colourNames = { "Navy", "Maroon", "Green", "LightBlue", "Orange", "Yellow", "Purple", "Red" };
        private static readonly Bitmap[] colourBarImages = { colorBar_navy, colorBar_maroon, colorBar_green, colorBar_lightBlue, colorBar_orange, colorBar_yellow, colorBar_purple, colorBar_red };
        private static readonly Bitmap[] headerImages = { header_navy, header_maroon, header_green, header_lightblue, header_orange, header_yellow, header_purple, header_red };
        /// <summary>
        /// The choices in each font combo box; none holds a comma, which the comma-joined "fonts"
        /// line of the project file relies on.
        /// </summary>
        private static readonly string[] webFonts = { "Arial", "Georgia", "Times New Roman", "Verdana", "Courier New", "Trebuchet MS" };
        /// <summary>
        /// This order fixes what each index of Project.Fonts and comboBoxFonts means: 0 title, 1
        /// menu, 2 content, 3 footer, as RefreshEditor and the exported style sheet read them.
        /// </summary>
        private static readonly string[] fontParts = { "Title", "Menu", "Content", "Footer" };

        // A page of the site: its name, its layout, and the text of its one or two content boxes.
        private class Page
        {
            public string Name;
            /// <summary>
            /// True shows and exports both content boxes; false only the first.
            /// </summary>
            public bool Multiple;
            /// <summary>
            /// Always two entries; with a single layout the second keeps its text and is saved, but
            /// is neither shown nor exported.
            /// </summary>
            public string[] Content = { "", "" };
        }

        // A project, as its .wdp file holds it.
        private class Project
        {
            /// <summary>
            /// Colour holds a lower-case name such as "navy"; File is the full path of the .wdp
            /// file, which Save writes and Export places the site beside.
            /// </summary>
            public string Name, Theme = "Single Bars", Colour = "navy", Title = "", Footer = "", File;
            public string[] Fonts = { "Arial", "Arial", "Arial", "Arial" };
            public List<Page> Pages = new List<Page>();
        }

        /// <summary>
        /// Null on the menu screens; the editor's handlers assume it is set.
        /// </summary>
        private Project project;
        /// <summary>
        /// Index into project.Pages of the page shown; ShowEditor resets it to 0, and a project in
        /// this code always has at least one page.
        /// </summary>
        private int currentPage;
        private bool preview, themeChosen, newPageMultiple;
        /// <summary>
        /// openSettingsPanel is at most one of the three settings panels, or null for none;
        /// currentScreen is the last screen shown other than help.
        /// </summary>
        private Panel openSettingsPanel, currentScreen;
        /// <summary>
        /// Buttons whose image depends on state; only buttons created with a selected image join,
        /// once, when they are created.
        /// </summary>
        private readonly List<(Button Button, Bitmap Image, Bitmap Selected, Func<bool> IsSelected)> selectableButtons = new List<(Button, Bitmap, Bitmap, Func<bool>)>();

        private Panel panelMainMenu, panelNewProject, panelEditor, panelHelp, panelRecent;
        private Panel panelHeader, panelBody, panelFooter, panelThemeSettings, panelFontSettings, panelPages, panelPageRows;
        private FlowLayoutPanel flowLayoutPanelMenu;
        private TextBox textBoxProjectName, textBoxTitle, textBoxContent1, textBoxContent2, textBoxFooter, textBoxPageName;
        private Label labelMessage, labelProjectName, labelPageName, labelPageUrl, labelHelpText;
        private PictureBox pictureBoxHelp1, pictureBoxHelp2;
        private ComboBox[] comboBoxFonts = new ComboBox[4];

        public FormWebBuilder()
        {
            InitializeComponent();
            ShowScreen(panelMainMenu);
        }

        /// <summary>
        /// Throws unless project is set and currentPage is within its pages; the content boxes'
        /// handlers read it on every keystroke.
        /// </summary>
        private Page CurrentPage => project.Pages[currentPage];

        /// <summary>
        /// Builds every control once; later code only shows, hides, fills or refills them. WinForms
        /// docks the last-added child first, so the header sits above the menu bar, and the top bar
        /// and side bar, added after the settings panels, take the outer edges. Loop values are
        /// copied into locals (colour, part) because each lambda would otherwise share the one
        /// for-loop variable and see its final value. Colour buttons form two columns of four:
        /// Yellow, at i = 5, lands at x = 15 + 105 = 120, y = 20 + 40 * 2 = 100.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Website Developer";
            ClientSize = new Size(1000, 650);
            StartPosition = FormStartPosition.CenterScreen;
            labelMessage = AddLabel(this, "labelMessage", "", 200, 600, 600, 36);
            labelMessage.BackColor = Color.LightYellow;
            labelMessage.BorderStyle = BorderStyle.FixedSingle;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            labelMessage.Click += (s, e) => labelMessage.Visible = false;

            // Main menu
            panelMainMenu = AddPanel(this, "panelMainMenu", DockStyle.Fill, 0, mainMenu_Background);
            AddLabel(panelMainMenu, "labelTitle", "Website Developer", 300, 30, 400, 50).Font = new Font(Font.FontFamily, 24);
            AddButton(panelMainMenu, "buttonNewProject", "New Project", 400, 100, 200, 50, buttonNewProject_Click, buttonMenu_newProject_static, buttonMenu_newProject_onHover);
            AddButton(panelMainMenu, "buttonLoadProject", "Load Project", 400, 160, 200, 50, buttonLoadProject_Click, buttonMenu_loadProject_static, buttonMenu_loadProject_onHover);
            AddButton(panelMainMenu, "buttonExit", "Exit", 400, 220, 200, 50, buttonExit_Click, buttonMenu_exit_static, buttonMenu_exit_onHover);
            AddButton(panelMainMenu, "buttonMenuHelp", "Help", 400, 280, 200, 30, buttonHelp_Click);
            AddLabel(panelMainMenu, "labelRecent", "Recent Projects", 250, 330, 500, 24);
            panelRecent = new Panel { Name = "panelRecent", Bounds = new Rectangle(250, 356, 500, 190), BackColor = Color.Transparent };
            panelMainMenu.Controls.Add(panelRecent);

            // New Project
            panelNewProject = AddPanel(this, "panelNewProject", DockStyle.Fill, 0, null);
            AddLabel(panelNewProject, "labelProjectNamePrompt", "Project name:", 300, 100, 400, 24);
            textBoxProjectName = AddTextBox(panelNewProject, "textBoxProjectName", new Rectangle(300, 126, 400, 24), null);
            AddLabel(panelNewProject, "labelTheme", "Theme:", 300, 170, 400, 24);
            AddButton(panelNewProject, "buttonThemeSingleBars", "Single Bars", 300, 196, 200, 80, buttonThemeSingleBars_Click, singleBars_ThemeBtn_notselected, null, singleBars_ThemeBtn_selected, () => themeChosen);
            AddButton(panelNewProject, "buttonCreate", "Create", 300, 300, 190, 50, buttonCreate_Click, buttonNewProject_create_static, buttonNewProject_create_onHover);
            AddButton(panelNewProject, "buttonBack", "Back", 510, 300, 190, 50, buttonBack_Click, buttonNewProject_back_static, buttonNewProject_back_onHover);

            // Editor workspace: docked controls are added fill first, then the outer ones.
            panelEditor = AddPanel(this, "panelEditor", DockStyle.Fill, 0, null);
            Panel panelPage = AddPanel(panelEditor, "panelPage", DockStyle.Fill, 0, null);
            panelBody = AddPanel(panelPage, "panelBody", DockStyle.Fill, 0, body);
            panelBody.Padding = new Padding(20);
            textBoxContent1 = AddTextBox(panelBody, "textBoxContent1", Rectangle.Empty, text => CurrentPage.Content[0] = text);
            textBoxContent2 = AddTextBox(panelBody, "textBoxContent2", Rectangle.Empty, text => CurrentPage.Content[1] = text);
            textBoxContent2.Dock = DockStyle.Right;
            panelBody.Resize += (s, e) => textBoxContent2.Width = panelBody.Width / 2 - 20;
            panelFooter = AddPanel(panelPage, "panelFooter", DockStyle.Bottom, 50, footer);
            textBoxFooter = AddTextBox(panelFooter, "textBoxFooter", new Rectangle(20, 10, 500, 30), text => project.Footer = text);
            flowLayoutPanelMenu = new FlowLayoutPanel { Name = "flowLayoutPanelMenu", Dock = DockStyle.Top, Height = 36, Padding = new Padding(16, 8, 0, 0), BackgroundImageLayout = ImageLayout.Stretch };
            panelPage.Controls.Add(flowLayoutPanelMenu);
            panelHeader = AddPanel(panelPage, "panelHeader", DockStyle.Top, 90, null);
            textBoxTitle = AddTextBox(panelHeader, "textBoxTitle", new Rectangle(20, 20, 500, 40), text => project.Title = text);

            // Theme Settings: the eight colours, then the current page's layout.
            panelThemeSettings = AddPanel(panelEditor, "panelThemeSettings", DockStyle.Left, 230, themeSettings_Background);
            for (int i = 0; i < colourNames.Length; i++)
            {
                string colour = colourNames[i].ToLowerInvariant();
                AddButton(panelThemeSettings, "buttonColour" + colourNames[i], colourNames[i], 15 + 105 * (i % 2), 20 + 40 * (i / 2), 95, 32, (s, e) => { project.Colour = colour; RefreshEditor(); }, colourBarImages[i]);
            }
            AddLayoutButtons(panelThemeSettings, "buttonLayout", 200, multiple => project != null && CurrentPage.Multiple == multiple, multiple => { CurrentPage.Multiple = multiple; RefreshEditor(); });

            // Font Settings: a font for each part of the page.
            panelFontSettings = AddPanel(panelEditor, "panelFontSettings", DockStyle.Left, 230, fontSettings_Background);
            for (int i = 0; i < fontParts.Length; i++)
            {
                int part = i;
                AddLabel(panelFontSettings, "label" + fontParts[i] + "Font", fontParts[i] + " font", 15, 20 + 60 * i, 200, 20);
                comboBoxFonts[i] = new ComboBox { Name = "comboBox" + fontParts[i] + "Font", Bounds = new Rectangle(15, 42 + 60 * i, 200, 24), DropDownStyle = ComboBoxStyle.DropDownList };
                comboBoxFonts[i].Items.AddRange(webFonts);
                comboBoxFonts[i].SelectedIndexChanged += (s, e) => { project.Fonts[part] = (string)comboBoxFonts[part].SelectedItem; RefreshEditor(); };
                panelFontSettings.Controls.Add(comboBoxFonts[i]);
            }

            // Pages: a row per page, then the name and layout for a new page.
            panelPages = AddPanel(panelEditor, "panelPages", DockStyle.Left, 230, pages_Background);
            panelPageRows = new Panel { Name = "panelPageRows", Bounds = new Rectangle(10, 10, 210, 250), AutoScroll = true, BackColor = Color.Transparent };
            panelPages.Controls.Add(panelPageRows);
            AddLabel(panelPages, "labelPageNamePrompt", "Page name:", 15, 270, 200, 20);
            textBoxPageName = AddTextBox(panelPages, "textBoxPageName", new Rectangle(15, 292, 200, 24), null);
            AddLayoutButtons(panelPages, "buttonNewPageLayout", 330, multiple => newPageMultiple == multiple, multiple => { newPageMultiple = multiple; RefreshSelection(); });
            AddButton(panelPages, "buttonAddPage", "Add Page", 15, 410, 200, 40, buttonAddPage_Click, pagesAddPage_btn_static, pagesAddPage_btn_onHover);

            // Side bar: the first five show their selected image while their mode or panel is open.
            Panel panelSideBar = AddPanel(panelEditor, "panelSideBar", DockStyle.Left, 170, sideBarBackground);
            var sideBar = new (string Name, string Text, EventHandler Click, Bitmap Image, Bitmap Hover, Bitmap Selected, Func<bool> IsSelected)[]
            {
                ("buttonEditor", "Editor", buttonEditor_Click, editor_btn_static, editor_btn_onHover, editor_btn_selected, () => !preview),
                ("buttonPreview", "Preview", buttonPreview_Click, preview_btn_static, preview_btn_onHover, preview_btn_selected, () => preview),
                ("buttonThemeSettings", "Theme Settings", (s, e) => ToggleSettingsPanel(panelThemeSettings), themeSettings_btn_static, themeSettings_btn_onHover, themeSettings_btn_selected, () => openSettingsPanel == panelThemeSettings),
                ("buttonFontSettings", "Font Settings", (s, e) => ToggleSettingsPanel(panelFontSettings), fontSettings_btn_static, fontSettings_btn_onHover, fontSettings_btn_selected, () => openSettingsPanel == panelFontSettings),
                ("buttonPages", "Pages", (s, e) => ToggleSettingsPanel(panelPages), pages_btn_static, pages_btn_onHover, pages_btn_selected, () => openSettingsPanel == panelPages),
                ("buttonExportSite", "Export Site", buttonExportSite_Click, exportSite_btn_static, exportSite_btn_onHover, null, null),
                ("buttonSaveProject", "Save Project", buttonSaveProject_Click, saveProject_btn_static, saveProject_btn_onHover, null, null),
                ("buttonCloseProject", "Close Project", buttonCloseProject_Click, closeProject_btn_static, closeProject_btn_onHover, null, null),
                ("buttonSideBarExit", "Exit", buttonExit_Click, exit_btn_static, exit_btn_onHover, null, null),
            };
            for (int i = 0; i < sideBar.Length; i++)
            {
                AddButton(panelSideBar, sideBar[i].Name, sideBar[i].Text, 10, 10 + 50 * i, 150, 42, sideBar[i].Click, sideBar[i].Image, sideBar[i].Hover, sideBar[i].Selected, sideBar[i].IsSelected);
            }

            // Top bar: the project, the page, and the file it exports to.
            Panel panelTopBar = AddPanel(panelEditor, "panelTopBar", DockStyle.Top, 50, topBar);
            labelProjectName = AddLabel(panelTopBar, "labelProjectName", "", 10, 15, 250, 24);
            labelPageName = AddLabel(panelTopBar, "labelPageName", "", 270, 15, 200, 24);
            panelTopBar.Controls.Add(new PictureBox { Image = urlLogo, Bounds = new Rectangle(480, 13, 24, 24), SizeMode = PictureBoxSizeMode.StretchImage });
            labelPageUrl = AddLabel(panelTopBar, "labelPageUrl", "", 510, 15, 250, 24);
            AddButton(panelTopBar, "buttonTopBarHelp", "Help", 900, 10, 80, 30, buttonHelp_Click);

            // Help guide: a button per topic, its images and its words.
            panelHelp = AddPanel(this, "panelHelp", DockStyle.Fill, 0, null);
            var helpTopics = new (string Title, Bitmap[] Images, string Text)[]
            {
                ("New Project", new[] { helpNew_Project }, "On the main menu, click New Project, type a name, choose the theme and click Create."),
                ("Editor", new[] { helpeditor }, "The page shows as the site will look; the side bar opens every tool. Preview shows it read-only."),
                ("Changing Content", new[] { helpChanging_Content }, "In Editor mode, type in the title, the content boxes or the footer."),
                ("Theme Settings", new[] { helpTheme_Settings }, "Choose the site's colour, and one or two content boxes for the current page."),
                ("Font Settings", new[] { helpFont_Settings }, "Choose a font for the title, the menu, the content and the footer."),
                ("Pages Panel", new[] { helpPages_Panel1, helpPages_Panel2 }, "Every page has a row; click its name to edit that page."),
                ("Creating a Page", new[] { helpCreating_a_page }, "Type a name, choose a layout and click Add Page."),
                ("Renaming Pages", new[] { helpRenaming_Pages }, "Type the new name, then click Rename on the page's row."),
            };
            pictureBoxHelp1 = new PictureBox { Name = "pictureBoxHelp1", Bounds = new Rectangle(250, 20, 350, 260), SizeMode = PictureBoxSizeMode.StretchImage, BorderStyle = BorderStyle.FixedSingle };
            pictureBoxHelp2 = new PictureBox { Name = "pictureBoxHelp2", Bounds = new Rectangle(620, 20, 350, 260), SizeMode = PictureBoxSizeMode.StretchImage, BorderStyle = BorderStyle.FixedSingle };
            panelHelp.Controls.AddRange(new Control[] { pictureBoxHelp1, pictureBoxHelp2 });
            labelHelpText = AddLabel(panelHelp, "labelHelpText", "", 250, 300, 720, 80);
            foreach (var topic in helpTopics)
            {
                AddButton(panelHelp, "buttonHelp" + topic.Title.Replace(" ", ""), topic.Title, 20, 20 + 45 * Array.IndexOf(helpTopics, topic), 200, 38, (s, e) =>
                {
                    pictureBoxHelp1.Image = topic.Images[0];
                    pictureBoxHelp2.Image = topic.Images.Length > 1 ? topic.Images[1] : null;
                    pictureBoxHelp2.Visible = topic.Images.Length > 1;
                    labelHelpText.Text = topic.Text;
                });
            }
            AddButton(panelHelp, "buttonHelpClose", "Close", 20, 400, 200, 38, buttonHelpClose_Click);
        }

        // A panel docked in parent, with its background image stretched.
        private static Panel AddPanel(Control parent, string name, DockStyle dock, int size, Bitmap background)
        {
            // Both Width and Height take size and the dock side decides which counts: a Left panel
            // of 230 is 230 wide, a Top one 230 high, and Fill ignores it, so those pass 0.
            var panel = new Panel { Name = name, Dock = dock, Width = size, Height = size, BackgroundImage = background, BackgroundImageLayout = ImageLayout.Stretch };
            parent.Controls.Add(panel);
            return panel;
        }

        private static Label AddLabel(Control parent, string name, string text, int x, int y, int width, int height)
        {
            var label = new Label { Name = name, Text = text, Bounds = new Rectangle(x, y, width, height), BackColor = Color.Transparent };
            parent.Controls.Add(label);
            return label;
        }

        // A text box that hands its text to changed as it is typed; the content boxes take several lines.
        private static TextBox AddTextBox(Control parent, string name, Rectangle bounds, Action<string> changed)
        {
            // Empty bounds marks a content box: several lines, docked to fill. textBoxContent2 is
            // then re-docked right at half the body less 20 (a 600-wide body gives 280), and box 1
            // fills the rest.
            bool multiline = bounds.IsEmpty;
            var textBox = new TextBox { Name = name, Bounds = bounds, Multiline = multiline, AcceptsReturn = multiline, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None, Dock = multiline ? DockStyle.Fill : DockStyle.None };
            if (changed != null)
            {
                // Fires on every change, including text set in code, so RefreshEditor's
                // assignments write the same values back into the project.
                textBox.TextChanged += (s, e) => changed(textBox.Text);
            }
            parent.Controls.Add(textBox);
            return textBox;
        }

        // An image button shows its static image, and its hover image while the mouse is over it;
        // one with a selected image shows that instead of the static one while isSelected holds.
        private Button AddButton(Control parent, string name, string text, int x, int y, int width, int height, EventHandler click, Bitmap image = null, Bitmap hover = null, Bitmap selected = null, Func<bool> isSelected = null)
        {
            // Tag holds the image MouseLeave restores; RefreshSelection updates it too, so a
            // selected button leaving hover shows its selected image, not the static one.
            var button = new Button { Name = name, Text = text, Bounds = new Rectangle(x, y, width, height), BackgroundImage = image, BackgroundImageLayout = ImageLayout.Stretch, Tag = image };
            if (hover != null)
            {
                button.MouseEnter += (s, e) => button.BackgroundImage = hover;
                button.MouseLeave += (s, e) => button.BackgroundImage = (Image)button.Tag;
            }
            if (selected != null)
            {
                // The page-row and recent buttons rebuilt on each refresh pass no selected image,
                // so this list does not grow with them.
                selectableButtons.Add((button, image, selected, isSelected));
            }
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// isSelected(false) lights Single and isSelected(true) Multiple; choose receives the
        /// layout clicked.
        /// </summary>
        private void AddLayoutButtons(Control parent, string name, int y, Func<bool, bool> isSelected, Action<bool> choose)
        {
            AddButton(parent, name + "Single", "Single", 15, y, 95, 60, (s, e) => choose(false), layoutIconSingle, null, layoutIconSingle_selected, () => isSelected(false));
            AddButton(parent, name + "Multiple", "Multiple", 120, y, 95, 60, (s, e) => choose(true), layoutIconMultiple, null, layoutIconMultiple_selected, () => isSelected(true));
        }

        /// <summary>
        /// Runs with no project too, on the new-project screen, which is why the theme panel's
        /// layout test checks project for null first.
        /// </summary>
        private void RefreshSelection()
        {
            foreach (var selectable in selectableButtons)
            {
                selectable.Button.Tag = selectable.Button.BackgroundImage = selectable.IsSelected() ? selectable.Selected : selectable.Image;
            }
        }

        private void ShowScreen(Panel screen)
        {
            // Exactly one of the four screens is visible afterwards.
            foreach (Panel panel in new[] { panelMainMenu, panelNewProject, panelEditor, panelHelp })
            {
                panel.Visible = panel == screen;
            }
            // Help's Close returns to the screen it was opened from.
            if (screen != panelHelp)
            {
                // Help's Close passes currentScreen back here, so it must never be help itself.
                currentScreen = screen;
            }
            labelMessage.Visible = false;
            if (screen == panelMainMenu)
            {
                // The recent list is reread from recent.txt each time the menu shows, so saves and
                // loads appear at once.
                RefreshRecent();
            }
        }

        private void ShowMessage(string text)
        {
            // The label hides on click; ShowScreen and RefreshEditor also hide it, so a message
            // must be shown after any refresh.
            labelMessage.Text = text + " (click to close)";
            labelMessage.Visible = true;
            // Raises the label above the docked screen panels.
            labelMessage.BringToFront();
        }

        private static int ColourIndex(string colour)
        {
            // Compares lower-cased names with colour as given, so only lower-case input matches:
            // "lightblue" gives 3, "LightBlue" gives -1.
            return Array.FindIndex(colourNames, name => name.ToLowerInvariant() == colour);
        }

        // The first page exports to index.html, the others to their lower-case name with anything but letters and digits as '-'.
        private string PageFileName(int index)
        {
            // Example: a later page named "About Us!" exports to "about-us-.html"; the first page
            // is index.html whatever its name.
            return index == 0 ? "index.html" : Regex.Replace(project.Pages[index].Name.ToLowerInvariant(), @"[^\p{L}\p{Nd}]", "-") + ".html";
        }

        // Shows the project's current page, as the exported page will look, and the panels' state.
        private void RefreshEditor()
        {
            // In range because new projects start with "navy" and both the colour buttons and
            // ReadProject admit only names from colourNames.
            int colour = ColourIndex(project.Colour);
            labelProjectName.Text = project.Name;
            labelPageName.Text = CurrentPage.Name;
            labelPageUrl.Text = PageFileName(currentPage);
            panelHeader.BackgroundImage = headerImages[colour];
            flowLayoutPanelMenu.BackgroundImage = colourBarImages[colour];
            // Each assignment raises the box's TextChanged, which stores the same value back.
            textBoxTitle.Text = project.Title;
            textBoxContent1.Text = CurrentPage.Content[0];
            textBoxContent2.Text = CurrentPage.Content[1];
            textBoxFooter.Text = project.Footer;
            textBoxContent2.Visible = CurrentPage.Multiple;
            foreach (TextBox textBox in new[] { textBoxTitle, textBoxContent1, textBoxContent2, textBoxFooter })
            {
                // Preview only makes the four boxes read-only; the page keeps the same look.
                textBox.ReadOnly = preview;
            }
            // Sizes: 20 for the title, 11 for menu and content, 10 for the footer.
            panelHeader.Font = new Font(project.Fonts[0], 20);
            flowLayoutPanelMenu.Font = new Font(project.Fonts[1], 11);
            panelBody.Font = new Font(project.Fonts[2], 11);
            panelFooter.Font = new Font(project.Fonts[3], 10);
            for (int i = 0; i < comboBoxFonts.Length; i++)
            {
                // A changed selection raises the combo box handler, which stores the same font and
                // runs RefreshEditor again; each nested run finds one more box already set, so the
                // nesting ends.
                comboBoxFonts[i].SelectedItem = project.Fonts[i];
            }
            // Menu labels and page rows are rebuilt from scratch so they match project.Pages after
            // any add or rename.
            flowLayoutPanelMenu.Controls.Clear();
            panelPageRows.Controls.Clear();
            for (int i = 0; i < project.Pages.Count; i++)
            {
                // A copy for the lambdas below; capturing i itself would hand every button the
                // final count, an index past the end.
                int index = i;
                flowLayoutPanelMenu.Controls.Add(new Label { Text = project.Pages[i].Name, AutoSize = true, ForeColor = Color.White, BackColor = Color.Transparent });
                AddButton(panelPageRows, "buttonPage" + i, project.Pages[i].Name, 0, 34 * i, 130, 30, (s, e) => { currentPage = index; RefreshEditor(); });
                AddButton(panelPageRows, "buttonRenamePage" + i, "Rename", 135, 34 * i, 70, 30, (s, e) => RenamePage(index));
            }
            foreach (Panel panel in new[] { panelThemeSettings, panelFontSettings, panelPages })
            {
                // Only the panel chosen through ToggleSettingsPanel shows; null hides all three.
                panel.Visible = panel == openSettingsPanel;
            }
            labelMessage.Visible = false;
            // Last, once preview, openSettingsPanel and the page layout hold their new values,
            // because the selected images are read from them.
            RefreshSelection();
        }

        private void ShowEditor()
        {
            // Starts on the first page in edit mode with no settings panel, refreshed before
            // showing so the screen appears already filled.
            currentPage = 0;
            preview = false;
            openSettingsPanel = null;
            RefreshEditor();
            ShowScreen(panelEditor);
        }

        private void ToggleSettingsPanel(Panel panel)
        {
            // A second click on the same side-bar button closes its panel; another button swaps in
            // its own.
            openSettingsPanel = openSettingsPanel == panel ? null : panel;
            RefreshEditor();
        }

        private void buttonNewProject_Click(object sender, EventArgs e)
        {
            // Clears the name and the theme choice, so every new project needs the theme button
            // clicked again.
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
            // Checks run in order and stop at the first failure: empty name, a character not
            // allowed in file names, then no theme.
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
                // The title starts as the project name; File resolves to Projects/<name>.wdp under
                // the working directory, and the folder is only created on save.
                project = new Project { Name = name, Title = name, File = Path.GetFullPath(Path.Combine("Projects", name + ".wdp")) };
                // Every project starts with one page, Home, which exports as index.html.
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

        private static string HtmlText(string text)
        {
            // Encodes HTML characters first, then turns each line break into <br>: "a<b" CRLF "c"
            // becomes "a&lt;b<br>\nc". CRLF is folded to LF first so one break gives one <br>.
            return WebUtility.HtmlEncode(text).Replace("\r\n", "\n").Replace("\n", "<br>\n");
        }

        // Writes the site into a folder named after the project, beside its project file.
        private void buttonExportSite_Click(object sender, EventArgs e)
        {
            // For project "Site" saved as Projects/Site.wdp the site goes to Projects/Site;
            // CreateDirectory also makes missing parents and does nothing if the folder exists.
            string folder = Path.Combine(Path.GetDirectoryName(project.File), project.Name);
            Directory.CreateDirectory(folder);
            // The lower-case colour name goes straight into the CSS background, and fonts 0 to 3
            // fill header, nav, main and footer; doubled braces are literal braces in
            // string.Format.
            File.WriteAllText(Path.Combine(folder, "style.css"), string.Format("header, nav {{ background: {0}; color: white; padding: 10px; }}\nheader {{ font-family: '{1}'; }}\nnav {{ font-family: '{2}'; }}\nnav a {{ color: white; margin: 10px; }}\nmain {{ display: flex; font-family: '{3}'; }}\nmain div {{ flex: 1; padding: 10px; }}\nfooter {{ font-family: '{4}'; }}\n", project.Colour, project.Fonts[0], project.Fonts[1], project.Fonts[2], project.Fonts[3]));
            // One menu, linking every page by its export file name, shared by all pages.
            string menu = string.Concat(project.Pages.Select((page, i) => "<a href=\"" + PageFileName(i) + "\">" + HtmlText(page.Name) + "</a>"));
            for (int i = 0; i < project.Pages.Count; i++)
            {
                Page page = project.Pages[i];
                // A single-layout page exports only its first content box, a multiple one both,
                // side by side as flex columns.
                string columns = string.Concat(page.Content.Take(page.Multiple ? 2 : 1).Select(content => "<div>" + HtmlText(content) + "</div>\n"));
                // Each page's title reads "project title - page name"; files from an earlier
                // export of the same names are overwritten.
                File.WriteAllText(Path.Combine(folder, PageFileName(i)), string.Format("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>{0} - {1}</title>\n<link rel=\"stylesheet\" href=\"style.css\">\n</head>\n<body>\n<header><h1>{0}</h1></header>\n<nav>{2}</nav>\n<main>\n{3}</main>\n<footer>{4}</footer>\n</body>\n</html>\n", HtmlText(project.Title), HtmlText(page.Name), menu, columns, HtmlText(project.Footer)));
            }
            ShowMessage("Site exported to " + folder + ".");
        }

        private void buttonSaveProject_Click(object sender, EventArgs e)
        {
            // One line a value; backslashes and line breaks are escaped so that content keeps its lines.
            var lines = new List<string> { ProjectFileHeader, "name=" + project.Name, "theme=" + project.Theme, "colour=" + project.Colour, "title=" + project.Title, "footer=" + project.Footer, "fonts=" + string.Join(",", project.Fonts) };
            // Each page writes its four lines in a fixed order, "page" first, since ReadProject
            // attaches layout and content lines to the last page read.
            foreach (Page page in project.Pages)
            {
                lines.AddRange(new[] { "page=" + page.Name, "layout=" + (page.Multiple ? "multiple" : "single"), "content1=" + page.Content[0], "content2=" + page.Content[1] });
            }
            // Makes the Projects folder on first save.
            Directory.CreateDirectory(Path.GetDirectoryName(project.File));
            // Backslashes are doubled before \r and \n are written, otherwise those new
            // backslashes would be doubled too. Example: content a\b, a line break, then c is
            // written on one line as a\\b\r\nc.
            File.WriteAllLines(project.File, lines.Select(line => line.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n")));
            AddRecent(project.File);
            ShowMessage("Project saved to " + project.File + ".");
        }

        // Reads a project file; null when it is not one.
        private static Project ReadProject(string path)
        {
            string[] lines = File.ReadAllLines(path);
            // An empty file, or one whose first line is not the header, is not a project.
            if (lines.Length == 0 || lines[0] != ProjectFileHeader)
            {
                return null;
            }
            var read = new Project { File = path };
            foreach (string line in lines.Skip(1))
            {
                // Splits at the first '=', so values may hold '='; a line without one gets key ""
                // and rejects the file.
                int split = line.IndexOf('=');
                string key = split < 0 ? "" : line.Substring(0, split);
                // Reverses the save escaping: \n and \r become line breaks, and any other
                // backslash pair gives its second character, so \\ gives \.
                string value = Regex.Replace(line.Substring(split + 1), @"\\(.)", match => match.Value == "\\n" ? "\n" : match.Value == "\\r" ? "\r" : match.Groups[1].Value);
                // The page that layout and content lines apply to; null before the first "page"
                // line, and such lines then fall to default and reject the file.
                Page page = read.Pages.LastOrDefault();
                switch (key)
                {
                    case "name": read.Name = value; break;
                    case "theme": read.Theme = value; break;
                    case "colour": read.Colour = value; break;
                    case "title": read.Title = value; break;
                    case "footer": read.Footer = value; break;
                    case "fonts": read.Fonts = value.Split(','); break;
                    case "page": read.Pages.Add(new Page { Name = value }); break;
                    case "layout" when page != null: page.Multiple = value == "multiple"; break;
                    case "content1" when page != null: page.Content[0] = value; break;
                    case "content2" when page != null: page.Content[1] = value; break;
                    // Any unknown key, including a blank line, rejects the file.
                    default: return null;
                }
            }
            // Accepts only a file with a name, at least one page, exactly four fonts and a known
            // lower-case colour, so RefreshEditor's indexes stay in range.
            return read.Name != null && read.Pages.Count > 0 && read.Fonts.Length == 4 && ColourIndex(read.Colour) >= 0 ? read : null;
        }

        private void OpenProject(string path)
        {
            Project opened = File.Exists(path) ? ReadProject(path) : null;
            if (opened == null)
            {
                // A missing file and a file that is not a project get different messages; the
                // current project is left unchanged.
                ShowMessage((File.Exists(path) ? "Not a Website Developer project: " : "Project file not found: ") + path);
                return;
            }
            project = opened;
            // Only a path that opened reaches the recent list.
            AddRecent(path);
            ShowEditor();
        }

        private static List<string> ReadRecent()
        {
            // A missing recent.txt gives an empty list; blank lines are dropped.
            return File.Exists(RecentFileName) ? File.ReadAllLines(RecentFileName).Where(line => line != "").ToList() : new List<string>();
        }

        // Puts a project file at the top of the recent list, which keeps the newest five.
        private static void AddRecent(string path)
        {
            List<string> recent = ReadRecent();
            // Remove and Insert move an existing entry to the top instead of repeating it, and
            // Take(5) drops the oldest; entries compare as exact strings.
            recent.Remove(path);
            recent.Insert(0, path);
            File.WriteAllLines(RecentFileName, recent.Take(5));
        }

        private void RefreshRecent()
        {
            panelRecent.Controls.Clear();
            List<string> recent = ReadRecent();
            // At most five rows, each 36 high, so five fill 180 of the panel's 190.
            for (int i = 0; i < recent.Count && i < 5; i++)
            {
                string path = recent[i];
                // The path copied per iteration is what the row's click opens; the row shows the
                // file name, then the full path.
                Button row = AddButton(panelRecent, "buttonRecent" + i, Path.GetFileNameWithoutExtension(path) + "    " + path, 0, 36 * i, 500, 34, (s, e) => OpenProject(path));
                row.Image = new Bitmap(recentFileIcon, 24, 24);
                row.ImageAlign = row.TextAlign = ContentAlignment.MiddleLeft;
                row.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        private void buttonCloseProject_Click(object sender, EventArgs e)
        {
            // The project is dropped without saving; the next one comes through Create or
            // OpenProject.
            project = null;
            ShowScreen(panelMainMenu);
        }

        private void buttonLoadProject_Click(object sender, EventArgs e)
        {
            // Made first so the dialog opens in an existing folder.
            Directory.CreateDirectory("Projects");
            using (var dialog = new OpenFileDialog { InitialDirectory = Path.GetFullPath("Projects"), Filter = "Website Developer projects (*.wdp)|*.wdp" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProject(dialog.FileName);
                }
            }
        }

        // Shows a message and answers false when the name is empty or another page has it.
        private bool CheckPageName(string name, int index)
        {
            // The page at index is left out, so renaming a page to its own name or a case change
            // passes, and -1 compares against every page; case is ignored, so "home" is taken by
            // "Home".
            bool taken = project.Pages.Where((page, i) => i != index).Any(page => string.Equals(page.Name, name, StringComparison.OrdinalIgnoreCase));
            if (name == "" || taken)
            {
                ShowMessage(name == "" ? "Please enter a page name." : "Another page is already named " + name + ".");
            }
            return name != "" && !taken;
        }

        private void buttonAddPage_Click(object sender, EventArgs e)
        {
            string name = textBoxPageName.Text.Trim();
            if (CheckPageName(name, -1))
            {
                // The new page takes the layout chosen in the pages panel and becomes the current
                // page.
                project.Pages.Add(new Page { Name = name, Multiple = newPageMultiple });
                currentPage = project.Pages.Count - 1;
                // Cleared only on success, so a rejected name stays for correction.
                textBoxPageName.Text = "";
                RefreshEditor();
            }
        }

        private void RenamePage(int index)
        {
            // Rename reads the shared page-name box above the Add Page button, not the row.
            string name = textBoxPageName.Text.Trim();
            if (CheckPageName(name, index))
            {
                project.Pages[index].Name = name;
                textBoxPageName.Text = "";
                RefreshEditor();
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows the first topic by clicking its button, found by Name: the title with spaces
            // removed.
            ShowScreen(panelHelp);
            ((Button)panelHelp.Controls["buttonHelpNewProject"]).PerformClick();
        }

        /// <summary>
        /// Returns to the screen help was opened from, menu or editor, without refreshing it.
        /// </summary>
        private void buttonHelpClose_Click(object sender, EventArgs e) => ShowScreen(currentScreen);
    }
}
