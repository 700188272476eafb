namespace RFIDReaderTool.MyForm.SettingForms
{
    /// <summary>
    /// An entry of a CheckedComboBox: the shown Name and the Value it stands for (its bit or list
    /// position).
    /// </summary>
    public class CCBoxItem
    {
        public CCBoxItem(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public int Value { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
