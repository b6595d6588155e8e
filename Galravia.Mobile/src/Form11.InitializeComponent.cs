/*
 * Designer part of the Form11 document screen: it declares the controls, sets their positions,
 * sizes and texts, and attaches their event handlers. Five tab pages (Malzeme, Başlık, İndirim,
 * Toplam, Döviz) fill the 240×294 client area, and five hidden Info-coloured panels sit at (4,
 * 30). The panels are added to Controls before tabControl1, which puts them in front of it when
 * shown. KeyPreview lets the form see key presses before the focused control does.
 */
using System;
using System.Drawing;

namespace Galravia.Mobile
{
    partial class Form11
    {
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose finds it null unless other code sets
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hidden panel holding an entry box with its own KeyPress handler, an Ekle button, a grid
        /// and a Tamam button.
        /// </summary>
        private System.Windows.Forms.Panel slpanel;
        private System.Windows.Forms.TextBox sltextBox;
        private System.Windows.Forms.Button slbutton1;
        private System.Windows.Forms.DataGrid sldataGrid1;
        private System.Windows.Forms.Button slbutton4;
        /// <summary>
        /// Hidden panel holding a "Sorunlu satırlar" label, a grid and a Tamam button.
        /// </summary>
        private System.Windows.Forms.Panel msgpanel;
        private System.Windows.Forms.Label msglabel1;
        private System.Windows.Forms.DataGrid msgdataGrid1;
        private System.Windows.Forms.Button msgbutton1;
        /// <summary>
        /// Hidden panel of five percentage boxes, each with its own KeyPress handler, plus a Satır
        /// indirimi check box and Vazgeç and Uygula buttons.
        /// </summary>
        private System.Windows.Forms.Panel Indpanel;
        private System.Windows.Forms.Label Indlabel1;
        private System.Windows.Forms.TextBox IndtextBox1;
        private System.Windows.Forms.Label Indlabel2;
        private System.Windows.Forms.TextBox IndtextBox2;
        private System.Windows.Forms.Label Indlabel3;
        private System.Windows.Forms.TextBox IndtextBox3;
        private System.Windows.Forms.Label Indlabel4;
        private System.Windows.Forms.TextBox IndtextBox4;
        private System.Windows.Forms.Label Indlabel5;
        private System.Windows.Forms.TextBox IndtextBox5;
        private System.Windows.Forms.CheckBox IndCheck;
        private System.Windows.Forms.Button Indbutton2;
        private System.Windows.Forms.Button Indbutton1;
        /// <summary>
        /// Hidden panel whose grid responds to double-click, with Ekle, Sil, Seç and Kapat buttons
        /// along the bottom.
        /// </summary>
        private System.Windows.Forms.Panel skpanel;
        private System.Windows.Forms.DataGrid skdataGrid1;
        private System.Windows.Forms.Button skbutton2;
        private System.Windows.Forms.Button skbutton3;
        private System.Windows.Forms.Button skbutton5;
        private System.Windows.Forms.Button skbutton4;
        /// <summary>
        /// A shorter hidden panel, 120 pixels high, holding a grid and Seç and Kapat buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.DataGrid dataGrid3;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Button button32;
        /// <summary>
        /// Starts on page 0 and raises SelectedIndexChanged on every page switch.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        /// <summary>
        /// Top entry box of the Malzeme page, wired to textBox1_KeyPress, with the Fav and RF
        /// buttons beside it.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button skbutton1;
        private System.Windows.Forms.Button btRfid;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.ComboBox comboBox7;
        /// <summary>
        /// Has the same location and size as comboBox7 but starts hidden, so only comboBox7 shows
        /// at first.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.TextBox textBox32;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button buttonMove;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Button ButUzat;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox14;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox22;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textGenexp1;
        /// <summary>
        /// Both radio buttons share radioButton_CheckedChanged and sit on tabPage2, so checking one
        /// clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.ComboBox comboIndPro;
        private System.Windows.Forms.ComboBox comboBox13;
        private System.Windows.Forms.TextBox textBox31;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Read-only, starting at "0".
        /// </summary>
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Both rate boxes handle KeyPress and KeyUp, while the two currency boxes below them are
        /// read-only.
        /// </summary>
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox29;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox30;

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container only when disposing is true, and the base call runs in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.slpanel = new System.Windows.Forms.Panel();
            this.sltextBox = new System.Windows.Forms.TextBox();
            this.slbutton1 = new System.Windows.Forms.Button();
            this.sldataGrid1 = new System.Windows.Forms.DataGrid();
            this.slbutton4 = new System.Windows.Forms.Button();
            this.msgpanel = new System.Windows.Forms.Panel();
            this.msglabel1 = new System.Windows.Forms.Label();
            this.msgdataGrid1 = new System.Windows.Forms.DataGrid();
            this.msgbutton1 = new System.Windows.Forms.Button();
            this.Indpanel = new System.Windows.Forms.Panel();
            this.Indlabel1 = new System.Windows.Forms.Label();
            this.IndtextBox1 = new System.Windows.Forms.TextBox();
            this.Indlabel2 = new System.Windows.Forms.Label();
            this.IndtextBox2 = new System.Windows.Forms.TextBox();
            this.Indlabel3 = new System.Windows.Forms.Label();
            this.IndtextBox3 = new System.Windows.Forms.TextBox();
            this.Indlabel4 = new System.Windows.Forms.Label();
            this.IndtextBox4 = new System.Windows.Forms.TextBox();
            this.Indlabel5 = new System.Windows.Forms.Label();
            this.IndtextBox5 = new System.Windows.Forms.TextBox();
            this.IndCheck = new System.Windows.Forms.CheckBox();
            this.Indbutton2 = new System.Windows.Forms.Button();
            this.Indbutton1 = new System.Windows.Forms.Button();
            this.skpanel = new System.Windows.Forms.Panel();
            this.skdataGrid1 = new System.Windows.Forms.DataGrid();
            this.skbutton2 = new System.Windows.Forms.Button();
            this.skbutton3 = new System.Windows.Forms.Button();
            this.skbutton5 = new System.Windows.Forms.Button();
            this.skbutton4 = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dataGrid3 = new System.Windows.Forms.DataGrid();
            this.button31 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.skbutton1 = new System.Windows.Forms.Button();
            this.btRfid = new System.Windows.Forms.Button();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.textBox32 = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.buttonMove = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button30 = new System.Windows.Forms.Button();
            this.ButUzat = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox14 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox22 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textGenexp1 = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.comboIndPro = new System.Windows.Forms.ComboBox();
            this.comboBox13 = new System.Windows.Forms.ComboBox();
            this.textBox31 = new System.Windows.Forms.TextBox();
            this.button10 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox29 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox30 = new System.Windows.Forms.TextBox();
            this.slpanel.SuspendLayout();
            this.msgpanel.SuspendLayout();
            this.Indpanel.SuspendLayout();
            this.skpanel.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // slpanel
            // 
            this.slpanel.Controls.Add(this.sltextBox);
            this.slpanel.Controls.Add(this.slbutton1);
            this.slpanel.Controls.Add(this.sldataGrid1);
            this.slpanel.Controls.Add(this.slbutton4);
            this.slpanel.Location = new System.Drawing.Point(4, 30);
            this.slpanel.Name = "slpanel";
            this.slpanel.Size = new System.Drawing.Size(232, 200);
            this.slpanel.BackColor = System.Drawing.SystemColors.Info;
            this.slpanel.Visible = false;
            // 
            // sltextBox
            // 
            this.sltextBox.Location = new System.Drawing.Point(4, 4);
            this.sltextBox.Name = "sltextBox";
            this.sltextBox.Size = new System.Drawing.Size(150, 21);
            this.sltextBox.TabIndex = 0;
            this.sltextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sltextBox_KeyPress);
            // 
            // slbutton1
            // 
            this.slbutton1.Location = new System.Drawing.Point(158, 4);
            this.slbutton1.Name = "slbutton1";
            this.slbutton1.Size = new System.Drawing.Size(70, 21);
            this.slbutton1.Text = "Ekle";
            this.slbutton1.Click += new System.EventHandler(this.slbutton1_Click);
            // 
            // sldataGrid1
            // 
            this.sldataGrid1.Location = new System.Drawing.Point(4, 30);
            this.sldataGrid1.Name = "sldataGrid1";
            this.sldataGrid1.Size = new System.Drawing.Size(224, 140);
            this.sldataGrid1.RowHeadersVisible = false;
            // 
            // slbutton4
            // 
            this.slbutton4.Location = new System.Drawing.Point(158, 174);
            this.slbutton4.Name = "slbutton4";
            this.slbutton4.Size = new System.Drawing.Size(70, 21);
            this.slbutton4.Text = "Tamam";
            this.slbutton4.Click += new System.EventHandler(this.slbutton4_Click);
            // 
            // msgpanel
            // 
            this.msgpanel.Controls.Add(this.msglabel1);
            this.msgpanel.Controls.Add(this.msgdataGrid1);
            this.msgpanel.Controls.Add(this.msgbutton1);
            this.msgpanel.Location = new System.Drawing.Point(4, 30);
            this.msgpanel.Name = "msgpanel";
            this.msgpanel.Size = new System.Drawing.Size(232, 200);
            this.msgpanel.BackColor = System.Drawing.SystemColors.Info;
            this.msgpanel.Visible = false;
            // 
            // msglabel1
            // 
            this.msglabel1.Location = new System.Drawing.Point(4, 4);
            this.msglabel1.Name = "msglabel1";
            this.msglabel1.Size = new System.Drawing.Size(224, 20);
            this.msglabel1.Text = "Sorunlu satırlar";
            // 
            // msgdataGrid1
            // 
            this.msgdataGrid1.Location = new System.Drawing.Point(4, 26);
            this.msgdataGrid1.Name = "msgdataGrid1";
            this.msgdataGrid1.Size = new System.Drawing.Size(224, 144);
            this.msgdataGrid1.RowHeadersVisible = false;
            // 
            // msgbutton1
            // 
            this.msgbutton1.Location = new System.Drawing.Point(158, 174);
            this.msgbutton1.Name = "msgbutton1";
            this.msgbutton1.Size = new System.Drawing.Size(70, 21);
            this.msgbutton1.Text = "Tamam";
            this.msgbutton1.Click += new System.EventHandler(this.msgbutton1_Click);
            // 
            // Indpanel
            // 
            this.Indpanel.Controls.Add(this.Indlabel1);
            this.Indpanel.Controls.Add(this.IndtextBox1);
            this.Indpanel.Controls.Add(this.Indlabel2);
            this.Indpanel.Controls.Add(this.IndtextBox2);
            this.Indpanel.Controls.Add(this.Indlabel3);
            this.Indpanel.Controls.Add(this.IndtextBox3);
            this.Indpanel.Controls.Add(this.Indlabel4);
            this.Indpanel.Controls.Add(this.IndtextBox4);
            this.Indpanel.Controls.Add(this.Indlabel5);
            this.Indpanel.Controls.Add(this.IndtextBox5);
            this.Indpanel.Controls.Add(this.IndCheck);
            this.Indpanel.Controls.Add(this.Indbutton2);
            this.Indpanel.Controls.Add(this.Indbutton1);
            this.Indpanel.Location = new System.Drawing.Point(4, 30);
            this.Indpanel.Name = "Indpanel";
            this.Indpanel.Size = new System.Drawing.Size(232, 200);
            this.Indpanel.BackColor = System.Drawing.SystemColors.Info;
            this.Indpanel.Visible = false;
            // 
            // Indlabel1
            // 
            this.Indlabel1.Location = new System.Drawing.Point(4, 4);
            this.Indlabel1.Name = "Indlabel1";
            this.Indlabel1.Size = new System.Drawing.Size(100, 20);
            this.Indlabel1.Text = "İndirim 1 (%)";
            // 
            // IndtextBox1
            // 
            this.IndtextBox1.Location = new System.Drawing.Point(110, 4);
            this.IndtextBox1.Name = "IndtextBox1";
            this.IndtextBox1.Size = new System.Drawing.Size(118, 21);
            this.IndtextBox1.TabIndex = 0;
            this.IndtextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IndtextBox1_KeyPress);
            // 
            // Indlabel2
            // 
            this.Indlabel2.Location = new System.Drawing.Point(4, 30);
            this.Indlabel2.Name = "Indlabel2";
            this.Indlabel2.Size = new System.Drawing.Size(100, 20);
            this.Indlabel2.Text = "İndirim 2 (%)";
            // 
            // IndtextBox2
            // 
            this.IndtextBox2.Location = new System.Drawing.Point(110, 30);
            this.IndtextBox2.Name = "IndtextBox2";
            this.IndtextBox2.Size = new System.Drawing.Size(118, 21);
            this.IndtextBox2.TabIndex = 1;
            this.IndtextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IndtextBox2_KeyPress);
            // 
            // Indlabel3
            // 
            this.Indlabel3.Location = new System.Drawing.Point(4, 56);
            this.Indlabel3.Name = "Indlabel3";
            this.Indlabel3.Size = new System.Drawing.Size(100, 20);
            this.Indlabel3.Text = "İndirim 3 (%)";
            // 
            // IndtextBox3
            // 
            this.IndtextBox3.Location = new System.Drawing.Point(110, 56);
            this.IndtextBox3.Name = "IndtextBox3";
            this.IndtextBox3.Size = new System.Drawing.Size(118, 21);
            this.IndtextBox3.TabIndex = 2;
            this.IndtextBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IndtextBox3_KeyPress);
            // 
            // Indlabel4
            // 
            this.Indlabel4.Location = new System.Drawing.Point(4, 82);
            this.Indlabel4.Name = "Indlabel4";
            this.Indlabel4.Size = new System.Drawing.Size(100, 20);
            this.Indlabel4.Text = "İndirim 4 (%)";
            // 
            // IndtextBox4
            // 
            this.IndtextBox4.Location = new System.Drawing.Point(110, 82);
            this.IndtextBox4.Name = "IndtextBox4";
            this.IndtextBox4.Size = new System.Drawing.Size(118, 21);
            this.IndtextBox4.TabIndex = 3;
            this.IndtextBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IndtextBox4_KeyPress);
            // 
            // Indlabel5
            // 
            this.Indlabel5.Location = new System.Drawing.Point(4, 108);
            this.Indlabel5.Name = "Indlabel5";
            this.Indlabel5.Size = new System.Drawing.Size(100, 20);
            this.Indlabel5.Text = "İndirim 5 (%)";
            // 
            // IndtextBox5
            // 
            this.IndtextBox5.Location = new System.Drawing.Point(110, 108);
            this.IndtextBox5.Name = "IndtextBox5";
            this.IndtextBox5.Size = new System.Drawing.Size(118, 21);
            this.IndtextBox5.TabIndex = 4;
            this.IndtextBox5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IndtextBox5_KeyPress);
            // 
            // IndCheck
            // 
            this.IndCheck.Location = new System.Drawing.Point(4, 136);
            this.IndCheck.Name = "IndCheck";
            this.IndCheck.Size = new System.Drawing.Size(224, 20);
            this.IndCheck.Text = "Satır indirimi";
            this.IndCheck.Click += new System.EventHandler(this.IndCheck_Click);
            // 
            // Indbutton2
            // 
            this.Indbutton2.Location = new System.Drawing.Point(4, 174);
            this.Indbutton2.Name = "Indbutton2";
            this.Indbutton2.Size = new System.Drawing.Size(70, 21);
            this.Indbutton2.Text = "Vazgeç";
            this.Indbutton2.Click += new System.EventHandler(this.Indbutton2_Click);
            // 
            // Indbutton1
            // 
            this.Indbutton1.Location = new System.Drawing.Point(158, 174);
            this.Indbutton1.Name = "Indbutton1";
            this.Indbutton1.Size = new System.Drawing.Size(70, 21);
            this.Indbutton1.Text = "Uygula";
            this.Indbutton1.Click += new System.EventHandler(this.Indbutton1_Click);
            // 
            // skpanel
            // 
            this.skpanel.Controls.Add(this.skdataGrid1);
            this.skpanel.Controls.Add(this.skbutton2);
            this.skpanel.Controls.Add(this.skbutton3);
            this.skpanel.Controls.Add(this.skbutton5);
            this.skpanel.Controls.Add(this.skbutton4);
            this.skpanel.Location = new System.Drawing.Point(4, 30);
            this.skpanel.Name = "skpanel";
            this.skpanel.Size = new System.Drawing.Size(232, 200);
            this.skpanel.BackColor = System.Drawing.SystemColors.Info;
            this.skpanel.Visible = false;
            // 
            // skdataGrid1
            // 
            this.skdataGrid1.Location = new System.Drawing.Point(4, 4);
            this.skdataGrid1.Name = "skdataGrid1";
            this.skdataGrid1.Size = new System.Drawing.Size(224, 166);
            this.skdataGrid1.RowHeadersVisible = false;
            this.skdataGrid1.DoubleClick += new System.EventHandler(this.skdataGrid1_DoubleClick);
            // 
            // skbutton2
            // 
            this.skbutton2.Location = new System.Drawing.Point(4, 174);
            this.skbutton2.Name = "skbutton2";
            this.skbutton2.Size = new System.Drawing.Size(52, 21);
            this.skbutton2.Text = "Ekle";
            this.skbutton2.Click += new System.EventHandler(this.skbutton2_Click);
            // 
            // skbutton3
            // 
            this.skbutton3.Location = new System.Drawing.Point(60, 174);
            this.skbutton3.Name = "skbutton3";
            this.skbutton3.Size = new System.Drawing.Size(52, 21);
            this.skbutton3.Text = "Sil";
            this.skbutton3.Click += new System.EventHandler(this.skbutton3_Click);
            // 
            // skbutton5
            // 
            this.skbutton5.Location = new System.Drawing.Point(116, 174);
            this.skbutton5.Name = "skbutton5";
            this.skbutton5.Size = new System.Drawing.Size(52, 21);
            this.skbutton5.Text = "Seç";
            this.skbutton5.Click += new System.EventHandler(this.skbutton5_Click);
            // 
            // skbutton4
            // 
            this.skbutton4.Location = new System.Drawing.Point(172, 174);
            this.skbutton4.Name = "skbutton4";
            this.skbutton4.Size = new System.Drawing.Size(56, 21);
            this.skbutton4.Text = "Kapat";
            this.skbutton4.Click += new System.EventHandler(this.skbutton4_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.dataGrid3);
            this.panel9.Controls.Add(this.button31);
            this.panel9.Controls.Add(this.button32);
            this.panel9.Location = new System.Drawing.Point(4, 30);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(232, 120);
            this.panel9.BackColor = System.Drawing.SystemColors.Info;
            this.panel9.Visible = false;
            // 
            // dataGrid3
            // 
            this.dataGrid3.Location = new System.Drawing.Point(4, 4);
            this.dataGrid3.Name = "dataGrid3";
            this.dataGrid3.Size = new System.Drawing.Size(224, 86);
            this.dataGrid3.RowHeadersVisible = false;
            // 
            // button31
            // 
            this.button31.Location = new System.Drawing.Point(4, 94);
            this.button31.Name = "button31";
            this.button31.Size = new System.Drawing.Size(70, 21);
            this.button31.Text = "Seç";
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // button32
            // 
            this.button32.Location = new System.Drawing.Point(158, 94);
            this.button32.Name = "button32";
            this.button32.Size = new System.Drawing.Size(70, 21);
            this.button32.Text = "Kapat";
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(240, 294);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.skbutton1);
            this.tabPage1.Controls.Add(this.btRfid);
            this.tabPage1.Controls.Add(this.listBox2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.textBox9);
            this.tabPage1.Controls.Add(this.comboBox7);
            this.tabPage1.Controls.Add(this.comboBox3);
            this.tabPage1.Controls.Add(this.comboBox5);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.textBox22);
            this.tabPage1.Controls.Add(this.textBox23);
            this.tabPage1.Controls.Add(this.textBox32);
            this.tabPage1.Controls.Add(this.button5);
            this.tabPage1.Controls.Add(this.button6);
            this.tabPage1.Controls.Add(this.buttonMove);
            this.tabPage1.Controls.Add(this.button27);
            this.tabPage1.Controls.Add(this.button30);
            this.tabPage1.Controls.Add(this.ButUzat);
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 268);
            this.tabPage1.Text = "Malzeme";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.comboBox1);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.comboBox14);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.comboBox22);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.textBox7);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.textGenexp1);
            this.tabPage2.Controls.Add(this.radioButton1);
            this.tabPage2.Controls.Add(this.radioButton2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 268);
            this.tabPage2.Text = "Başlık";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.comboIndPro);
            this.tabPage3.Controls.Add(this.comboBox13);
            this.tabPage3.Controls.Add(this.textBox31);
            this.tabPage3.Controls.Add(this.button10);
            this.tabPage3.Controls.Add(this.button28);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 268);
            this.tabPage3.Text = "İndirim";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.textBox6);
            this.tabPage4.Controls.Add(this.comboBox6);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 268);
            this.tabPage4.Text = "Toplam";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.comboBox8);
            this.tabPage5.Controls.Add(this.dateTimePicker1);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.textBox27);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.textBox28);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.textBox29);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.textBox30);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(232, 268);
            this.tabPage5.Text = "Döviz";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(2, 2);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(160, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // skbutton1
            // 
            this.skbutton1.Location = new System.Drawing.Point(166, 2);
            this.skbutton1.Name = "skbutton1";
            this.skbutton1.Size = new System.Drawing.Size(32, 21);
            this.skbutton1.Text = "Fav";
            this.skbutton1.Click += new System.EventHandler(this.skbutton1_Click);
            // 
            // btRfid
            // 
            this.btRfid.Location = new System.Drawing.Point(200, 2);
            this.btRfid.Name = "btRfid";
            this.btRfid.Size = new System.Drawing.Size(32, 21);
            this.btRfid.Text = "RF";
            this.btRfid.Click += new System.EventHandler(this.btRfid_Click);
            // 
            // listBox2
            // 
            this.listBox2.Location = new System.Drawing.Point(2, 26);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(230, 44);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "Miktar";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(44, 72);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(60, 21);
            this.textBox9.TabIndex = 1;
            // 
            // comboBox7
            // 
            this.comboBox7.Location = new System.Drawing.Point(108, 72);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(66, 22);
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox7_SelectedIndexChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.Location = new System.Drawing.Point(108, 72);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(66, 22);
            this.comboBox3.Visible = false;
            // 
            // comboBox5
            // 
            this.comboBox5.Location = new System.Drawing.Point(176, 72);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(56, 22);
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "Fiyat";
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(44, 95);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(60, 21);
            this.textBox22.TabIndex = 2;
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(108, 95);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(40, 21);
            this.textBox23.ReadOnly = true;
            // 
            // textBox32
            // 
            this.textBox32.Location = new System.Drawing.Point(152, 95);
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new System.Drawing.Size(80, 21);
            this.textBox32.TabIndex = 3;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(2, 118);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(44, 21);
            this.button5.Text = "Ekle";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(48, 118);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(36, 21);
            this.button6.Text = "Sil";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // buttonMove
            // 
            this.buttonMove.Location = new System.Drawing.Point(86, 118);
            this.buttonMove.Name = "buttonMove";
            this.buttonMove.Size = new System.Drawing.Size(36, 21);
            this.buttonMove.Text = "Dzl";
            this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(124, 118);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(36, 21);
            this.button27.Text = "Seri";
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // button30
            // 
            this.button30.Location = new System.Drawing.Point(162, 118);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(36, 21);
            this.button30.Text = "Var";
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // ButUzat
            // 
            this.ButUzat.Location = new System.Drawing.Point(200, 118);
            this.ButUzat.Name = "ButUzat";
            this.ButUzat.Size = new System.Drawing.Size(32, 21);
            this.ButUzat.Text = "U";
            this.ButUzat.Click += new System.EventHandler(this.ButUzat_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.Location = new System.Drawing.Point(2, 141);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 96);
            this.dataGrid1.RowHeadersVisible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(2, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.Text = "Cari";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(64, 2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(168, 22);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "Ambar";
            // 
            // comboBox14
            // 
            this.comboBox14.Location = new System.Drawing.Point(64, 28);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(168, 22);
            this.comboBox14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "Grup";
            // 
            // comboBox22
            // 
            this.comboBox22.Location = new System.Drawing.Point(64, 54);
            this.comboBox22.Name = "comboBox22";
            this.comboBox22.Size = new System.Drawing.Size(168, 22);
            this.comboBox22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 20);
            this.label6.Text = "Açıklama";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(64, 80);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(168, 21);
            this.textBox7.GotFocus += new System.EventHandler(this.textBox7_GotFocus);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(2, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 20);
            this.label7.Text = "Genel Açk.";
            // 
            // textGenexp1
            // 
            this.textGenexp1.Location = new System.Drawing.Point(64, 106);
            this.textGenexp1.Name = "textGenexp1";
            this.textGenexp1.Size = new System.Drawing.Size(168, 21);
            this.textGenexp1.GotFocus += new System.EventHandler(this.textGenexp1_GotFocus);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(2, 134);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(110, 20);
            this.radioButton1.Text = "Alış Fiyatı";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(116, 134);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(116, 20);
            this.radioButton2.Text = "Satış Fiyatı";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // comboIndPro
            // 
            this.comboIndPro.Location = new System.Drawing.Point(2, 2);
            this.comboIndPro.Name = "comboIndPro";
            this.comboIndPro.Size = new System.Drawing.Size(110, 22);
            this.comboIndPro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIndPro.SelectedIndexChanged += new System.EventHandler(this.comboIndPro_SelectedIndexChanged);
            // 
            // comboBox13
            // 
            this.comboBox13.Location = new System.Drawing.Point(116, 2);
            this.comboBox13.Name = "comboBox13";
            this.comboBox13.Size = new System.Drawing.Size(116, 22);
            this.comboBox13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // textBox31
            // 
            this.textBox31.Location = new System.Drawing.Point(2, 28);
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new System.Drawing.Size(110, 21);
            this.textBox31.GotFocus += new System.EventHandler(this.textBox31_GotFocus);
            this.textBox31.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox31_KeyPress);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(116, 28);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(116, 21);
            this.button10.Text = "Satıra Uygula";
            // 
            // button28
            // 
            this.button28.Location = new System.Drawing.Point(116, 54);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(116, 21);
            this.button28.Text = "İndirimler";
            this.button28.Click += new System.EventHandler(this.button28_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(2, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 20);
            this.label8.Text = "Toplam";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(64, 2);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(168, 21);
            this.textBox6.ReadOnly = true;
            this.textBox6.Text = "0";
            // 
            // comboBox6
            // 
            this.comboBox6.Location = new System.Drawing.Point(64, 28);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(168, 22);
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // comboBox8
            // 
            this.comboBox8.Location = new System.Drawing.Point(2, 2);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(110, 22);
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.SelectedIndexChanged += new System.EventHandler(this.comboBox8_SelectedIndexChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(116, 2);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(116, 22);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(2, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 20);
            this.label9.Text = "Rapor Kuru";
            // 
            // textBox27
            // 
            this.textBox27.Location = new System.Drawing.Point(116, 28);
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new System.Drawing.Size(116, 21);
            this.textBox27.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox27_KeyPress);
            this.textBox27.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox27_KeyUp);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(2, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 20);
            this.label10.Text = "İşlem Kuru";
            // 
            // textBox28
            // 
            this.textBox28.Location = new System.Drawing.Point(116, 54);
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new System.Drawing.Size(116, 21);
            this.textBox28.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox28_KeyPress);
            this.textBox28.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox28_KeyUp);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(2, 82);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 20);
            this.label11.Text = "İşlem Dövizi";
            // 
            // textBox29
            // 
            this.textBox29.Location = new System.Drawing.Point(116, 80);
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new System.Drawing.Size(116, 21);
            this.textBox29.ReadOnly = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(2, 108);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 20);
            this.label12.Text = "Rapor Dövizi";
            // 
            // textBox30
            // 
            this.textBox30.Location = new System.Drawing.Point(116, 106);
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new System.Drawing.Size(116, 21);
            this.textBox30.ReadOnly = true;
            // 
            // Form11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.Controls.Add(this.slpanel);
            this.Controls.Add(this.msgpanel);
            this.Controls.Add(this.Indpanel);
            this.Controls.Add(this.skpanel);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Form11";
            this.Text = "Belge";
            this.slpanel.ResumeLayout(false);
            this.msgpanel.ResumeLayout(false);
            this.Indpanel.ResumeLayout(false);
            this.skpanel.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
