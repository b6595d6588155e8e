/*
 * Activates the device. The MAC address returned by GetMacAdress is shown in textBox1. The entered
 * key is decrypted with Form1.desKey and Form1.desIv and must equal that text exactly. On a match
 * the key is written to the registry, activasyonOk is set and the form closes.
 */
using System;
using System.Windows.Forms;
using PocketRegistry;

namespace Galravia.Mobile
{
    /// <summary>
    /// Aktivasyon: cihazın MAC adresi gösterilir, girilen anahtar Form1'deki gibi Decrypt ile denetlenir.
    /// </summary>
    public class Form2 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays false when the form is closed any other way, so the caller can tell whether
        /// activation succeeded.
        /// </summary>
        public bool activasyonOk = false;

        public Form2()
        {
            InitializeComponent();
            textBox1.Text = Form1.GenelFunc.GetMacAdress();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The comparison is exact and case-sensitive against the untrimmed displayed text.
                if (Form1.mydll.Decrypt(textBox2.Text.Trim(), Form1.desKey, Form1.desIv) == textBox1.Text)
                {
                    // The registry write comes before the flag; if it throws, activasyonOk stays
                    // false and the error message is shown instead.
                    CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\ACTIVATIONKEY", "StringValue", textBox2.Text.Trim());
                    activasyonOk = true;
                    Close();
                    return;
                }
                MessageBox.Show("Aktivasyon anahtarı geçersiz.", "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Aktivasyon yapılamadı: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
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
            this.label1.Location = new System.Drawing.Point(10, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 20);
            this.label1.Text = "Cihaz MAC Adresi";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 62);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(220, 21);
            this.textBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 20);
            this.label2.Text = "Aktivasyon Anahtarı";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(10, 117);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(220, 21);
            this.textBox2.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(130, 150);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Aktive Et";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(10, 150);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Kapat";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Name = "Form2";
            this.Text = "Aktivasyon";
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
