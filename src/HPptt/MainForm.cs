/*
 * Provides a small lookup window that finds places by postal code or by name and shows the matches
 * as code and name rows. Typing in the search box decides whether Search is allowed and which
 * characters are accepted, and Enter, the button and Escape share the same search and clear
 * handlers. The list's background colour acts as shared state: Window means it holds results from
 * the last search, and Control means it is empty and waiting. Captions are re-translated whenever
 * the language option changes. Column widths are saved to the registry on deactivation and
 * restored on activation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HPptt {
    public class MainForm : Form {
        private System.ComponentModel.IContainer components;
        private MainMenu mnu;
        private TextBox txtSearchText;
        private ListView lsvResults;
        private ColumnHeader lsvResults_colPostalCode;
        private ColumnHeader lsvResults_colCity;
        private MenuItem mnuNew;
        private MenuItem mnuTools;
        private MenuItem mnuHelp;
        private MenuItem mnuHelpAbout;
        private Button btnSearch;
        private MenuItem mnuToolsLanguage;
        private MenuItem mnuToolsLanguageEn;
        private MenuItem mnuToolsLanguageHr;

        /// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Builds the menu, search box, button and list. Search starts disabled and the list starts
		/// in the Control colour, matching the empty state that the TextChanged handler expects.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mnu = new System.Windows.Forms.MainMenu();
            this.mnuNew = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuToolsLanguage = new System.Windows.Forms.MenuItem();
            this.mnuToolsLanguageEn = new System.Windows.Forms.MenuItem();
            this.mnuToolsLanguageHr = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.lsvResults = new System.Windows.Forms.ListView();
            this.lsvResults_colPostalCode = new System.Windows.Forms.ColumnHeader();
            this.lsvResults_colCity = new System.Windows.Forms.ColumnHeader();
            this.btnSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mnu
            // 
            this.mnu.MenuItems.Add(this.mnuNew);
            this.mnu.MenuItems.Add(this.mnuTools);
            this.mnu.MenuItems.Add(this.mnuHelp);
            // 
            // mnuNew
            // 
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.MenuItems.Add(this.mnuToolsLanguage);
            this.mnuTools.Text = "&Tools";
            this.mnuTools.Popup += new System.EventHandler(this.mnuTools_Popup);
            // 
            // mnuToolsLanguage
            // 
            this.mnuToolsLanguage.MenuItems.Add(this.mnuToolsLanguageEn);
            this.mnuToolsLanguage.MenuItems.Add(this.mnuToolsLanguageHr);
            this.mnuToolsLanguage.Text = "&Language";
            // 
            // mnuToolsLanguageEn
            // 
            this.mnuToolsLanguageEn.Text = "&English";
            this.mnuToolsLanguageEn.Click += new System.EventHandler(this.mnuToolsLanguageEn_Click);
            // 
            // mnuToolsLanguageHr
            // 
            this.mnuToolsLanguageHr.Text = "&Hrvatski";
            this.mnuToolsLanguageHr.Click += new System.EventHandler(this.mnuToolsLanguageHr_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.MenuItems.Add(this.mnuHelpAbout);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Text = "&About...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // txtSearchText
            // 
            this.txtSearchText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearchText.Location = new System.Drawing.Point(3, 3);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(154, 21);
            this.txtSearchText.TabIndex = 0;
            this.txtSearchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchText_KeyPress);
            this.txtSearchText.TextChanged += new System.EventHandler(this.txtSearchText_TextChanged);
            // 
            // lsvResults
            // 
            this.lsvResults.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.lsvResults.BackColor = System.Drawing.SystemColors.Control;
            this.lsvResults.Columns.Add(this.lsvResults_colPostalCode);
            this.lsvResults.Columns.Add(this.lsvResults_colCity);
            this.lsvResults.FullRowSelect = true;
            this.lsvResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvResults.Location = new System.Drawing.Point(3, 30);
            this.lsvResults.Name = "lsvResults";
            this.lsvResults.Size = new System.Drawing.Size(234, 235);
            this.lsvResults.TabIndex = 2;
            this.lsvResults.View = System.Windows.Forms.View.Details;
            // 
            // lsvResults_colPostalCode
            // 
            this.lsvResults_colPostalCode.Text = "Code";
            this.lsvResults_colPostalCode.Width = 60;
            // 
            // lsvResults_colCity
            // 
            this.lsvResults_colCity.Text = "City";
            this.lsvResults_colCity.Width = 120;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(162, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 21);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "&Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lsvResults);
            this.Controls.Add(this.txtSearchText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mnu;
            this.Name = "MainForm";
            this.Text = "HPptt";
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        public MainForm() {
            this.InitializeComponent();
        }

        private void txtSearchText_TextChanged(object sender, EventArgs e) {
            // Any edit clears the results of the previous search so they never sit beside text
            // they no longer match.
            if (this.lsvResults.BackColor == SystemColors.Window) {
                this.lsvResults.Items.Clear();
                this.lsvResults.BackColor = SystemColors.Control;
            }

            string searchText = this.txtSearchText.Text;
            if (searchText.Length == 0) {
                this.btnSearch.Enabled = false;
                return;
            }

            // A leading digit means a postal code, which must be exactly 5 characters: "10000"
            // enables Search, "1000" does not. Otherwise a name needs at least 3 characters, so
            // "Zag" enables Search.
            if (Char.IsDigit(searchText[0])) {
                if (searchText.Length == 5)
                    this.btnSearch.Enabled = true;
                else
                    this.btnSearch.Enabled = false;
            } else {
                if (searchText.Length >= 3)
                    this.btnSearch.Enabled = true;
                else
                    this.btnSearch.Enabled = false;
            }
        }

        private void txtSearchText_KeyPress(object sender, KeyPressEventArgs e) {
            string searchText = this.txtSearchText.Text;
            // Once the first character fixes the kind of search, later keys of the other kind are
            // dropped: with "10" in the box, typing "a" is blocked. Control keys such as Backspace
            // always pass. Typing at position 0 is not filtered, so the first character can still
            // be replaced.
            if ((searchText.Length > 0) && (char.IsControl(e.KeyChar) == false) && (this.txtSearchText.SelectionStart != 0)) {
                if (Char.IsDigit(searchText[0])) {
                    if (Char.IsDigit(e.KeyChar) == false)
                        e.Handled = true;
                } else {
                    if (Char.IsDigit(e.KeyChar) == true)
                        e.Handled = true;
                }
            }

            // Enter only searches while the button is enabled, so it follows the same length rules
            // as a click.
            if ((e.KeyChar == (char)Keys.Enter) && (this.btnSearch.Enabled)) {
                this.btnSearch_Click(null, null);
                e.Handled = true;
            }
            if (e.KeyChar == (char)Keys.Escape) {
                // Clearing the text raises TextChanged, which disables Search and empties the
                // list.
                this.mnuNew_Click(null, null);
                e.Handled = true;
            }
        }

        private void mnuNew_Click(object sender, EventArgs e) {
            this.txtSearchText.Text = "";
            this.txtSearchText.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            this.lsvResults.BeginUpdate();
            this.lsvResults.Items.Clear();
            this.lsvResults.BackColor = SystemColors.Window;
            // The trimmed text's first character picks the query. A digit sends it as the postal
            // code in the second argument; anything else sends it as the name in the first.
            string searchText = this.txtSearchText.Text.Trim();

            Medo.Hr.City[] cities = null;
            if (searchText.Length > 0) {
                if (Char.IsDigit(searchText[0]))
                    cities = Medo.Hr.Cities.GetCities(null, searchText);
                else
                    cities = Medo.Hr.Cities.GetCities(searchText, null);
            }

            if (cities != null) {
                // The list is marked as holding results even when nothing matched, so the next
                // edit still resets it.
                this.lsvResults.BackColor = SystemColors.Window;
                for (int i = 0; i < cities.Length; i++) {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Tag = cities[i];
                    lvi.Text = cities[i].PostalCode;
                    lvi.SubItems.Add(cities[i].Name);
                    this.lsvResults.Items.Add(lvi);
                }
            }

            this.lsvResults.EndUpdate();

            Cursor.Hide();
            Cursor.Current = Cursors.Default;
        }

        private void MainForm_Load(object sender, EventArgs e) {
            // Also called with null arguments by the language handlers to re-translate every
            // caption. The two language items keep their own fixed names so they stay recognisable
            // in either language.
            string lang = Options.LanguageString;
            this.btnSearch.Text = AssemblyHelper.GetTranslated("&Search", "&Traži", lang);
            this.lsvResults_colPostalCode.Text = AssemblyHelper.GetTranslated("Code", "Broj", lang);
            this.lsvResults_colCity.Text = AssemblyHelper.GetTranslated("City", "Mjesto", lang);
            this.mnuNew.Text = AssemblyHelper.GetTranslated("&New", "&Novo", lang);
            this.mnuTools.Text = AssemblyHelper.GetTranslated("&Tools", "&Alati", lang);
            this.mnuToolsLanguage.Text = AssemblyHelper.GetTranslated("&Language", "&Jezik", lang);
            this.mnuToolsLanguageEn.Text = "&English";
            this.mnuToolsLanguageHr.Text = "&Hrvatski";
            this.mnuHelp.Text = AssemblyHelper.GetTranslated("&Help", "&Pomoć", lang);
            this.mnuHelpAbout.Text = AssemblyHelper.GetTranslated("&About...", "&O programu...", lang);
        }

        private void mnuToolsLanguageEn_Click(object sender, EventArgs e) {
            Options.LanguageString = "en";
            this.MainForm_Load(null, null);
        }

        private void mnuToolsLanguageHr_Click(object sender, EventArgs e) {
            Options.LanguageString = "hr";
            this.MainForm_Load(null, null);
        }

        private void mnuTools_Popup(object sender, EventArgs e) {
            // Any language string starting with "hr" checks the second item; every other value
            // checks English.
            if (Options.LanguageString.StartsWith("hr")) {
                this.mnuToolsLanguageEn.Checked = false;
                this.mnuToolsLanguageHr.Checked = true;
            } else {
                this.mnuToolsLanguageEn.Checked = true;
                this.mnuToolsLanguageHr.Checked = false;
            }
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e) {
            // The using block disposes the About form once its dialog closes.
            using (Form f = new AboutForm()) {
                f.ShowDialog();
            }
        }

        private void MainForm_Deactivate(object sender, EventArgs e) {
            // Widths are saved each time the form loses focus, so changes made by dragging a
            // column are kept.
            Medo.Configuration.Registry.Write("HKCU\\Software\\dorrovo\\HPptt", "ListView_Column[PostalCode]", this.lsvResults_colPostalCode.Width);
            Medo.Configuration.Registry.Write("HKCU\\Software\\dorrovo\\HPptt", "ListView_Column[City]", this.lsvResults_colCity.Width);
        }

        private void MainForm_Activated(object sender, EventArgs e) {
            // The current width is the fallback, so before anything is saved the columns keep
            // their designer widths of 60 and 120.
            this.lsvResults_colPostalCode.Width = Medo.Configuration.Registry.Read("HKCU\\Software\\dorrovo\\HPptt", "ListView_Column[PostalCode]", this.lsvResults_colPostalCode.Width);
            this.lsvResults_colCity.Width = Medo.Configuration.Registry.Read("HKCU\\Software\\dorrovo\\HPptt", "ListView_Column[City]", this.lsvResults_colCity.Width);
        }

    }

}
