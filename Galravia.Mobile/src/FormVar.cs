/*
 * Shows the variants of one item and hands back the chosen one. The constructor fills dataGrid1
 * with the LOGICALREF, CODE and NAME of each VARIANT row for itemRef. Tamam copies the current
 * row's LOGICALREF into ReturnSelVarValue and closes with OK, and Vazgeç closes with Cancel,
 * leaving it null.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Galravia.Mobile
{
    /// <summary>
    /// Malzemenin varyantları: seçilen varyant Tamam ile ReturnSelVarValue'ya yazılır.
    /// </summary>
    public class FormVar : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        public int? ReturnSelVarValue { get; private set; }

        public FormVar(int itemRef)
        {
            InitializeComponent();
            dataGrid1.DataSource = Form1.mydll.GetDataTable("SELECT LOGICALREF, CODE, NAME FROM VARIANT WITH (NOLOCK) WHERE ITEMREF=@p1 ORDER BY CODE",
                new SqlCeParameter("@p1", SqlDbType.Int) { Value = itemRef });
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)dataGrid1.DataSource;
            // With no variants Tamam does nothing: the form stays open and ReturnSelVarValue stays
            // null.
            if (dt.Rows.Count == 0)
                return;
            // The cast needs LOGICALREF to come back as Int32; any other boxed type throws
            // InvalidCastException.
            ReturnSelVarValue = (int)dt.Rows[dataGrid1.CurrentCell.RowNumber]["LOGICALREF"];
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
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
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.Location = new System.Drawing.Point(3, 3);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(234, 258);
            this.dataGrid1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(165, 266);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Tamam";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(87, 266);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Vazgeç";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FormVar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Name = "FormVar";
            this.Text = "Varyant";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
