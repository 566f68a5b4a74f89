/*
 * Shows an about dialog with the program's name and version, translated captions and a short help
 * text. Both the translation and the help text depend on Options.LanguageString.
 * InitializeComponent, called from the constructor, creates the controls with English default
 * captions and wires the Load and Click handlers. AboutForm_Load then overwrites those captions,
 * so it must run after the controls exist.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;

namespace HPptt {
    public class AboutForm : Form {
        private System.Windows.Forms.Label lblAuthorC;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtHelp;
        private System.Windows.Forms.LinkLabel lnkEmail;
        private System.Windows.Forms.Label lblWebC;
        private System.Windows.Forms.Label lblEmailC;
        private System.Windows.Forms.LinkLabel lnkWeb;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.Label lblVersion;


        public AboutForm() {
            InitializeComponent();
        }


        /// <summary>
        /// Passes a mailto URI with an empty argument string, so the shell's default mail handler
        /// receives it.
        /// </summary>
        private void lnkEmail_Click(object sender, System.EventArgs e) {
            Process.Start("mailto:contact@author.example?subject=HPptt (PPC)", "");
        }


        private void lnkWeb_Click(object sender, System.EventArgs e) {
            Process.Start("http://www.author.example/page=ppc_hpptt", "");
        }


        private void AboutForm_Load(object sender, System.EventArgs e) {
            string strVersion;
            int intBeta;
            string strLocale;
            StringBuilder sbMessage;

            // Minor is padded to two digits, so version 1.5 displays as "1.05".
            strVersion = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString("0") + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString("00");
            // A build number below 1000 marks a beta: build 250 gives 250 / 100 = 2, so the suffix
            // is "(beta 2)". Build 50 gives 0 and adds no suffix, and build 1200 skips this check
            // entirely.
            if (Assembly.GetExecutingAssembly().GetName().Version.Build < 1000) {
                intBeta = Assembly.GetExecutingAssembly().GetName().Version.Build / 100;
                if (intBeta != 0) {
                    strVersion = strVersion + " (beta " + intBeta.ToString() + ")";
                }
            }
            this.lblVersion.Text = Assembly.GetExecutingAssembly().GetName().Name + " " + strVersion;

            strLocale = Options.LanguageString;

            // Each call passes the English text, its alternative and the locale; the result
            // replaces the English caption set in InitializeComponent.
            this.lblAuthorC.Text = AssemblyHelper.GetTranslated("Author:", "Autor:", strLocale);
            this.lblEmailC.Text = AssemblyHelper.GetTranslated("E-mail:", "E-mail:", strLocale);
            this.lblWebC.Text = AssemblyHelper.GetTranslated("Web:", "Stranica:", strLocale);

            sbMessage = new StringBuilder();

            // Paragraphs are joined with CRLF because the multiline TextBox needs that line break.
            sbMessage.Append(AssemblyHelper.GetTranslated("All that is needed in order perform a search is to input either five digit postal code or at least threee letters from city name.", "Sve što vam treba za pretragu je pet znamenki poštanskog broja ili barem tri slova iz naziva mjesta.", strLocale) + "\r\n");
            sbMessage.Append("\r\n");

            sbMessage.Append(AssemblyHelper.GetTranslated("More advanced users will find that any Regular Expression will do also.", "Napredniji korisnici će uočiti da su Regular Expression izrazi također podržani.", strLocale) + "\r\n");
            sbMessage.Append("\r\n");

            sbMessage.Append(AssemblyHelper.GetTranslated("Current data is taken from Croatian Post Office database with date of 05/19/2006.", "Trenutni podaci su preuzeti iz popisa Hrvatskih pošta s datumom 19.05.2006.", strLocale) + "\r\n");

            this.txtHelp.Text = sbMessage.ToString();
        }


        protected override void Dispose(bool disposing) {
            // Child components are released only on an explicit Dispose, not from finalization.
            if (disposing)
                if (components != null) {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The tab indexes are 1, 3 and 8, so tab order follows those numbers, not the layout.
        /// </summary>
        private void InitializeComponent() {
            this.lblAuthorC = new System.Windows.Forms.Label();
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.lnkEmail = new System.Windows.Forms.LinkLabel();
            this.lblWebC = new System.Windows.Forms.Label();
            this.lblEmailC = new System.Windows.Forms.Label();
            this.lnkWeb = new System.Windows.Forms.LinkLabel();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // lblAuthorC
            this.lblAuthorC.Location = new System.Drawing.Point(3, 26);
            this.lblAuthorC.Name = "lblAuthorC";
            this.lblAuthorC.Size = new System.Drawing.Size(68, 18);
            this.lblAuthorC.Text = "Author:";

            // txtHelp
            this.txtHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtHelp.Location = new System.Drawing.Point(3, 83);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHelp.Size = new System.Drawing.Size(234, 208);
            this.txtHelp.TabIndex = 1;

            // lnkEmail
            this.lnkEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lnkEmail.Location = new System.Drawing.Point(77, 44);
            this.lnkEmail.Name = "lnkEmail";
            this.lnkEmail.Size = new System.Drawing.Size(160, 18);
            this.lnkEmail.TabIndex = 3;
            this.lnkEmail.Text = "contact@author.example";
            this.lnkEmail.Click += new System.EventHandler(this.lnkEmail_Click);

            // lblWebC
            this.lblWebC.Location = new System.Drawing.Point(3, 62);
            this.lblWebC.Name = "lblWebC";
            this.lblWebC.Size = new System.Drawing.Size(68, 18);
            this.lblWebC.Text = "Web:";

            // lblEmailC
            this.lblEmailC.Location = new System.Drawing.Point(3, 44);
            this.lblEmailC.Name = "lblEmailC";
            this.lblEmailC.Size = new System.Drawing.Size(68, 18);
            this.lblEmailC.Text = "E-mail:";

            // lnkWeb
            this.lnkWeb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lnkWeb.Location = new System.Drawing.Point(77, 62);
            this.lnkWeb.Name = "lnkWeb";
            this.lnkWeb.Size = new System.Drawing.Size(160, 18);
            this.lnkWeb.TabIndex = 8;
            this.lnkWeb.Text = "http://www.author.example";
            this.lnkWeb.Click += new System.EventHandler(this.lnkWeb_Click);

            // lblAuthor
            this.lblAuthor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAuthor.Location = new System.Drawing.Point(77, 26);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(160, 18);
            this.lblAuthor.Text = "Sample Author";

            // lblVersion
            this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblVersion.Location = new System.Drawing.Point(3, 2);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(234, 16);
            this.lblVersion.Text = "-";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // AboutForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAuthor);
            this.Controls.Add(this.lnkWeb);
            this.Controls.Add(this.lblEmailC);
            this.Controls.Add(this.lblWebC);
            this.Controls.Add(this.lnkEmail);
            this.Controls.Add(this.txtHelp);
            this.Controls.Add(this.lblAuthorC);
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Text = "HPptt";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
        }
    }
}
