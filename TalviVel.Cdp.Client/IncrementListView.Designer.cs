namespace TalviVel.Cdp.Client
{
    partial class IncrementListView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncrementListView));
            this.lvRecoveryPoints = new System.Windows.Forms.ListView();
            this.clmTicks = new System.Windows.Forms.ColumnHeader();
            this.clmImgNumber = new System.Windows.Forms.ColumnHeader();
            this.clmCreatedDate = new System.Windows.Forms.ColumnHeader();
            this.clmImgTime = new System.Windows.Forms.ColumnHeader();
            this.clmImgDrives = new System.Windows.Forms.ColumnHeader();
            this.clmMounted = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmsImageActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnMountDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsListHeader = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripLabel();
            this.tsPager = new System.Windows.Forms.ToolStrip();
            this.tsbtnMoveBegining = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMovePrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txtPageNumber = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnMoveNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMoveEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddPageSize = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsImageActions.SuspendLayout();
            this.tsListHeader.SuspendLayout();
            this.tsPager.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvRecoveryPoints
            // 
            resources.ApplyResources(this.lvRecoveryPoints, "lvRecoveryPoints");
            this.lvRecoveryPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmTicks,
            this.clmImgNumber,
            this.clmCreatedDate,
            this.clmImgTime,
            this.clmImgDrives,
            this.clmMounted});
            this.lvRecoveryPoints.FullRowSelect = true;
            this.lvRecoveryPoints.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvRecoveryPoints.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvRecoveryPoints.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvRecoveryPoints.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvRecoveryPoints.Groups3")))});
            this.lvRecoveryPoints.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRecoveryPoints.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvRecoveryPoints.Items")))});
            this.lvRecoveryPoints.Name = "lvRecoveryPoints";
            this.lvRecoveryPoints.SmallImageList = this.imageList1;
            this.lvRecoveryPoints.UseCompatibleStateImageBehavior = false;
            this.lvRecoveryPoints.View = System.Windows.Forms.View.Details;
            this.lvRecoveryPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvRecoveryPoints_MouseDown);
            // 
            // clmTicks
            // 
            resources.ApplyResources(this.clmTicks, "clmTicks");
            // 
            // clmImgNumber
            // 
            resources.ApplyResources(this.clmImgNumber, "clmImgNumber");
            // 
            // clmCreatedDate
            // 
            resources.ApplyResources(this.clmCreatedDate, "clmCreatedDate");
            // 
            // clmImgTime
            // 
            resources.ApplyResources(this.clmImgTime, "clmImgTime");
            // 
            // clmImgDrives
            // 
            resources.ApplyResources(this.clmImgDrives, "clmImgDrives");
            // 
            // clmMounted
            // 
            resources.ApplyResources(this.clmMounted, "clmMounted");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "mountrec16x16.gif");
            // 
            // cmsImageActions
            // 
            this.cmsImageActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMount,
            this.mnuUnMountDrive,
            this.mnuRestore});
            this.cmsImageActions.Name = "cmsImageActions";
            resources.ApplyResources(this.cmsImageActions, "cmsImageActions");
            this.cmsImageActions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsImageActions_ItemClicked);
            this.cmsImageActions.Opening += new System.ComponentModel.CancelEventHandler(this.cmsImageActions_Opening);
            // 
            // mnuMount
            // 
            this.mnuMount.Image = global::TalviVel.Cdp.Client.Properties.Resources.CdpResolutionActionIcon_MountDrive_16;
            this.mnuMount.Name = "mnuMount";
            resources.ApplyResources(this.mnuMount, "mnuMount");
            // 
            // mnuUnMountDrive
            // 
            this.mnuUnMountDrive.Name = "mnuUnMountDrive";
            resources.ApplyResources(this.mnuUnMountDrive, "mnuUnMountDrive");
            // 
            // mnuRestore
            // 
            this.mnuRestore.Image = global::TalviVel.Cdp.Client.Properties.Resources.CdpResolutionActionIcon_RestoreDrive_16;
            this.mnuRestore.Name = "mnuRestore";
            resources.ApplyResources(this.mnuRestore, "mnuRestore");
            // 
            // tsListHeader
            // 
            resources.ApplyResources(this.tsListHeader, "tsListHeader");
            this.tsListHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsListHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripLabel2,
            this.toolStripLabel3,
            this.toolStripButton1,
            this.tsbtnFilter,
            this.toolStripLabel1,
            this.toolStripSeparator1});
            this.tsListHeader.Name = "tsListHeader";
            this.tsListHeader.Stretch = true;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::TalviVel.Cdp.Client.Properties.Resources.refresh_icon_16x16;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.SelectedIndexChanged += new System.EventHandler(this.toolStripLabel2_SelectedIndexChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // tsbtnFilter
            // 
            this.tsbtnFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            resources.ApplyResources(this.tsbtnFilter, "tsbtnFilter");
            this.tsbtnFilter.Name = "tsbtnFilter";
            this.tsbtnFilter.Click += new System.EventHandler(this.tsbtnFilter_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.CheckOnClick = true;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsPager
            // 
            this.tsPager.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnMoveBegining,
            this.tsbtnMovePrevious,
            this.toolStripSeparator2,
            this.txtPageNumber,
            this.toolStripLabel4,
            this.toolStripSeparator3,
            this.tsbtnMoveNext,
            this.tsbtnMoveEnd,
            this.toolStripSeparator4,
            this.tsddPageSize});
            resources.ApplyResources(this.tsPager, "tsPager");
            this.tsPager.Name = "tsPager";
            // 
            // tsbtnMoveBegining
            // 
            this.tsbtnMoveBegining.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnMoveBegining, "tsbtnMoveBegining");
            this.tsbtnMoveBegining.Name = "tsbtnMoveBegining";
            this.tsbtnMoveBegining.Click += new System.EventHandler(this.MovePage);
            // 
            // tsbtnMovePrevious
            // 
            this.tsbtnMovePrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnMovePrevious, "tsbtnMovePrevious");
            this.tsbtnMovePrevious.Name = "tsbtnMovePrevious";
            this.tsbtnMovePrevious.Click += new System.EventHandler(this.MovePage);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // txtPageNumber
            // 
            resources.ApplyResources(this.txtPageNumber, "txtPageNumber");
            this.txtPageNumber.Name = "txtPageNumber";
            this.txtPageNumber.Tag = "1";
            this.txtPageNumber.Leave += new System.EventHandler(this.tstxtPageNumber_Leave);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbtnMoveNext
            // 
            this.tsbtnMoveNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnMoveNext, "tsbtnMoveNext");
            this.tsbtnMoveNext.Name = "tsbtnMoveNext";
            this.tsbtnMoveNext.Click += new System.EventHandler(this.MovePage);
            // 
            // tsbtnMoveEnd
            // 
            this.tsbtnMoveEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnMoveEnd, "tsbtnMoveEnd");
            this.tsbtnMoveEnd.Name = "tsbtnMoveEnd";
            this.tsbtnMoveEnd.Click += new System.EventHandler(this.MovePage);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsddPageSize
            // 
            this.tsddPageSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddPageSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            resources.ApplyResources(this.tsddPageSize, "tsddPageSize");
            this.tsddPageSize.Name = "tsddPageSize";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // IncrementListView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsPager);
            this.Controls.Add(this.tsListHeader);
            this.Controls.Add(this.lvRecoveryPoints);
            this.Name = "IncrementListView";
            this.cmsImageActions.ResumeLayout(false);
            this.tsListHeader.ResumeLayout(false);
            this.tsListHeader.PerformLayout();
            this.tsPager.ResumeLayout(false);
            this.tsPager.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView IncrementList
        {
            get { return this.lvRecoveryPoints; }
        }

        public TalviVel.Cdp.Service.IterationInfoPage PageInfo
        {
            get { return m_pageInfo; }
            set { m_pageInfo = value; }
        }

        public bool DisplayContextMenu
        {
            get { return _displayContextMenu; }
            set { _displayContextMenu = value; }
        }

        private ListViewColumnSorter lvwColumnSorter;
        
        private TalviVel.Cdp.Service.IterationInfoPage m_pageInfo;
        private bool _displayContextMenu;
        private System.Windows.Forms.ListView lvRecoveryPoints;
        private System.Windows.Forms.ColumnHeader clmImgNumber;
        private System.Windows.Forms.ColumnHeader clmCreatedDate;
        private System.Windows.Forms.ColumnHeader clmImgTime;
        private System.Windows.Forms.ColumnHeader clmImgDrives;
        private System.Windows.Forms.ToolStrip tsListHeader;
        private System.Windows.Forms.ToolStripLabel toolStripButton1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip cmsImageActions;
        private System.Windows.Forms.ToolStripMenuItem mnuMount;
        private System.Windows.Forms.ToolStripMenuItem mnuRestore;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnFilter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ColumnHeader clmTicks;
        private System.Windows.Forms.ToolStripMenuItem mnuUnMountDrive;
        private System.Windows.Forms.ColumnHeader clmMounted;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripComboBox toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStrip tsPager;
        private System.Windows.Forms.ToolStripButton tsbtnMoveBegining;
        private System.Windows.Forms.ToolStripButton tsbtnMovePrevious;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox txtPageNumber;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnMoveNext;
        private System.Windows.Forms.ToolStripButton tsbtnMoveEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton tsddPageSize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
    }
}
