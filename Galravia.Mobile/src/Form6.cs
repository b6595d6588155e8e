/*
 * Lists the saved documents of the module chosen in Form1.AppModule. BaslikTablosu maps module
 * numbers to a header table, and the load handler fills the grid from it. Printing passes the
 * selected document to Form14 through Form1's static fields. New documents are entered in a Form11
 * dialog that carries this form's title.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Galravia.Mobile
{
    /// <summary>
    /// Belge ekranı: Form1'in seçtiği modülün (Form1.AppModule) kayıtlı belgeleri listelenir; yeni belge Form11 ile
    /// girilir, seçilen belge Form14 ile yazdırılır.
    /// </summary>
    public class Form6 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public Form6()
        {
            InitializeComponent();
        }

        /// <summary>Modülün belge başlık tablosu, Form14'teki gibi; başka modüllerde boş.</summary>
        private static string BaslikTablosu(byte modul)
        {
            switch (modul)
            {
                case 2:
                case 3:
                case 4:
                    // Modules 2–4 share one table, as do 11 and 12.
                    return "STFICHE";
                case 11:
                case 12:
                    return "INVOICE";
                case 15:
                    return "ORFICHE";
                case 18:
                    return "KSLINES";
                case 19:
                    return "CLFICHE";
                case 20:
                    return "CSROLL";
            }
            // Any other module gets an empty name, so the grid stays unbound.
            return string.Empty;
        }

        private void Form6_Load(object sender, EventArgs e)
        {
            string tablo = BaslikTablosu(Form1.AppModule);
            if (tablo.Length != 0)
                dataGrid1.DataSource = Form1.mydll.GetDataTable("SELECT * FROM " + tablo + " WITH (NOLOCK) ORDER BY LOGICALREF");
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DataTable belgeler = dataGrid1.DataSource as DataTable;
            // Nothing is printed when the grid has no bound table or no rows.
            if (belgeler == null || belgeler.Rows.Count == 0)
                return;
            DataRow belge = belgeler.Rows[dataGrid1.CurrentCell.RowNumber];
            // These statics must be set before Form14 is created, because they are its only input
            // here.
            Form1.callref = (int)belge["LOGICALREF"];
            Form1.FormModule = Form1.AppModule;
            // TRCODE comes back boxed as a short and must be unboxed as short before narrowing to
            // byte; a direct byte cast would throw.
            Form1.FormDociden = (byte)(short)belge["TRCODE"];
            using (Form14 Frm14 = new Form14())
            {
                Frm14.ShowDialog();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using (Form11 Frm11 = new Form11())
            {
                // The entry form shows the same title as this list.
                Frm11.Text = Text;
                Frm11.ShowDialog();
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
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.Location = new System.Drawing.Point(3, 3);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(234, 258);
            this.dataGrid1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 266);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Yeni Belge";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(168, 266);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(65, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Kapat";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(97, 266);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(65, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Yazdır";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Form6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.MinimizeBox = false;
            this.Name = "Form6";
            this.Load += new System.EventHandler(this.Form6_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
    }
}
