/*
 * Login dialog. Tamam looks up BS_TERMINAL_USERS through the shared Form1.mydll with the trimmed
 * code and password, copies the matching row into the static Form1.userInfo and puts the button
 * text in Form1.basilanbtn before closing. A miss shows message 28 and keeps the dialog open.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Galravia.Mobile
{
    /// <summary>
    /// Kullanıcı girişi: kullanıcı kodu ve şifre doğruysa Form1.userInfo doldurulur.
    /// </summary>
    public class Form10 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public Form10()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both entries are trimmed and bound as parameters, so surrounding spaces never affect
            // the match.
            DataTable dt = Form1.mydll.GetDataTable("SELECT LOGICALREF, CODE, PASSWORD, USERNR FROM BS_TERMINAL_USERS WITH (NOLOCK) WHERE CODE=@p1 AND PASSWORD=@p2",
                new SqlCeParameter("@p1", SqlDbType.NVarChar) { Value = textBox1.Text.Trim() },
                new SqlCeParameter("@p2", SqlDbType.NVarChar) { Value = textBox2.Text.Trim() });
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show(Form1.mydll.MessageShow(28, Form1.Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // Only the password is cleared; the user code stays for the next try.
                textBox2.Text = string.Empty;
                return;
            }
            DataRow dr = dt.Rows[0];
            // The casts expect int, nvarchar and smallint columns, and any other stored type
            // throws InvalidCastException.
            Form1.userInfo.Id = (int)dr["LOGICALREF"];
            Form1.userInfo.Code = ((string)dr["CODE"]).Trim();
            Form1.userInfo.Pass = ((string)dr["PASSWORD"]).Trim();
            Form1.userInfo.userId = (short)dr["USERNR"];
            Form1.basilanbtn = button1.Text;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Vazgeç records its text only while no user code is set, so when Form1.userInfo.Code
            // is already filled, basilanbtn is left as it was.
            if (Form1.userInfo.Code == string.Empty)
                Form1.basilanbtn = button2.Text;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Kullanıcı";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(95, 58);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(135, 21);
            this.textBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "Şifre";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(95, 88);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(135, 21);
            this.textBox2.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(158, 125);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Tamam";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(80, 125);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Vazgeç";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form10
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.MinimizeBox = false;
            this.Name = "Form10";
            this.Text = "Kullanıcı Girişi";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
