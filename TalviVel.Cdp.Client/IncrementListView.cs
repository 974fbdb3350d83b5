/*
 * Shows one page of recovery points in a grouped, sorted list, and turns toolbar, pager and
 * context-menu input into events for the host. The host sets PageInfo and calls LoadIncrementList,
 * which builds the drive and date filter choices from that page and fills the rows through
 * PopulateIncrementListView. Changing a filter rebuilds the rows from the same page and fetches
 * nothing. The paging buttons, the page box, the page-size menu and the refresh button all end in
 * RefreshList with a page number and size, and the rows change only when LoadIncrementList runs
 * again. Mount, restore and unmount choices go out through ExecuteCdpAction, and txtPageNumber.Tag
 * holds the current page as an int for the pager methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TalviVel.Cdp.Service;
using System.Text;
using System.Globalization;

namespace TalviVel.Cdp.Client
{
    // designed to present a view of the recovery points the customer has created.
    public partial class IncrementListView : UserControl
    {
        /// <summary>
        /// Raised with a 1-based page number and a page size whenever the user asks for another
        /// page, another page size or a refresh. The control reloads nothing itself.
        /// </summary>
        public event EventHandler<RefreshEventArgs> RefreshList;
        /// <summary>
        /// Raised with the chosen action and the selected recovery point. Unmount sends a null
        /// recovery point.
        /// </summary>
        public event EventHandler<CdpActionEventArgs> ExecuteCdpAction;

        public IncrementListView()
        {
            // Must run first, because every control touched below is created here.
            InitializeComponent();

            this.DisplayContextMenu = true;

            // Starts with an empty page so that filter and paging code have a PageInfo to read
            // before the host supplies one.
            m_pageInfo = new IterationInfoPage();
            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            // From here on, every Sort call on the list uses this sorter, including the one at the
            // end of PopulateIncrementListView.
            this.lvRecoveryPoints.ListViewItemSorter = lvwColumnSorter;

            // Set the column number that is to be sorted; default to 
            // the first column.

            lvwColumnSorter.SortColumn = this.clmTicks.Index;

            // Set the sort order to descending by default.
            lvwColumnSorter.Order = SortOrder.Descending;

            // Perform the sort with these new sort options.
            lvRecoveryPoints.Sort();

            txtPageNumber.Text = "1";
            // Replaces the designer's string Tag "1" with an int, since MovePage and
            // AdjustNewPageValue cast the Tag to int.
            txtPageNumber.Tag = 1;

            // Drops the designer's fixed page-size entries and builds one entry per pageSizes
            // value, each carrying its size in Tag.
            tsddPageSize.DropDownItems.Clear();
            foreach (int value in this.pageSizes)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(string.Format("{0} Items", value));
                tsmi.Tag = value;
                tsmi.Click += new EventHandler(this.NumberOfItemsPerPage_Click);
                tsddPageSize.DropDownItems.Add(tsmi);
            }

            // Index 2 of pageSizes is 25, so 25 items per page starts checked. tsddPageSize.Tag
            // then holds 25 as an int for the page-size and unmount refresh calls.
            ToolStripMenuItem current = this.tsddPageSize.DropDownItems[2] as ToolStripMenuItem;
            current.Checked = true;
            tsddPageSize.Text = string.Format("Items per page: {0}", current.Tag.ToString());
            tsddPageSize.Tag = current.Tag;

            _cdpProxy = new CdpServiceProxy();
        }

        #region Public Properties
        /// <summary>
        /// Text of the drive-filter drop-down. tsi_CheckStateChanged overwrites it on every filter
        /// change.
        /// </summary>
        public string DriveFilterLabel
        {
            get { return this.tsbtnFilter.Text; }
            set { this.tsbtnFilter.Text = value; }
        }

        /// <summary>
        /// The live drive menu items. LoadIncrementList clears and rebuilds them on every load.
        /// </summary>
        public ToolStripItemCollection DriveFilter
        {
            get { return this.tsbtnFilter.DropDownItems; }
        }

        /// <summary>
        /// Date filter combo. An empty entry or no selection means no date filter.
        /// </summary>
        public ToolStripComboBox DateFilter
        {
            get { return this.toolStripLabel2; }
        }

        #endregion

        #region Paging Helpers
        /// <summary>
        /// Choices for the page-size menu. The constructor checks the entry at index 2 by default.
        /// </summary>
        int[] pageSizes = new int[] { 3, 10, 25, 50, 100, 250, 500, 1000 };
        /// <summary>
        /// Page number of the last loaded page. The page-size and unmount refreshes ask for this
        /// page again.
        /// </summary>
        int _pageNumber = 1;
        #endregion

        #region Filtering Drives Helper Functions
        /// <summary>
        /// Returns true when no date is chosen. Otherwise it compares the item's short date text,
        /// case-insensitively, with the combo text, which LoadIncrementList filled with the same
        /// short-date format.
        /// </summary>
        internal bool IsItemInDateFilter(InterationInfo info)
        {
            ToolStripComboBox combo = this.DateFilter;
            if (combo.SelectedIndex < 0 || combo.SelectedItem.ToString() == string.Empty)
            {
                return true;
            }
            
            if (string.Compare(info.CreatedDateTime.ToShortDateString(), combo.SelectedItem.ToString(), true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every filter token must occur somewhere in the item's DriveList string, so all checked
        /// drives must be present. An empty filter list matches every item.
        /// </summary>
        internal bool IsItemInDriveFilter(InterationInfo info, List<string> filterList)
        {
            bool match = true;
            foreach (string filter in filterList)
            {
                if (info.DriveList.Contains(string.Format("{0}", filter)) == false)
                {
                    match = false;
                }
            }

            return match;
        }

        #endregion

        #region Events
        private void tsbtnFilter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refresh button: it goes back to page 1 and reuses the page-box handler, which clamps the
        /// page and raises RefreshList.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.txtPageNumber.Text = "1";
            this.tstxtPageNumber_Leave(this.txtPageNumber, null);
        }

        #endregion

        /// <summary>
        /// Call after setting PageInfo. It rebuilds the drive menu, the date list, the rows and the
        /// pager text from that page.
        /// </summary>
        public void LoadIncrementList()
        {
            SortedList drives = new SortedList();
            SortedList dates = new SortedList();
            List<string> driveList = new List<string>();

            // sort the data and push into the detail list
            IterationComparer comparer = new IterationComparer();
            // Sorting a copy leaves the order of PageInfo's own array untouched. The copy is used
            // only to collect drives and dates.
            List<InterationInfo> iterationsList = new List<InterationInfo> (m_pageInfo.IterationInfo);
            iterationsList.Sort(comparer);

            foreach (InterationInfo i in iterationsList)
            {
                // Drive tokens are split out of DriveList. The SortedList keeps each drive once
                // and yields the keys in sorted order for the menu.
                string[] parsedDriveList = i.DriveList.Split(AppConsts.CharSpace, StringSplitOptions.RemoveEmptyEntries);
                foreach (string drive in parsedDriveList)
                {
                    if (drives.ContainsKey(drive) == false)
                    {
                        drives.Add(drive, drive);
                        driveList.Add(drive);
                    }
                }

                // Keyed by short date text, so several recovery points from the same day give one
                // date entry.
                if (dates.ContainsKey(i.CreatedDateTime.ToShortDateString()) == false)
                {
                    dates.Add(i.CreatedDateTime.ToShortDateString(), i.CreatedDateTime);
                }
            }

            // New drive items start unchecked, so any drive checks from an earlier page are
            // dropped.
            tsbtnFilter.DropDownItems.Clear();
            foreach (string sDrive in drives.GetKeyList())
            {
                ToolStripMenuItem mi = new ToolStripMenuItem();
                mi.Text = string.Format(CultureInfo.InvariantCulture, @"{0}:\", sDrive);
                mi.Tag = sDrive;
                mi.CheckOnClick = true;
                mi.CheckStateChanged += new EventHandler(tsi_CheckStateChanged);
                tsbtnFilter.DropDownItems.Add(mi);
            }
            // Updates the filter label and fills the rows with no drive filter, using whatever
            // date was selected before the date list is rebuilt.
            tsi_CheckStateChanged(null, null);

            // Date Filter
            toolStripLabel2.Items.Clear();
            // The empty first entry is the "no date filter" choice accepted by IsItemInDateFilter.
            toolStripLabel2.Items.Add(string.Empty);
            foreach (string sDate in dates.GetKeyList())
            {
                // Inserting each key at index 1 reverses the key order. Keys a, b, c give the list
                // "", c, b, a. The keys are ordered as text, not as dates.
                toolStripLabel2.Items.Insert(1, sDate);
            }

            // populate the main screen
            PopulateIncrementListView(m_pageInfo.IterationInfo, new List<string>());

            // pager
            this.toolStripLabel4.Text = string.Format("{0}", this.PageInfo.NumberPages);
            // The pager shows the page the host loaded, and the Tag update below keeps the int
            // copy in step with it.
            this.txtPageNumber.Text = string.Format("{0}", this.PageInfo.Page);
            // The loaded page is the one Next, Previous and refreshes go on from.
            this.txtPageNumber.Tag = this.PageInfo.Page;
            _pageNumber = this.PageInfo.Page;
        }

        /// <summary>
        /// Rebuilds the rows from the current page, keeping only items that pass both filters. An
        /// empty driveFilter means no drive filter.
        /// </summary>
        private void PopulateIncrementListView(InterationInfo[] iterationList, List<string> driveFilter)
        {
            // Rows are rebuilt from scratch each time, so any earlier selection is lost.
            lvRecoveryPoints.Items.Clear();

            // Rows always come from m_pageInfo.IterationInfo, the current page.
            foreach (InterationInfo i in m_pageInfo.IterationInfo)
            {
                // apply filter
                if (IsItemInDriveFilter(i, driveFilter) && IsItemInDateFilter(i))
                {
                    ListViewItem.ListViewSubItem [] items = new ListViewItem.ListViewSubItem[6];
                    // The first column shows no text. Its Tag carries the creation ticks, matching
                    // the ticks column the sorter uses by default.
                    items[0] = new ListViewItem.ListViewSubItem(null, string.Empty);
                    items[1] = new ListViewItem.ListViewSubItem(null, i.ImageNumber.ToString());
                    items[2] = new ListViewItem.ListViewSubItem(null, i.CreatedDateTime.ToShortDateString());
                    items[3] = new ListViewItem.ListViewSubItem(null, i.CreatedDateTime.ToShortTimeString());
                    items[4] = new ListViewItem.ListViewSubItem(null, i.DriveList);
                    items[5] = new ListViewItem.ListViewSubItem(null, i.MountedDrives);

                    ListViewItem lvi = new ListViewItem(items, -1);
                    lvi.SubItems[0].Tag = i.CreatedDateTime.Ticks.ToString();
                    // GetSelectedItem and SelectIncrement read the recovery point back from this
                    // Tag.
                    lvi.Tag = i;

                    if (string.IsNullOrEmpty(i.MountedDrives) == false)
                    {
                        // Image 0 is the only image added to imageList1 and marks rows that have
                        // mounted drives.
                        lvi.ImageIndex = 0;
                    }
                    // Compares dates only. If today is the 10th, an item from the 9th goes to
                    // Yesterday, from the 3rd to LastSevenDays, and from the 2nd to Older.
                    if (i.CreatedDateTime.Date >= DateTime.Today)
                    {
                        lvi.Group = lvRecoveryPoints.Groups[@"Group_Today"];
                    }
                    else if (i.CreatedDateTime.Date >= DateTime.Today.AddDays(-1))
                    {
                        lvi.Group = lvRecoveryPoints.Groups[@"Group_Yesterday"];
                    }
                    else if (i.CreatedDateTime.Date >= DateTime.Today.AddDays(-7))
                    {
                        lvi.Group = lvRecoveryPoints.Groups[@"Group_LastSevenDays"];
                    }
                    else // Group_Older
                    {
                        lvi.Group = lvRecoveryPoints.Groups[@"Group_Older"];
                    }

                    this.lvRecoveryPoints.Items.Add(lvi);
                }
            }

            // Setting a different value first makes sure the property really changes. Sort then
            // reorders the rows with the sorter assigned in the constructor.
            this.lvRecoveryPoints.Sorting = SortOrder.Descending;
            this.lvRecoveryPoints.Sorting = SortOrder.Ascending;
            this.lvRecoveryPoints.Sort();
        }

        /// <summary>
        /// Choosing a date reapplies both filters through the same path as a drive check change.
        /// </summary>
        private void toolStripLabel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            tsi_CheckStateChanged(null, null);
        }

        /// <summary>
        /// Runs when any drive item's check changes, when the date changes, and from
        /// LoadIncrementList. It collects the Tag of each checked drive and rebuilds the rows.
        /// </summary>
        private void tsi_CheckStateChanged(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"Filter Drive(s)( ");
            bool check = false;
            List<string> lst = new List<string>();
            
            foreach (ToolStripMenuItem i in tsbtnFilter.DropDownItems)
            {
                if (i.CheckState == CheckState.Checked)
                {
                    check = true;
                    sb.AppendFormat(@"{0} ", i.Tag.ToString());
                    lst.Add(i.Tag.ToString());
                }
            }
            sb.Append(" )");

            if (check)
            {
                // With C and D checked, the label reads "Filter Drive(s) [ C, D ]".
                tsbtnFilter.Text = string.Format(@"Filter Drive(s) [ {0} ]", string.Join(@", ", lst.ToArray()));
            }
            else
            {
                tsbtnFilter.Text = "Filter Drive(s)";
            }

            PopulateIncrementListView(m_pageInfo.IterationInfo, lst);
        }

        /// <summary>
        /// Selects the first row with the same ImageNumber and focuses the list. Other selected
        /// rows stay as they are, and a null or unmatched argument changes nothing.
        /// </summary>
        public void SelectIncrement(InterationInfo info)
        {
            if (info == null)
            {
                return;
            }

            foreach (ListViewItem i in lvRecoveryPoints.Items)
            {
                InterationInfo item = i.Tag as InterationInfo;
                if (item != null && item.ImageNumber == info.ImageNumber)
                {
                    i.Selected = true;
                    lvRecoveryPoints.Select();
                    break;
                }
            }
        }

        /// <summary>
        /// Only Mount and Restore act here. The unmount entry acts through its drop-down child in
        /// menuItem_Click. Any exception is logged and not rethrown.
        /// </summary>
        private void cmsImageActions_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                InterationInfo info = GetSelectedItem();
                if (info != null)
                {
                    if (mnuMount.Equals(e.ClickedItem))
                    {
                        this.OnExecuteCdpAction(CdpAction.MountWizard, info);
                    }
                    else if (mnuRestore.Equals(e.ClickedItem))
                    {
                        this.OnExecuteCdpAction(CdpAction.RestoreWizard, info);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteException("IncrementListView.cmsImageActions_ItemClicked", ex);
            }
        }

        /// <summary>
        /// Returns the recovery point of the first selected row, or null when no row is selected.
        /// </summary>
        private InterationInfo GetSelectedItem()
        {
            InterationInfo info = null;
            if (this.lvRecoveryPoints != null && this.lvRecoveryPoints.SelectedItems.Count > 0 && this.lvRecoveryPoints.SelectedItems[0].Tag != null)
            {
                info = this.lvRecoveryPoints.SelectedItems[0].Tag as InterationInfo;
            }
            return info;
        }

        private CdpServiceProxy _cdpProxy;

        /// <summary>
        /// Before the menu shows, it asks the service for status and enables Mount when no drives
        /// are mounted, or Unmount otherwise. If status or its MountedDrives is null, the menu
        /// keeps its previous states.
        /// </summary>
        private void cmsImageActions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.SuspendLayout();
                if (this._cdpProxy != null)
                {
                    StatusUpdateData status = this._cdpProxy.GetCdpSeriviceStatusSummary(10, 1);
                    if (status != null)
                    {
                        if (status.MountedDrives != null)
                        {
                            if (status.MountedDrives.Length < 1)
                            {
                                this.mnuMount.Enabled = true;
                                this.mnuUnMountDrive.Enabled = false;
                            }
                            else
                            {
                                this.mnuMount.Enabled = false;
                                this.mnuUnMountDrive.Enabled = true;

                                // Rebuilt on each opening, so the submenu holds exactly one entry,
                                // labelled from the first mounted-drive record.
                                this.mnuUnMountDrive.DropDownItems.Clear();
                                ToolStripMenuItem item = new ToolStripMenuItem();
                                item.Text = status.MountedDrives[0].MountedDrives;
                                item.Tag = status;
                                item.Click += new EventHandler(this.menuItem_Click);
                                this.mnuUnMountDrive.DropDownItems.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteException("IncrementListView.cmsImageActions_Opening", ex);
            }
            finally
            {
                // Runs in finally, so layout resumes even when the status call throws.
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// After asking for the unmount, it asks again for the last loaded page at the size chosen
        /// in the page-size menu.
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            this.OnExecuteCdpAction(CdpAction.UnMountDrive, null);
            this.OnRefreshList(_pageNumber, (int)tsddPageSize.Tag);
        }

        /// <summary>
        /// Clicking the size already checked does nothing. Otherwise the clicked entry becomes the
        /// only checked one, its size moves into tsddPageSize.Tag, and the last loaded page is
        /// requested at that size.
        /// </summary>
        private void NumberOfItemsPerPage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = sender as ToolStripMenuItem;
            if (mi.Checked)
            {
                return;
            }

            mi.Checked = true;
            foreach (ToolStripMenuItem i in tsddPageSize.DropDownItems)
            {
                if (mi.Equals(i))
                {
                    mi.Checked = true;
                    tsddPageSize.Text = string.Format("Items per page: {0}", mi.Tag.ToString());
                    tsddPageSize.Tag = mi.Tag;
                }
                else
                {
                    i.Checked = false;
                }
            }

            OnRefreshList(_pageNumber, (int)tsddPageSize.Tag);
        }

        /// <summary>
        /// Raises RefreshList only when someone has subscribed.
        /// </summary>
        private void OnRefreshList(int pageNumber, int itemsPerPage)
        {
            if (RefreshList != null)
            {
                RefreshList(this, new RefreshEventArgs { ItemsPerPage = itemsPerPage, Page = pageNumber });
            }
        }

        private void OnExecuteCdpAction(CdpAction action, InterationInfo info)
        {
            if (this.ExecuteCdpAction != null)
            {
                this.ExecuteCdpAction(this, new CdpActionEventArgs(action, info));
            }
        }

        /// <summary>
        /// Text that does not parse, or any exception, puts back the last page held in the Tag. A
        /// number goes on to AdjustNewPageValue for clamping.
        /// </summary>
        private void tstxtPageNumber_Leave(object sender, EventArgs e)
        {
            ToolStripTextBox tsPageNumber = sender as ToolStripTextBox;
            try
            {
                int newvalue = 0;
                if (int.TryParse(tsPageNumber.Text, out newvalue))
                {
                    AdjustNewPageValue(newvalue);
                }
                else
                {
                    this.txtPageNumber.Text = string.Format("{0}", this.txtPageNumber.Tag.ToString());
                }
            }
            catch (Exception)
            {
                this.txtPageNumber.Text = string.Format("{0}", this.txtPageNumber.Tag.ToString());
            }
        }

        /// <summary>
        /// Clamps to 1..NumberPages. With 4 pages, 9 becomes 4 and 0 becomes 1. With 0 pages the
        /// second clamp yields 0. RefreshList is raised even when the page did not change, using
        /// PageInfo's page size.
        /// </summary>
        private void AdjustNewPageValue(int newValue)
        {
            if (newValue < 1)
            {
                newValue = 1;
            }

            if (newValue > this.PageInfo.NumberPages)
            {
                newValue = this.PageInfo.NumberPages;
            }

            if (newValue != (int)this.txtPageNumber.Tag)
            {
                this.txtPageNumber.Tag = newValue;
                this.txtPageNumber.Text = string.Format("{0}", newValue);
            }

            OnRefreshList(newValue, this.PageInfo.ItemsPerPage);
        }

        /// <summary>
        /// Works from the int page in the Tag. From page 3, Next asks for 4 and Previous for 2. An
        /// unknown sender leaves -1, which clamps to 1.
        /// </summary>
        private void MovePage(object sender, EventArgs e)
        {
            int newPageValue = -1;
            if (this.tsbtnMoveBegining.Equals(sender))
            {
                newPageValue = 1;
            }
            else if (this.tsbtnMoveEnd.Equals(sender))
            {
                newPageValue = this.PageInfo.NumberPages;
            }
            else if (this.tsbtnMoveNext.Equals(sender))
            {
                newPageValue = (int)this.txtPageNumber.Tag;
                newPageValue++;
            }
            else if (this.tsbtnMovePrevious.Equals(sender))
            {
                newPageValue = (int)this.txtPageNumber.Tag;
                newPageValue--;
            }

            AdjustNewPageValue(newPageValue);
        }

        /// <summary>
        /// The menu opens only for a right click on a row, and only while DisplayContextMenu is
        /// true. Clicks on empty space show nothing.
        /// </summary>
        private void lvRecoveryPoints_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._displayContextMenu && e.Button == MouseButtons.Right)
            {
                ListViewHitTestInfo info = this.lvRecoveryPoints.HitTest(e.X, e.Y);
                if (info.Item != null)
                {
                    this.cmsImageActions.Show(this.lvRecoveryPoints, e.X, e.Y);
                }
            }
        }

        public bool DisplayToolbar
        {
            get
            {
                // Reading this property also makes the pager's visibility match the refresh
                // button's.
                this.tsPager.Visible = this.toolStripButton2.Visible;
                return this.toolStripButton2.Visible;
            }
            set
            {
                this.toolStripButton2.Visible = value;
                this.tsPager.Visible = value;
            }
        }

        /// <summary>
        /// Shows or hides the date label and the date combo together.
        /// </summary>
        public bool Filterable
        {
            get { return this.toolStripLabel3.Visible; }
            set
            {
                this.toolStripLabel3.Visible = value;
                this.toolStripLabel2.Visible = value;
            }
        }
        public bool DisplayGrouping
        {
            get { return this.lvRecoveryPoints.ShowGroups; }
            set { this.lvRecoveryPoints.ShowGroups = value; }
        }
    }

    /// <summary>
    /// Page is 1-based. ItemsPerPage is the size the host should load.
    /// </summary>
    public class RefreshEventArgs
    {
        public int Page;
        public int ItemsPerPage;
    }
}
