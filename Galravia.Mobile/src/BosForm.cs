/*
 * Defines one bare 240×294 screen whose only control is a Kapat button that closes it, plus a set
 * of classes that inherit that screen without adding anything.
 */
namespace Galravia.Mobile
{
    /// <summary>
    /// Kaynakta içeriği tanımlanmamış ekranların ortak biçimi: çağıranın verdiği başlıkla açılır, Kapat ile kapanır.
    /// </summary>
    public class BosForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null because InitializeComponent creates no components, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BosForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, System.EventArgs e)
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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(168, 266);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Kapat";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BosForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.button1);
            this.Name = "BosForm";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button button1;
    }

    /// <summary>
    /// These subclasses declare no members, so any change to BosForm's layout or its button appears
    /// in all of them.
    /// </summary>
    public class Form3 : BosForm { }
    public class Form4 : BosForm { }
    public class Form5 : BosForm { }
    public class Form7 : BosForm { }
    public class Form9 : BosForm { }
    public class PrinterDefined : BosForm { }
    public class DefaultDesign : BosForm { }
    public class FormDesign : BosForm { }
    public class FormReport : BosForm { }
    public class FormRoute : BosForm { }
    public class FormMessage : BosForm { }
}
