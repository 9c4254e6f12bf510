/*
 * Edits an item's text settings. The parameterless constructor starts from the default control
 * font, size 12 and Black, while the other copies a stored TextInformation in. OK only sets
 * Accepted and closes, and the caller then reads Text, FontName, FontSize and FontColour, so
 * Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyZAWeb.Library;

namespace EasyZAWeb.Designer
{
    /// <summary>
    /// Dialog for an item's text, font, size and colour. Text is the text typed here, not the
    /// window caption.
    /// </summary>
    public class TextDesigner : Form
    {
        private TextBox textBoxText;
        private ComboBox comboBoxFont;
        private NumericUpDown numericUpDownSize;
        private ComboBox comboBoxColour;
        private Button buttonOK;
        private Button buttonCancel;

        public Boolean Accepted = false;

        public TextDesigner()
        {
            InitializeComponent();
            comboBoxFont.Text = Control.DefaultFont.FontFamily.Name;
            numericUpDownSize.Value = 12;
            comboBoxColour.Text = Color.Black.Name;
        }

        public TextDesigner(TextInformation theTextInformation)
        {
            InitializeComponent();
            textBoxText.Text = theTextInformation.Text;
            comboBoxFont.Text = theTextInformation.Font;
            // NumericUpDown allows only 1 to 200, so a stored size outside that range throws here.
            numericUpDownSize.Value = (decimal)theTextInformation.Size;
            comboBoxColour.Text = theTextInformation.Colour;
        }

        public new String Text
        {
            get { return textBoxText.Text; }
        }

        public String FontName
        {
            get { return comboBoxFont.Text; }
        }

        public float FontSize
        {
            // One decimal place is kept, so a size such as 10.5 comes back as 10.5f.
            get { return (float)numericUpDownSize.Value; }
        }

        public String FontColour
        {
            get { return comboBoxColour.Text; }
        }

        private void InitializeComponent()
        {
            this.textBoxText = new TextBox();
            this.comboBoxFont = new ComboBox();
            this.numericUpDownSize = new NumericUpDown();
            this.comboBoxColour = new ComboBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            // 
            // textBoxText
            // 
            this.textBoxText.Location = new Point(12, 12);
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Size = new Size(360, 120);
            // 
            // comboBoxFont
            // 
            foreach (FontFamily aFamily in FontFamily.Families)
                this.comboBoxFont.Items.Add(aFamily.Name);
            this.comboBoxFont.Location = new Point(12, 140);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new Size(200, 21);
            // 
            // numericUpDownSize
            // 
            this.numericUpDownSize.DecimalPlaces = 1;
            this.numericUpDownSize.Minimum = 1;
            this.numericUpDownSize.Maximum = 200;
            this.numericUpDownSize.Location = new Point(220, 140);
            this.numericUpDownSize.Name = "numericUpDownSize";
            this.numericUpDownSize.Size = new Size(60, 20);
            // 
            // comboBoxColour
            // 
            this.comboBoxColour.Items.AddRange(Enum.GetNames(typeof(KnownColor)));
            this.comboBoxColour.Location = new Point(12, 168);
            this.comboBoxColour.Name = "comboBoxColour";
            this.comboBoxColour.Size = new Size(200, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(216, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(297, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // TextDesigner
            // 
            this.ClientSize = new Size(384, 235);
            this.Controls.AddRange(new Control[] { this.textBoxText, this.comboBoxFont, this.numericUpDownSize, this.comboBoxColour, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "TextDesigner";
            base.Text = "Text";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Nothing is validated. The combos stay editable, so any typed font or colour name is
            // returned as is.
            Accepted = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
