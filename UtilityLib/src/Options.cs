using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ProgramOptions
{
    /// <summary>
    /// Program settings kept in an XML file: one element per key, named by the key's enum member
    /// name, holding the value as text with its type name, so that every value comes back with
    /// the type it was stored with. Safe to read from worker threads.
    /// </summary>
    public class Options
    {
        private class Item
        {
            public object m_pValue;
            public bool m_bReadOnly;
        }

        private readonly Type m_pEnumType;
        private readonly string m_sFileName;
        private readonly object m_pLock = new object();
        private Dictionary<string, Item> m_pItems = new Dictionary<string, Item>();

        /// <param name="enumType">the enum whose members are the keys (gives the order in file and dialog)</param>
        /// <param name="fileName">the XML file</param>
        public Options(Type enumType, string fileName)
        {
            m_pEnumType = enumType;
            m_sFileName = fileName;
        }

        /// <summary>
        /// Reads the file in place of the values held. Returns the number of values read, 0 when
        /// there is no file and -1 when it cannot be read; never throws.
        /// </summary>
        public int LoadData()
        {
            Dictionary<string, Item> pItems = new Dictionary<string, Item>();

            try
            {
                if (!File.Exists(m_sFileName))
                    return 0;
                XmlDocument pDoc = new XmlDocument();
                // A stream, because Load(string) would take the name for a URI.
                using (FileStream pStream = File.OpenRead(m_sFileName))
                    pDoc.Load(pStream);
                foreach (XmlNode pNode in pDoc.DocumentElement.ChildNodes)
                {
                    XmlElement pElement = pNode as XmlElement;
                    if (pElement == null)
                        continue;
                    Item pItem = new Item();
                    pItem.m_pValue = FromText(pElement.InnerText, pElement.GetAttribute("Type"));
                    pItem.m_bReadOnly = pElement.GetAttribute("ReadOnly") == "True";
                    pItems[pElement.Name] = pItem;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            lock (m_pLock)
            {
                m_pItems = pItems;
            }
            return pItems.Count;
        }

        /// <summary>Writes every value to the file, creating its folder.</summary>
        public void SaveData()
        {
            lock (m_pLock)
            {
                string sFolder = Path.GetDirectoryName(Path.GetFullPath(m_sFileName));
                Directory.CreateDirectory(sFolder);
                XmlDocument pDoc = new XmlDocument();
                pDoc.AppendChild(pDoc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement pRoot = pDoc.CreateElement(m_pEnumType.Name);
                pDoc.AppendChild(pRoot);
                foreach (string sKey in OrderedKeys())
                {
                    Item pItem = m_pItems[sKey];
                    XmlElement pElement = pDoc.CreateElement(sKey);
                    Type pType = pItem.m_pValue.GetType();
                    // Full name and assembly name without version, so that a new build still reads it.
                    pElement.SetAttribute("Type", pType.FullName + ", " + pType.Assembly.GetName().Name);
                    if (pItem.m_bReadOnly)
                        pElement.SetAttribute("ReadOnly", "True");
                    pElement.InnerText = Convert.ToString(pItem.m_pValue, CultureInfo.InvariantCulture);
                    pRoot.AppendChild(pElement);
                }
                pDoc.Save(m_sFileName);
            }
        }

        /// <summary>The value stored under the key (an enum member or its name), null when there is none.</summary>
        public object GetItem(object key)
        {
            lock (m_pLock)
            {
                Item pItem;
                return m_pItems.TryGetValue(key.ToString(), out pItem) ? pItem.m_pValue : null;
            }
        }

        /// <summary>Adds or replaces a value; a read only value is shown but not editable in the dialog.</summary>
        public void SetNewItem(object key, object value, bool readOnly)
        {
            Item pItem = new Item();
            pItem.m_pValue = value;
            pItem.m_bReadOnly = readOnly;
            lock (m_pLock)
            {
                m_pItems[key.ToString()] = pItem;
            }
        }

        /// <summary>Changes a value in memory (SaveData writes it); an unknown key is added.</summary>
        public void UpdateItem(object key, object value)
        {
            lock (m_pLock)
            {
                Item pItem;
                if (m_pItems.TryGetValue(key.ToString(), out pItem))
                    pItem.m_pValue = value;
                else
                    SetNewItem(key, value, false);
            }
        }

        /// <summary>
        /// The Preferences dialog: every value with an editor of its own type. OK puts the edits
        /// into the values held (the windows save them when they close), Cancel drops them.
        /// </summary>
        public DialogResult ShowDialog()
        {
            List<string> pKeys;
            Dictionary<string, Item> pItems = new Dictionary<string, Item>();
            lock (m_pLock)
            {
                pKeys = OrderedKeys();
                foreach (string sKey in pKeys)
                {
                    Item pCopy = new Item();
                    pCopy.m_pValue = m_pItems[sKey].m_pValue;
                    pCopy.m_bReadOnly = m_pItems[sKey].m_bReadOnly;
                    pItems[sKey] = pCopy;
                }
            }

            using (Form pForm = new Form())
            {
                TableLayoutPanel pTable = new TableLayoutPanel();
                FlowLayoutPanel pButtons = new FlowLayoutPanel();
                Button pOkBtn = new Button();
                Button pCancelBtn = new Button();
                Dictionary<string, Control> pEditors = new Dictionary<string, Control>();

                pForm.Text = "Preferences";
                pForm.Size = new Size(520, 600);
                pForm.StartPosition = FormStartPosition.CenterParent;
                pForm.ShowInTaskbar = false;
                pForm.MinimizeBox = false;
                pForm.MaximizeBox = false;

                pTable.Dock = DockStyle.Fill;
                pTable.AutoScroll = true;
                pTable.ColumnCount = 2;
                pTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                pTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                pTable.SuspendLayout();
                foreach (string sKey in pKeys)
                {
                    Control pEditor = CreateEditor(pItems[sKey].m_pValue);
                    Label pLabel = new Label();
                    pLabel.Text = sKey;
                    pLabel.AutoSize = true;
                    pLabel.Anchor = AnchorStyles.Left;
                    pEditor.Name = sKey;
                    pEditor.Dock = DockStyle.Fill;
                    pEditor.Enabled = !pItems[sKey].m_bReadOnly;
                    pTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    pTable.Controls.Add(pLabel, 0, pTable.RowCount);
                    pTable.Controls.Add(pEditor, 1, pTable.RowCount);
                    pTable.RowCount++;
                    pEditors[sKey] = pEditor;
                }
                pTable.ResumeLayout();

                pOkBtn.Text = "OK";
                pOkBtn.DialogResult = DialogResult.OK;
                pCancelBtn.Text = "Cancel";
                pCancelBtn.DialogResult = DialogResult.Cancel;
                pButtons.Dock = DockStyle.Bottom;
                pButtons.FlowDirection = FlowDirection.RightToLeft;
                pButtons.Height = 36;
                pButtons.Controls.Add(pCancelBtn);
                pButtons.Controls.Add(pOkBtn);
                pForm.Controls.Add(pTable);
                pForm.Controls.Add(pButtons);
                pForm.AcceptButton = pOkBtn;
                pForm.CancelButton = pCancelBtn;

                DialogResult eResult = pForm.ShowDialog();
                if (eResult == DialogResult.OK)
                {
                    lock (m_pLock)
                    {
                        foreach (string sKey in pKeys)
                        {
                            Item pItem;
                            if (!pItems[sKey].m_bReadOnly && m_pItems.TryGetValue(sKey, out pItem))
                                pItem.m_pValue = ReadEditor(pEditors[sKey], pItems[sKey].m_pValue);
                        }
                    }
                }
                return eResult;
            }
        }

        /// <summary>
        /// Keys in the order of the enum's members, then any others; a null value counts as absent.
        /// Call under the lock.
        /// </summary>
        private List<string> OrderedKeys()
        {
            List<string> pKeys = new List<string>();
            foreach (string sName in Enum.GetNames(m_pEnumType))
            {
                if (m_pItems.ContainsKey(sName))
                    pKeys.Add(sName);
            }
            foreach (string sKey in m_pItems.Keys)
            {
                if (!pKeys.Contains(sKey))
                    pKeys.Add(sKey);
            }
            pKeys.RemoveAll(sKey => m_pItems[sKey].m_pValue == null);
            return pKeys;
        }

        /// <summary>
        /// Text back to a value of the stored type. Enums of other assemblies (the program's) are
        /// looked for among the loaded assemblies; a type not found leaves the text.
        /// </summary>
        private static object FromText(string sText, string sTypeName)
        {
            Type pType = FindType(sTypeName);

            if (pType == null || pType == typeof(string))
                return sText;
            if (pType.IsEnum)
                return Enum.Parse(pType, sText);
            return Convert.ChangeType(sText, pType, CultureInfo.InvariantCulture);
        }

        private static Type FindType(string sTypeName)
        {
            Type pType = null;
            try
            {
                pType = Type.GetType(sTypeName, false);
            }
            catch (Exception)
            {
            }
            if (pType != null)
                return pType;
            string sFullName = sTypeName.Split(',')[0].Trim();
            foreach (System.Reflection.Assembly pAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                pType = pAssembly.GetType(sFullName, false);
                if (pType != null)
                    return pType;
            }
            return null;
        }

        private static Control CreateEditor(object pValue)
        {
            Type pType = pValue.GetType();

            if (pType == typeof(bool))
            {
                CheckBox pCheck = new CheckBox();
                pCheck.Checked = (bool)pValue;
                return pCheck;
            }
            if (pType.IsEnum)
            {
                ComboBox pCombo = new ComboBox();
                pCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                pCombo.Items.AddRange(Enum.GetNames(pType));
                pCombo.SelectedItem = pValue.ToString();
                return pCombo;
            }
            if (pType == typeof(int) || pType == typeof(byte))
            {
                NumericUpDown pNumber = new NumericUpDown();
                pNumber.Minimum = pType == typeof(int) ? int.MinValue : byte.MinValue;
                pNumber.Maximum = pType == typeof(int) ? int.MaxValue : byte.MaxValue;
                pNumber.Value = Convert.ToDecimal(pValue);
                return pNumber;
            }
            TextBox pText = new TextBox();
            pText.Text = Convert.ToString(pValue, CultureInfo.InvariantCulture);
            return pText;
        }

        /// <summary>The edited value in the type of the old one; the old one when the text does not convert.</summary>
        private static object ReadEditor(Control pEditor, object pOldValue)
        {
            Type pType = pOldValue.GetType();

            if (pEditor is CheckBox)
                return ((CheckBox)pEditor).Checked;
            if (pEditor is ComboBox)
                return ((ComboBox)pEditor).SelectedItem == null ? pOldValue : Enum.Parse(pType, (string)((ComboBox)pEditor).SelectedItem);
            if (pEditor is NumericUpDown)
                return Convert.ChangeType(((NumericUpDown)pEditor).Value, pType);
            try
            {
                return Convert.ChangeType(pEditor.Text, pType, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return pOldValue;
            }
        }
    }
}
