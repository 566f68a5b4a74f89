/*
 * Drives MainForm through its real controls and menus, reaching controls by name and raising
 * protected On... handlers by reflection. All tests share the current user's HPptt registry key,
 * so parallel runs are turned off. Tests that need a known state delete the values they depend on
 * first. The language test depends on its first form storing a choice that the second form reads
 * back.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HPptt.Tests {
    public class MainFormTests {

        /// <summary>
        /// Creates the key if it is absent, so DeleteValue has a key to act on. Callers dispose the
        /// key.
        /// </summary>
        private static RegistryKey OpenSettings() {
            return Registry.CurrentUser.CreateSubKey("Software\\dorrovo\\HPptt");
        }

        /// <summary>
        /// Showing the form raises its Load event before any control is inspected.
        /// </summary>
        private static MainForm Open() {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Raises a protected On... method of a control, such as OnKeyPress, so its event handlers run.
        /// </summary>
        private static void Raise(object target, string method, EventArgs e) {
            // These flags also find protected methods inherited from Control, such as OnKeyPress.
            // A wrong name makes GetMethod return null.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        private static string[] Listed(MainForm form) {
            ListView list = (ListView)form.Controls["lsvResults"];
            string[] rows = new string[list.Items.Count];
            for (int i = 0; i < rows.Length; i++) {
                // Each row joins the item text and its second subitem, for example "21000 Split".
                rows[i] = list.Items[i].Text + " " + list.Items[i].SubItems[1].Text;
            }
            return rows;
        }

        [Fact]
        public void StartOpensWithIconAndSystemLanguageWhenNoneIsStored() {
            using (RegistryKey key = OpenSettings()) {
                // With no stored language, Options.LanguageString falls back to
                // CurrentUICulture.Name.
                key.DeleteValue("Language", false);
            }
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // hr-HR gives a name starting with "hr", which GetTranslated maps to the Croatian
            // captions. The finally block restores the thread's culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("hr-HR");
            try {
                using (MainForm form = Open()) {
                    Assert.NotNull(form.Icon);
                    Assert.Equal("&Traži", form.Controls["btnSearch"].Text);
                    Assert.Equal("&Novo", form.Menu.MenuItems[0].Text);
                }
            } finally {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void SearchListsCitiesByCodeByNameAndByRegularExpression() {
            using (MainForm form = Open()) {
                TextBox text = (TextBox)form.Controls["txtSearchText"];
                Button search = (Button)form.Controls["btnSearch"];

                text.Text = "2100";
                // A four-digit prefix leaves the search button disabled.
                Assert.False(search.Enabled);
                text.Text = "21000";
                search.PerformClick();
                Assert.Equal(new string[] { "21000 Split" }, Listed(form));

                text.Text = "gra";
                // Enter in the text box runs the same search as the button. "gra" matches inside
                // names regardless of case, as "Stari Grad" shows.
                Raise(text, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Contains("23210 Biograd na Moru", Listed(form));
                Assert.Contains("21460 Stari Grad", Listed(form));
                Assert.All(Listed(form), delegate(string row) { Assert.Contains("gra", row.ToLowerInvariant()); });

                // The leading ^ anchors the pattern, so only names that begin with "Sla" are
                // listed.
                text.Text = "^Sla";
                search.PerformClick();
                Assert.Equal(new string[] { "33520 Slatina", "35000 Slavonski Brod" }, Listed(form));

                // Escape (27) clears both the text and the result list.
                Raise(text, "OnKeyPress", new KeyPressEventArgs((char)27));
                Assert.Equal("", text.Text);
                Assert.Empty(Listed(form));
            }
        }

        [Fact]
        public void GetCitiesMatchesWholeCodesAndIgnoresCase() {
            // A partial code and an unmatched name both give empty arrays.
            Assert.Empty(Medo.Hr.Cities.GetCities(null, "2100"));
            Assert.Empty(Medo.Hr.Cities.GetCities("xyz", null));
            // Uppercase input still finds Zagreb, listed first with code 10000.
            Medo.Hr.City[] cities = Medo.Hr.Cities.GetCities("ZAGREB", null);
            Assert.Equal("10000", cities[0].PostalCode);
            Assert.Equal("Zagreb", cities[0].Name);
        }

        [Fact]
        public void LanguageMenuSwitchesCaptionsAndIsRemembered() {
            using (MainForm form = Open()) {
                // The path Tools > Language > second entry selects Croatian.
                form.Menu.MenuItems[1].MenuItems[0].MenuItems[1].PerformClick();
                Assert.Equal("&Traži", form.Controls["btnSearch"].Text);
                ListView list = (ListView)form.Controls["lsvResults"];
                Assert.Equal("Broj", list.Columns[0].Text);
                Assert.Equal("Mjesto", list.Columns[1].Text);
                Assert.Equal(new string[] { "&Novo", "&Alati", "&Pomoć" }, new string[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text, form.Menu.MenuItems[2].Text });
                // Raising Popup on Tools lets it refresh its check marks before they are read.
                Raise(form.Menu.MenuItems[1], "OnPopup", EventArgs.Empty);
                Assert.True(form.Menu.MenuItems[1].MenuItems[0].MenuItems[1].Checked);
            }
            // A new form must read the stored Croatian choice, and AboutForm follows it too.
            using (MainForm form = Open()) {
                Assert.Equal("&Alati", form.Menu.MenuItems[1].Text);
                using (Form about = new AboutForm()) {
                    about.Show();
                    Assert.Equal("Autor:", about.Controls["lblAuthorC"].Text);
                    Assert.Equal("Stranica:", about.Controls["lblWebC"].Text);
                    Assert.StartsWith("Sve što vam treba za pretragu", about.Controls["txtHelp"].Text);
                    Assert.Equal("HPptt 1.00", about.Controls["lblVersion"].Text);
                }

                // The first entry switches back to English and stores that choice for later tests.
                form.Menu.MenuItems[1].MenuItems[0].MenuItems[0].PerformClick();
                Assert.Equal("&Search", form.Controls["btnSearch"].Text);
                Assert.Equal("&Tools", form.Menu.MenuItems[1].Text);
                Raise(form.Menu.MenuItems[1], "OnPopup", EventArgs.Empty);
                Assert.True(form.Menu.MenuItems[1].MenuItems[0].MenuItems[0].Checked);
            }
        }

        [Fact]
        public void ColumnWidthWrittenOnDeactivateIsReadOnActivate() {
            using (RegistryKey key = OpenSettings()) {
                // Deleting the stored width ensures that 77 can only come from the first form's
                // write.
                key.DeleteValue("ListView_Column[PostalCode]", false);
            }
            using (MainForm form = Open()) {
                ((ListView)form.Controls["lsvResults"]).Columns[0].Width = 77;
                // Deactivate stores the column widths. The fresh form below restores them when
                // activated.
                Raise(form, "OnDeactivate", EventArgs.Empty);
            }
            using (MainForm form = Open()) {
                Raise(form, "OnActivated", EventArgs.Empty);
                Assert.Equal(77, ((ListView)form.Controls["lsvResults"]).Columns[0].Width);
            }
        }

    }
}
