using System;
using System.Net.NetworkInformation;
using System.Collections;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Compares two ListViewItems by the subitem at SortColumn; both items must have that subitem
    /// index or SubItems throws.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            //if the subitem do not have custom tags ,then use text; 
            if ((listviewX.SubItems[ColumnToSort].Tag == null) ||
                (listviewY.SubItems[ColumnToSort].Tag == null))
            {
                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text,
                                        listviewY.SubItems[ColumnToSort].Text);
            }
            else     //if set tags, use tag values;
            {
                // Tags are cast to string, so a non-string Tag throws InvalidCastException here;
                // this lets a column sort by a hidden key instead of its shown text.
                compareResult = ObjectCompare.Compare((string)listviewX.SubItems[ColumnToSort].Tag,
                                        (string)listviewY.SubItems[ColumnToSort].Tag);
            }
            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Negating reverses the case-insensitive order for descending sorts.
                return (-compareResult);
            }
            else
            {
                // With SortOrder.None every pair compares equal, so a sort leaves the order to the
                // sorting routine.
                return 0;
            }
        }

        public int SortColumn
        {
            set { ColumnToSort = value; }
            get { return ColumnToSort; }
        }

        public SortOrder Order
        {
            set { OrderOfSort = value; }
            get { return OrderOfSort; }
        }
    }

    //A helper class to provide functions for combobox control so to easily set/get controls values.
    public sealed class ComboBoxHelper
    {
        /// <summary>
        /// Sentinel key for a placeholder entry; GetControlValue reports an item with this key as
        /// empty.
        /// </summary>
        private const string EMPTY_COMBOBOX_VALUE = "~|~|~";

        public static string EmptyValue
        {
            get { return EMPTY_COMBOBOX_VALUE; }
        }

        private ComboBoxHelper()
        {
        }

        public static void SetComboboxRestrictiveConfiguration(ComboBox ctrl)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }

            // Allow only to select value from the list for combo box.
            ctrl.AutoCompleteSource = AutoCompleteSource.ListItems;
            ctrl.DropDownStyle = ComboBoxStyle.DropDownList;
            ctrl.FormattingEnabled = true;
            // Sorted orders items by their ToString text, which is the display value, not the key.
            ctrl.Sorted = true;
        }

        /// <summary>
        /// Retrieves the underlying value of the given combobox control (which is a key for bounded controls).
        /// </summary>
        /// <param name="ctrl">control from which to retrieve the value.</param>
        /// <returns>value of the control.</returns>
        public static string GetControlValue(ComboBox ctrl)
        {
            if (ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }

            if (ctrl != null)
            {
                // A selected item whose key equals EmptyValue counts as no selection, so it
                // returns string.Empty just like a null or foreign-typed item.
                if (ctrl.SelectedItem != null && ctrl.SelectedItem is ComboboxListItem<string, string>
                    && ((ComboboxListItem<string, string>)ctrl.SelectedItem).Key != EmptyValue)
                {                    
                        return ((ComboboxListItem<string, string>)ctrl.SelectedItem).Key;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// True when nothing is selected, the item is not a string-keyed list item, or its key is
        /// EmptyValue or empty.
        /// </summary>
        public static bool IsEmpty(ComboBox ctrl)
        {
            return string.IsNullOrEmpty(GetControlValue(ctrl));
        }

        /// <summary>
        /// Sets the underlying value of the given combobox control (which is a key - a value of "Key" field in the combobox item class).
        /// </summary>
        /// <param name="ctrl">control on which to set the value.</param>
        /// <param name="value">value to set to the control.</param>
        public static void SetControlValue(ComboBox ctrl, string value)
        {
            // The DataSource branch is taken only when the whole DataSource is a single
            // ComboboxListItem<string, string>; a list of items falls through to the loop below.
            if (ctrl.DataSource is ComboboxListItem<string, string>)
            {
                if (value != null && value.Length > 0)
                {
                    ctrl.SelectedValue = value;
                }
                else
                {
                    ctrl.SelectedText = "";
                    ctrl.SelectedIndex = -1;
                }
            }
            else
            {
                // Clearing first means an unmatched or null value leaves nothing selected rather
                // than the previous choice.
                ctrl.SelectedText = "";
                ctrl.SelectedIndex = -1;

                // Every entry in Items must be a ComboboxListItem<string, string>, or the foreach
                // cast throws InvalidCastException. When no key matches, the selection stays
                // cleared.
                foreach (ComboboxListItem<string, string> item in ctrl.Items)
                {
                    if (item.Key == value)
                    {
                        ctrl.SelectedItem = item;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Combobox list item class with a generic value to hold more than just a descriptive string for the user.
    /// </summary>
    /// <typeparam name="T">type of the value that is stored in the underlying linked list item.</typeparam>
    public class ComboboxListItem<S, T>
    {
        // key is not in ToString() method because multiple items might have the same description but not the same value.

        private S m_key;
        private T m_value;

        public T MyData { get { return m_value; } set { m_value = value; } }
        public S Key { get { return m_key; } set { m_key = value; } }

        public ComboboxListItem(S key, T value)
        {
            m_key = key;
            m_value = value;
        }

        /// <summary>
        /// Throws NullReferenceException when the value is null.
        /// </summary>
        public override string ToString()
        {
            return m_value.ToString();
        }
    }
}
