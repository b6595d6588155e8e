// Stand-in for CFPrinting.SmartDevicePrintEngine, the handheld's serial printer, a device this machine does not have.
// A plain stand-in: a logical page of text; Print() appends the page as text to a file named after Port (relative names
// are in the program's folder), and Preview() shows the pages added with AddToPreview() in a window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CFPrinting
{
    public class SmartDevicePrintEngine
    {
        private char[][] page = new char[0][];
        private readonly List<string> preview = new List<string>();

        public string Port { get; set; }
        public short TurkishFont { get; set; }

        /// <summary>A blank page of height rows of width characters; rows and columns are counted from 1.</summary>
        public void CreatePage(int width, int height)
        {
            page = new char[height][];
            for (int i = 0; i < height; i++)
                page[i] = new string(' ', width).ToCharArray();
        }

        /// <summary>Writes text into length characters from col on row, left (align 0) or right (align 1) within them.</summary>
        public void WriteToLogicalPage(int col, int row, int length, int align, string text)
        {
            if (row < 1 || row > page.Length)
                return;
            if (text.Length > length)
                text = text.Substring(0, length);
            int start = col - 1 + (align == 1 ? length - text.Length : 0);
            for (int i = 0; i < text.Length && start + i < page[row - 1].Length; i++)
                if (start + i >= 0)
                    page[row - 1][start + i] = text[i];
        }

        private string PageText()
        {
            StringBuilder text = new StringBuilder();
            foreach (char[] line in page)
                text.Append(new string(line).TrimEnd()).Append('\n');
            return text.ToString();
        }

        public void Print()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(SmartDevicePrintEngine).Assembly.Location), Port);
            File.AppendAllText(file, PageText() + "\f\n", new UTF8Encoding(false));
        }

        public void NewPage()
        {
            CreatePage(page.Length == 0 ? 0 : page[0].Length, page.Length);
        }

        public void AddToPreview()
        {
            preview.Add(PageText());
        }

        public void Preview()
        {
            using (Form window = new Form { Text = "Önizleme", ClientSize = new System.Drawing.Size(240, 294) })
            {
                window.Controls.Add(new TextBox
                {
                    Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8F),
                    Text = string.Join("\f\n", preview.ToArray()).Replace("\n", Environment.NewLine)
                });
                preview.Clear();
                window.ShowDialog();
            }
        }
    }
}
