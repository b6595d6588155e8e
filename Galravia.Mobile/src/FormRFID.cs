/*
 * Reads RFID tags. The reader is opened on the port stored in the registry, its inventory is
 * listed in listView_Result and it is closed again. Tamam and Vazgeç set DialogResult, which
 * closes the modal form. The list is public so the owner can read the tags afterwards.
 */
using System;
using System.Windows.Forms;
using PocketRegistry;
using RFID_UHF_Net;

namespace RFIDGalravia
{
    /// <summary>
    /// RFID okuma: okuyucunun (pocketpc\CERegistry\RFIDPORT) erişimindeki etiketler listelenir, Tamam ile döner.
    /// </summary>
    public class FormRFID : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public FormRFID()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UhfReader okuyucu = new UhfReader();
            // If the port cannot be opened, a message is shown and the previous list is left
            // unchanged.
            if (!okuyucu.Open(CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\RFIDPORT", "StringValue")))
            {
                MessageBox.Show("RFID okuyucu açılamadı.", "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            listView_Result.Items.Clear();
            // Each string from Inventory becomes one list item; the list is cleared first, so only
            // the latest read is shown.
            foreach (string etiket in okuyucu.Inventory())
                listView_Result.Items.Add(etiket);
            okuyucu.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
            this.listView_Result = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView_Result
            // 
            this.listView_Result.Columns.Add(this.columnHeader1);
            this.listView_Result.Location = new System.Drawing.Point(3, 3);
            this.listView_Result.Name = "listView_Result";
            this.listView_Result.Size = new System.Drawing.Size(234, 258);
            this.listView_Result.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Etiket";
            this.columnHeader1.Width = 220;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 266);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Oku";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(165, 266);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Tamam";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(87, 266);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(72, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Vazgeç";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // FormRFID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.listView_Result);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Name = "FormRFID";
            this.Text = "RFID Okuma";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Public so code holding the form can read the listed tags after it closes.
        /// </summary>
        public System.Windows.Forms.ListView listView_Result;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
    }
}
