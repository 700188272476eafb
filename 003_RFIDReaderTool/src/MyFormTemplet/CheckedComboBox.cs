using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RFIDReaderTool.MyFormTemplet
{
    /// <summary>
    /// A combo box whose items carry check marks. Opening it shows a checked list of Items
    /// instead of the normal list; Text is the checked items' display texts, in item order,
    /// joined with ValueSeparator.
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        private readonly CheckedListBox lst_Items;
        // Checked items by reference, so the state follows the item whatever its index.
        private readonly HashSet<object> checkedItems = new HashSet<object>();

        public CheckedComboBox()
        {
            this.lst_Items = new CheckedListBox();
            this.lst_Items.IntegralHeight = false;
            this.lst_Items.Visible = false;
            this.lst_Items.ItemCheck += lst_Items_ItemCheck;
            // The list closes when it loses the focus.
            this.lst_Items.Leave += (s, e) => { lst_Items.Visible = false; UpdateText(); };
            this.ValueSeparator = ", ";
        }

        /// <summary>
        /// When true a click on an item toggles its check mark at once.
        /// </summary>
        public bool CheckOnClick
        {
            get { return lst_Items.CheckOnClick; }
            set { lst_Items.CheckOnClick = value; }
        }

        /// <summary>
        /// Put between the checked items in Text.
        /// </summary>
        public string ValueSeparator { get; set; }

        public void SetItemChecked(int index, bool isChecked)
        {
            object item = Items[index];
            if (isChecked)
            {
                checkedItems.Add(item);
            }
            else
            {
                checkedItems.Remove(item);
            }
            UpdateText();
        }

        public bool GetItemChecked(int index)
        {
            return checkedItems.Contains(Items[index]);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // The native list is replaced by the checked list.
            BeginInvoke(new Action(ShowCheckedList));
        }

        private void ShowCheckedList()
        {
            DroppedDown = false;
            lst_Items.BeginUpdate();
            lst_Items.Items.Clear();
            lst_Items.DisplayMember = DisplayMember;
            foreach (object item in Items)
            {
                lst_Items.Items.Add(item, checkedItems.Contains(item));
            }
            lst_Items.EndUpdate();
            int rows = Math.Max(1, Math.Min(Items.Count, MaxDropDownItems));
            int itemHeight = Math.Max(lst_Items.ItemHeight, lst_Items.Font.Height + 2);
            // The list opens on the form, over the controls below the box.
            Form form = FindForm();
            if (form == null)
            {
                return;
            }
            if (lst_Items.Parent != form)
            {
                form.Controls.Add(lst_Items);
            }
            lst_Items.Bounds = new System.Drawing.Rectangle(form.PointToClient(Parent.PointToScreen(new System.Drawing.Point(Left, Bottom))),
                new System.Drawing.Size(Width, rows * itemHeight + 4));
            lst_Items.Visible = true;
            lst_Items.BringToFront();
            lst_Items.Focus();
        }

        private void lst_Items_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            object item = lst_Items.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                checkedItems.Add(item);
            }
            else
            {
                checkedItems.Remove(item);
            }
            BeginInvoke(new Action(UpdateText));
        }

        private void UpdateText()
        {
            List<string> texts = new List<string>();
            foreach (object item in Items)
            {
                if (checkedItems.Contains(item))
                {
                    texts.Add(GetItemText(item));
                }
            }
            this.Text = string.Join(ValueSeparator, texts);
        }
    }
}
