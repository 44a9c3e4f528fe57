using System;
using System.Windows.Forms;

namespace AutoNumLock
{
    public partial class KeyboardInfoEdit : Form
    {
        /// <summary>
        /// The keyboard to edit, set by the caller before ShowDialog. Only OK writes into it.
        /// </summary>
        public KeyboardInfo m_Kedit;

        public KeyboardInfoEdit()
        {
            InitializeComponent();
        }

        private void KeyboardInfoEdit_Load(object sender, EventArgs e)
        {
            labelDescription.Text = m_Kedit.Description;
            labelPort.Text = KeyboardInfo.PORT_NAME[(int)m_Kedit.Port];
            textBoxComment.Text = m_Kedit.Comment;

            comboBox10Key.Items.Clear();
            comboBox10Key.Items.AddRange(KeyboardInfo.TEN_KEY_EXIST_NAME);
            comboBox10Key.SelectedIndex = (int)m_Kedit.Status10Key;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_Kedit.SetKeyboardComment(textBoxComment.Text);
            m_Kedit.SetKeyboardStatus10Key((KeyboardInfo.STATUS_10KEY)comboBox10Key.SelectedIndex);
        }
    }
}
