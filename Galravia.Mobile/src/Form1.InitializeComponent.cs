/*
 * Builds the main form's controls and wires their events. A tree view and an icon menu both fill
 * the client area. Two hidden panels show wait and connection status, and a toolbar's drop-down
 * button opens a context menu of shortcuts. Load, Activated, Closing and Closed, plus every tree,
 * menu and toolbar click, go to handlers in the form's other part.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

namespace Galravia.Mobile
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by the tree view and the toolbar. onlineMsg switches toolBarButton7 between image
        /// 6 and image 7, so the order in which images are added matters.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// treeView1 and iconMenu are both docked to fill the form. Form1_Load shows one of them
        /// according to the menu style setting, and MenuView disposes the tree when the classic
        /// style is not used.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RegTextBox;
        private Bornander.IconMenu.IconMenu iconMenu;
        private System.Windows.Forms.ContextMenu contextMenu2;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton toolBarButton9;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.ToolBarButton toolBarButton12;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        /// <summary>
        /// The order in which buttons are added fixes the indexes that toolBar1_ButtonClick
        /// switches on, so inserting or reordering buttons changes which action a click runs.
        /// </summary>
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem13;

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes resources used by the Form1.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.RegTextBox = new System.Windows.Forms.TextBox();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.iconMenu = new Bornander.IconMenu.IconMenu();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add((System.Drawing.Icon)(resources.GetObject("resource")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource3")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource4")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource5")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource6")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource7")));
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(240, 294);
            this.treeView1.TabIndex = 6;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(11, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 46);
            this.panel1.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label2.ForeColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(3, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(212, 20);
            this.label2.Text = "...";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label3.ForeColor = System.Drawing.SystemColors.Window;
            this.label3.Location = new System.Drawing.Point(3, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(212, 20);
            this.label3.Text = "Lütfen Bekleyiniz ...";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            this.label1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Off-Line";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.DarkGray;
            this.label4.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.SystemColors.Window;
            this.label4.Location = new System.Drawing.Point(3, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            // 
            // RegTextBox
            // 
            this.RegTextBox.Location = new System.Drawing.Point(14, 52);
            this.RegTextBox.Name = "RegTextBox";
            this.RegTextBox.Size = new System.Drawing.Size(75, 21);
            this.RegTextBox.TabIndex = 31;
            this.RegTextBox.Visible = false;
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.Add(this.menuItem6);
            this.contextMenu2.MenuItems.Add(this.menuItem4);
            this.contextMenu2.MenuItems.Add(this.menuItem3);
            this.contextMenu2.MenuItems.Add(this.menuItem5);
            this.contextMenu2.MenuItems.Add(this.menuItem7);
            this.contextMenu2.MenuItems.Add(this.menuItem8);
            this.contextMenu2.MenuItems.Add(this.menuItem9);
            this.contextMenu2.MenuItems.Add(this.menuItem13);
            this.contextMenu2.MenuItems.Add(this.menuItem10);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Tahsilat";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Faturası";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "İrsaliyesi";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Sipariş";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Cari Hesaplar";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "K.Kart Tahsilat";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "Çek/Senet Tahsilat";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.MenuItems.Add(this.menuItem11);
            this.menuItem10.MenuItems.Add(this.menuItem12);
            this.menuItem10.Text = "Veri Aktarım";
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "Veri Aktarımı İçeri";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "Veri Aktarımı Dışarı";
            this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "Talep Fişi";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Info;
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(11, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(217, 50);
            this.panel2.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(197, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(17, 20);
            this.button2.TabIndex = 34;
            this.button2.Text = "X";
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // iconMenu
            // 
            this.iconMenu.AutoScroll = true;
            this.iconMenu.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.iconMenu.BackColor = System.Drawing.Color.Black;
            this.iconMenu.DeleteMarker = null;
            this.iconMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconMenu.Location = new System.Drawing.Point(0, 0);
            this.iconMenu.Name = "iconMenu";
            this.iconMenu.Size = new System.Drawing.Size(240, 294);
            this.iconMenu.SlotHeight = 75;
            this.iconMenu.SlotWidth = 75;
            this.iconMenu.TabIndex = 0;
            this.iconMenu.Tag = "";
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 272);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(240, 22);
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.toolBarButton1);
            this.toolBar1.Buttons.Add(this.toolBarButton2);
            this.toolBar1.Buttons.Add(this.toolBarButton3);
            this.toolBar1.Buttons.Add(this.toolBarButton4);
            this.toolBar1.Buttons.Add(this.toolBarButton9);
            this.toolBar1.Buttons.Add(this.toolBarButton6);
            this.toolBar1.Buttons.Add(this.toolBarButton7);
            this.toolBar1.Buttons.Add(this.toolBarButton8);
            this.toolBar1.Buttons.Add(this.toolBarButton11);
            this.toolBar1.Buttons.Add(this.toolBarButton12);
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 4;
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.ImageIndex = 1;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.DropDownMenu = this.contextMenu2;
            this.toolBarButton9.ImageIndex = 5;
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.ImageIndex = 7;
            this.toolBarButton7.Tag = "";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.ImageIndex = 2;
            // 
            // toolBarButton12
            // 
            this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.RegTextBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.iconMenu);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.statusBar1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = ".";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
