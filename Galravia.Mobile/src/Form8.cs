/*
 * Edits terminal user-right templates stored in the BS_TERMINAL_TEMPLATE table through
 * Form1.mydll. The first tab lists templates by CODE and EXPLANATION. Switching to the second tab
 * expands the chosen template's RIGHTS string into rows of the in-memory yetkiler table, one
 * character per feature with four flags each, shown in dataGrid2. A double-click opens a checkbox
 * panel that edits one row in memory, and the save button packs every row back into one character
 * each and writes the new RIGHTS string. A toolbar dropdown exports the whole table to an XML file
 * in a Forms folder beside the executable and imports it again, replacing the table's rows.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlServerCe;
namespace Galravia.Mobile
{
	/// <summary>
	///    Summary description for Form8.
	/// </summary>
	public class Form8 : System.Windows.Forms.Form
        {
            private System.ComponentModel.IContainer components;
            /// <summary>
            /// Zero until GridLoad first runs, then 1, so dataGrid2's column style is built only
            /// once per form instance.
            /// </summary>
            private byte Gridilkkez;
            public Form8()
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
        }
        /// <summary>
        /// Working copy of the selected template's rights, one row per feature with a label and
        /// four bool flags. Its columns are added in Form8_Load and it is filled by button1_Click,
        /// edited by button5_Click and read back cell by cell through dataGrid2 in button4_Click.
        /// </summary>
        System.Data.DataTable yetkiler = new System.Data.DataTable("Yetkiler");
        
        /// <summary>
        /// Binds dt to dataGrid2, and on the first call also adds a table style with a 150-wide
        /// first column and four 65-wide ones, so dt needs at least five columns. Any exception is
        /// swallowed. The flag is set before the style is built, so if building the style fails it
        /// is not retried, and that call leaves the grid unbound.
        /// </summary>
        private void GridLoad(System.Data.DataTable dt)
        {
            try
            {
                if (Gridilkkez == 0)
                {
                    Gridilkkez = 1;
                    DataGridTableStyle TableStyle = new DataGridTableStyle();
                    // The style applies only to a bound table whose name matches, here Yetkiler.
                    TableStyle.MappingName = dt.TableName;
                    GridColumnStylesCollection styles = TableStyle.GridColumnStyles;
                    styles.Add(new DataGridTextBoxColumn
                                   {
                                       Width = 150,
                                       MappingName = dt.Columns[0].ColumnName,
                                       HeaderText = dt.Columns[0].ColumnName
                                   });
                    styles.Add(new DataGridTextBoxColumn
                                   {
                                       Width = 65,
                                       MappingName = dt.Columns[1].ColumnName,
                                       HeaderText = dt.Columns[1].ColumnName
                                   });
                    styles.Add(new DataGridTextBoxColumn
                                   {
                                       Width = 65,
                                       MappingName = dt.Columns[2].ColumnName,
                                       HeaderText = dt.Columns[2].ColumnName
                                   });
                    styles.Add(new DataGridTextBoxColumn
                                   {
                                       Width = 65,
                                       MappingName = dt.Columns[3].ColumnName,
                                       HeaderText = dt.Columns[3].ColumnName
                                   });
                    styles.Add(new DataGridTextBoxColumn
                                   {
                                       Width = 65,
                                       MappingName = dt.Columns[4].ColumnName,
                                       HeaderText = dt.Columns[4].ColumnName
                                   });
                    GridTableStylesCollection gridhead = dataGrid2.TableStyles;
                    gridhead.Add(TableStyle);
                }

                dataGrid2.DataSource = dt;
            }

            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads every template from the database into dataGrid1 with a CODE and an EXPLANATION
        /// column, their widths taken from Form1._Width given the form width and base values of 50
        /// and 120. Styles are cleared first so repeated calls, such as the one after an import,
        /// don't stack styles.
        /// </summary>
        private void GridLoadTemplate()
        {
            DataTable dt = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_TEMPLATE WITH (NOLOCK)");


            DataGridTableStyle TableStyle = new DataGridTableStyle();
            TableStyle.GridColumnStyles.Add(new DataGridTextBoxColumn { Width = Form1._Width(Width, 50), MappingName = "CODE", HeaderText = "Kodu" });
            TableStyle.GridColumnStyles.Add(new DataGridTextBoxColumn { Width = Form1._Width(Width, 120), MappingName = "EXPLANATION", HeaderText = "Açıklaması" });
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(TableStyle);
            // The mapping name comes from the returned table's name and is set before binding, so
            // the style matches the bound table.
            TableStyle.MappingName = dt.TableName;
            dataGrid1.DataSource = dt;
           
        }
        /// <summary>
        /// Rebuilds yetkiler from the RIGHTS of the template under dataGrid1's current cell. It is
        /// reached when the second tab is selected. Clearing first discards unsaved edits from an
        /// earlier visit to that tab.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
                
            Cursor.Current = Cursors.WaitCursor;
            yetkiler.Clear();
            String y = null;

            System.Data.DataRow dr = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];
            
            // The code is trimmed and its single quotes are doubled so it stays inside the SQL
            // string literal. If several rows share the code, each appends its own block of rows,
            // since yetkiler is cleared only once above.
            foreach (DataRow row in Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_TEMPLATE WITH (NOLOCK) WHERE CODE='" + dr["CODE"].ToString().Trim().Replace("'", "''") + "'").Rows)
            {
            // Each character of RIGHTS stands for one feature, in the fixed order of the labels
            // below. Characters past the 45th match no label and add no row.
            for (byte i = 0; i < row["RIGHTS"].ToString().Trim().Length; i++)
            {
                char a = Convert.ToChar(row["RIGHTS"].ToString().Substring(i, 1));
                // Only the first four characters of y are used, each parsed as a single digit and
                // mapped in order to the Çalıştır, Yeni Kayıt, Değiştirme and Silme columns.
                y = Form1.mydll.dectobin(a);
                // The index picks the label: 0 is Stok and 44 is Ek İndirim. button4_Click writes
                // rows back in table order, so this label order is also the storage order of the
                // characters.
                if (i == 0) yetkiler.Rows.Add("Stok", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 1) yetkiler.Rows.Add("Malzemeler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 2) yetkiler.Rows.Add("Alım İrsaliyesi", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 3) yetkiler.Rows.Add("Satış İrsaliyesi", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 4) yetkiler.Rows.Add("Diğer Malzeme Fişleri", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 5) yetkiler.Rows.Add("İşlemler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 6) yetkiler.Rows.Add("Ambar Sayım", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 7) yetkiler.Rows.Add("Barkod Basım", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 8) yetkiler.Rows.Add("Serbest Belge", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 9) yetkiler.Rows.Add("Cari Hesaplar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 10) yetkiler.Rows.Add("Faturalar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 11) yetkiler.Rows.Add("Alım Faturaları", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 12) yetkiler.Rows.Add("Satış Faturaları", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 13) yetkiler.Rows.Add("Fiyat Gör", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 14) yetkiler.Rows.Add("Siparişler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 15) yetkiler.Rows.Add("Alınan Siparişler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 16) yetkiler.Rows.Add("Verilen Siparişler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 17) yetkiler.Rows.Add("Finans", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 18) yetkiler.Rows.Add("Cari Hesap Fişleri", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 19) yetkiler.Rows.Add("Nakit İşlemler", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 20) yetkiler.Rows.Add("Çek/senet Bordroları", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 21) yetkiler.Rows.Add("Tanımlar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 22) yetkiler.Rows.Add("Genel Ayarlar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 23) yetkiler.Rows.Add("Kullanıcı Şablonları", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 24) yetkiler.Rows.Add("Çalışma Bilgileri", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 25) yetkiler.Rows.Add("Yazıcı Ayarlar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 26) yetkiler.Rows.Add("Form Öndeğer Atama", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 27) yetkiler.Rows.Add("Form Tasarım", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 28) yetkiler.Rows.Add("Kullanıcı Değiştirme", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 29) yetkiler.Rows.Add("Aktarım İşlemleri", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 30) yetkiler.Rows.Add("Veri Aktarımı Dışarı", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 31) yetkiler.Rows.Add("Veri Aktarımı İçeri", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 32) yetkiler.Rows.Add("Programdan Çıkış", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 33) yetkiler.Rows.Add("Birim fiyat giriş", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 34) yetkiler.Rows.Add("Tanımlı İndirim", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 35) yetkiler.Rows.Add("Satıcı-Cari bağlantı kontrolü", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 36) yetkiler.Rows.Add("Negatif Kontrolde Off-line kaydet", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 37) yetkiler.Rows.Add("Raporlar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 38) yetkiler.Rows.Add("Faaliyet Raporu", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 39) yetkiler.Rows.Add("Cari Hesap Hareket Dökümü", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 40) yetkiler.Rows.Add("Ayrıntılı Satış Raporu", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 41) yetkiler.Rows.Add("Tarih Kontrolü", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 42) yetkiler.Rows.Add("Satış Rotası", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 43) yetkiler.Rows.Add("Mesajlar", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
                if (i == 44) yetkiler.Rows.Add("Ek İndirim", Convert.ToByte(y.Substring(0, 1)), Convert.ToByte(y.Substring(1, 1)), Convert.ToByte(y.Substring(2, 1)), Convert.ToByte(y.Substring(3, 1)));
            }
             
             }
            // Not reached if any conversion above throws, and the wait cursor then stays.
            Cursor.Current = Cursors.Default;

            
        }

        /// <summary>
        /// Columns must exist before GridLoad runs, because it reads the first five column names to
        /// build dataGrid2's style. The edit panels start hidden until a row is double-clicked.
        /// </summary>
        private void Form8_Load(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            panel1.Visible = false;
            panel2.Visible = false;
                // Column order matters. Index 0 is the label and indexes 1 to 4 are the flags that
                // button4_Click, dataGrid2_DoubleClick and button5_Click address by position.
                yetkiler.Columns.Add("Yetki Tanımı", typeof(string));
                yetkiler.Columns.Add("Çalıştır", typeof(bool));
                yetkiler.Columns.Add("Yeni Kayıt", typeof(bool));
                yetkiler.Columns.Add("Değiştirme", typeof(bool));
                yetkiler.Columns.Add("Silme", typeof(bool));
                GridLoad(yetkiler);
                GridLoadTemplate();
            Cursor.Current = Cursors.Default;
            
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Packs each yetkiler row, as shown in dataGrid2, into one character and saves the result
        /// as the RIGHTS of the template under dataGrid1's current row. It then returns to the
        /// first tab.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string a = "";
            string z = "";
            var drc = ((DataTable)dataGrid1.DataSource).Rows;
            DataRow dr = drc[dataGrid1.CurrentCell.RowNumber];
          

            // Emits one character per row, so the string has as many characters as yetkiler has
            // rows and keeps their order.
            for (byte i = 0; i <= ((DataTable)dataGrid2.DataSource).Rows.Count - 1; i++)
            {
                // Columns are read from 4 (Silme) down to 1 (Çalıştır), so a holds four digits
                // with Silme first. An empty cell counts as 0.
                for (byte ii = 4; ii >= 1; ii--)
                {
                    if (dataGrid2[i, ii].ToString() != "")
                    {
                        if (dataGrid2[i, ii].ToString() == "False") a += "0";
                        if (dataGrid2[i, ii].ToString() == "True") a += "1";
                    }
                    else a += "0";
                }
                // The four digits are prefixed with 0011 and the eight-digit string is parsed as a
                // decimal integer. For example, Çalıştır and Silme both set give a = 1001, and
                // Convert.ToInt32 of 00111001 yields 111001 with its leading zeros dropped.
                // Form1.mydll.bintodec maps that number, and the result is cast to one char.
                z += (char)Form1.mydll.bintodec(Convert.ToInt32("0011" + a));
                // Resets a for the next row. Appending to null starts a fresh string, so += works
                // on the next pass.
                a = null;
            }
            SqlCeParameter[] prms =
                {
                    new SqlCeParameter("@p1", SqlDbType.NVarChar) {Value = z},
                    new SqlCeParameter("@p2", SqlDbType.NVarChar) {Value = dr["CODE"].ToString()}
                };
            Form1.mydll.PutDataTable("UPDATE BS_TERMINAL_TEMPLATE SET RIGHTS = @p1 WHERE CODE = @p2", prms);

            // Switching to tab 0 fires tabControl1_SelectedIndexChanged, which does nothing for
            // index 0.
            tabControl1.SelectedIndex = 0;
            Cursor.Current = Cursors.Default;
        }

        private void dataGrid2_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Leaves without saving. The edits stay in yetkiler but are lost the next time tab 1 is
        /// selected, because button1_Click clears the table.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Every switch to the second tab reloads rights from the database through button1_Click,
        /// whose own button is hidden.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            button1_Click(sender, e);
        }

        /// <summary>
        /// Closes the edit panel without writing back, so the row keeps its previous flags.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            panel1.Visible = false;
            panel2.Visible = false;
        }

        /// <summary>
        /// Shows the overlay panels and copies the current dataGrid2 row into them: the label goes
        /// into the read-only text box and the four flags into checkBox1 to checkBox4. Each flag
        /// cell's text must be True or False, since Convert.ToBoolean throws a FormatException on
        /// empty text.
        /// </summary>
        private void dataGrid2_DoubleClick(object sender, System.EventArgs e)
        {
            panel1.Visible = true;
            panel2.Visible = true;
            DataRow dr = ((DataTable)dataGrid2.DataSource).Rows[dataGrid2.CurrentCell.RowNumber];
            textBox1.Text = dr[0].ToString().Trim();
            checkBox1.Checked = Convert.ToBoolean(dr[1].ToString());
            checkBox2.Checked = Convert.ToBoolean(dr[2].ToString());
            checkBox3.Checked = Convert.ToBoolean(dr[3].ToString());
            checkBox4.Checked = Convert.ToBoolean(dr[4].ToString());
        }

        /// <summary>
        /// Writes the checkboxes back to the row under dataGrid2's current cell, which should be
        /// the row opened by dataGrid2_DoubleClick. The change stays in memory until button4_Click
        /// saves it.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            DataRow dr = ((DataTable)dataGrid2.DataSource).Rows[dataGrid2.CurrentCell.RowNumber];
            dr[1] = checkBox1.Checked;
            dr[2] = checkBox2.Checked;
            dr[3] = checkBox3.Checked;
            dr[4] = checkBox4.Checked;
            panel1.Visible = false;
            panel2.Visible = false;
        }

        /// <summary>
        /// Disables Form1.inputPanel1 when this form closes.
        /// </summary>
        private void Form8_Closed(object sender, System.EventArgs e)
        {
            Form1.inputPanel1.Enabled = false;
        }

        /// <summary>
        /// Exports every template row to Forms\Kullanıcı Şablonları.Xml beside the executable,
        /// creating the folder if needed. menuItem2_Click reads back the same path.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        { 
            // Location is the path of the running assembly, and the Forms folder sits next to
            // it.
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            path = path + "\\Forms";
            // Folder creation happens outside the try, so a failure here is not caught by the
            // handler below.
            if (!Directory.Exists(path))
            {

                DirectoryInfo di = Directory.CreateDirectory(path);
                di.Create();
            }
            try
            {
                // The DataSet name becomes the XML root element. menuItem2_Click finds the rows by
                // the table name BS_TERMINAL_TEMPLATE, so the table returned here must carry that
                // name for the file to import.
                System.Data.DataSet dataSet = new System.Data.DataSet("Garnovex_Form_Template");
                dataSet.Tables.Add(Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_TEMPLATE WITH (NOLOCK)"));                    
                // WriteXml with a file name creates the file anew, replacing an earlier export at
                // the same path.
                dataSet.WriteXml(path+"\\"+"Kullanıcı Şablonları.Xml");
                dataSet.Dispose();
                MessageBox.Show("Kayıt Tamam.", "Dikkat", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Dikkat", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            } 
            }

        /// <summary>
        /// Replaces all template rows with those in the exported XML file. The finally block then
        /// reloads dataGrid1 whether or not the import worked.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            path = path + "\\Forms\\Kullanıcı Şablonları.Xml";

            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet("Garnovex_Form_Template");
             
                // Reading comes before the delete, so a missing file throws an IOException here
                // before any row is removed.
                dataSet.ReadXml(path);
           
                // Every existing row is deleted before the file's rows are inserted. An error
                // inside the loop below therefore occurs after the old rows are gone.
                Form1.mydll.PutDataTable("DELETE FROM BS_TERMINAL_TEMPLATE");
                // If the file has no table of this name, the lookup returns null and reading Rows
                // throws a NullReferenceException, which the handler below does not catch.
                foreach (DataRow dr in dataSet.Tables["BS_TERMINAL_TEMPLATE"].Rows)
                {
                    // Each text field is trimmed, and LOGICALREF must parse as an integer. A
                    // non-numeric value throws a FormatException that is not caught here.
                    SqlCeParameter[] prms =
                        {
                            new SqlCeParameter("@p1", SqlDbType.Int) {Value = Convert.ToInt32(dr["LOGICALREF"].ToString())},
                            new SqlCeParameter("@p2", SqlDbType.NChar) {Value = dr["CODE"].ToString().Trim()},
                            new SqlCeParameter("@p3", SqlDbType.NChar) {Value = dr["EXPLANATION"].ToString().Trim()},
                            new SqlCeParameter("@p4", SqlDbType.NChar) {Value = dr["RIGHTS"].ToString().Trim()}
                        };
                    Form1.mydll.PutDataTable("INSERT INTO BS_TERMINAL_TEMPLATE (LOGICALREF, CODE, EXPLANATION, RIGHTS) VALUES (@p1, @p2, @p3, @p4)", prms);
                }
                dataSet.Dispose();
                MessageBox.Show("Dosyadan okuma işlemi tamamlandı. ", "Dikkat", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            catch (Exception ex) when (ex is SqlCeException || ex is IOException)
            {
                // Only SQL CE and IO errors land here, and both are reported as a missing file.
                // Any other exception propagates after the finally block runs.
                MessageBox.Show("Dosya mevcut değil. ", "Dikkat", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on success or failure so dataGrid1 shows the table's current contents.
                GridLoadTemplate();
            }
            // Skipped when an uncaught exception leaves the method, so the wait cursor then stays.
            Cursor.Current = Cursors.Default; 
        }

        /// <summary>
        /// Buttons are indexed in the order they were added: 0 is the dropdown holding the export
        /// and import menu, 1 is a separator, and 2 is toolBarButton3, which closes the form.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            int index = this.toolBar1.Buttons.IndexOf(e.Button);
            if (index == 2) Close();
        }

		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true, while base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        /// <summary>
        ///    Required method for Designer support - do not modify
        ///    the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form8));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 265);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGrid1);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 242);
            this.tabPage1.Text = "Kullanıcı Şablonu";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGrid1.Location = new System.Drawing.Point(3, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(230, 239);
            this.dataGrid1.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.dataGrid2);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 239);
            this.tabPage2.Text = "Şablon";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.MenuText;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(3, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(229, 125);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.checkBox4);
            this.panel1.Controls.Add(this.checkBox3);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.button6);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Location = new System.Drawing.Point(4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 115);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(206, 21);
            this.textBox1.TabIndex = 7;
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(109, 58);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(100, 20);
            this.checkBox4.TabIndex = 6;
            this.checkBox4.Text = "Silme";
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(10, 58);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(100, 20);
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "Değiştir";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(109, 36);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(100, 20);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "Yeni Kayıt";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(10, 36);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 20);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Çalıştır";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(10, 84);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(72, 20);
            this.button6.TabIndex = 1;
            this.button6.Text = "Vazgeç";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(144, 84);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(72, 20);
            this.button5.TabIndex = 0;
            this.button5.Text = "Uygula";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(184, 216);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(49, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "Vazgeç";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(129, 216);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(49, 23);
            this.button4.TabIndex = 3;
            this.button4.Text = "Kaydet";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // dataGrid2
            // 
            this.dataGrid2.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGrid2.Location = new System.Drawing.Point(3, 0);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.Size = new System.Drawing.Size(230, 213);
            this.dataGrid2.TabIndex = 0;
            this.dataGrid2.TableStyles.Add(this.dataGridTableStyle2);
            this.dataGrid2.DoubleClick += new System.EventHandler(this.dataGrid2_DoubleClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(146, 268);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Aç";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.toolBarButton1);
            this.toolBar1.Buttons.Add(this.toolBarButton2);
            this.toolBar1.Buttons.Add(this.toolBarButton3);
            this.toolBar1.Buttons.Add(this.toolBarButton4);
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.DropDownMenu = this.contextMenu1;
            this.toolBarButton1.ImageIndex = 0;
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Veri Aktarımı Dışarı";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Veri Aktarım İçeri";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.ImageIndex = 1;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Form8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.Name = "Form8";
            this.Text = "Form8";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form8_Load);
            this.Closed += new System.EventHandler(this.Form8_Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGrid dataGrid1;
        /// <summary>
        /// Hidden at run time. Its click handler is reused by tabControl1_SelectedIndexChanged to
        /// load a template's rights.
        /// </summary>
        private Button button1;
        private DataGrid dataGrid2;
        private Button button3;
        private Button button4;
        private DataGridTableStyle dataGridTableStyle2;
        private Panel panel1;
        private Button button5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Button button6;
        private TextBox textBox1;
        private Panel panel2;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ContextMenu contextMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private ImageList imageList1;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;

	}
}
