/*
 * Builds a control-panel window in which a two-level navigation tree on the left picks which of
 * eleven user-control panels fills the area to its right. Selecting a leaf node creates that
 * node's panel on first use, lays it out with ShowPanel, hides the panel shown before, stores it
 * in CurrentPanel and raises a matching event. Outside code listens to those events and reaches
 * each panel through read-only properties. The window's size and position are written under
 * HKEY_CURRENT_USER when it closes and read back when it loads. The node selected at load comes
 * from InitialSelectionName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace quaneLor
{
    public class CtrlPanel: System.Windows.Forms.Form
    {
        /// <summary>
        /// Top-level nodes that have children only group leaves. Selecting one of them redirects to
        /// its first child, so only leaves show a panel.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewNav;
        private System.Windows.Forms.LinkLabel linkLabelBrirotor;
        private System.Windows.Forms.PictureBox pictureBoxIconBrirotor;
        /// <summary>
        /// The designer never fills this here, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Matched against node Name values such as "View", not the visible Text such as "Manage".
        /// It must be set before Load runs to have any effect.
        /// </summary>
        protected string initialSelectionName;
        /// <summary>
        /// Holds the panel most recently shown by treeViewNav_AfterSelect. It is null until the
        /// first leaf is selected.
        /// </summary>
        protected System.Windows.Forms.UserControl CurrentPanel = null;

        /// <summary>
        /// Each panel field stays null until its node is first selected. The object is then reused,
        /// so its state lasts between visits.
        /// </summary>
        protected PanelBlockSites panelBlockSites = null;
        protected PanelAllowSites panelAllowSites = null;
        protected PanelCleanup panelCleanup = null;
        protected PanelCreate panelCreate = null;
        protected PanelView panelView = null;
        protected PanelOptional panelOptional = null;
        protected PanelClicks panelClick = null;
        protected PanelEmail panelEmail = null;
        protected PanelPassword panelPassword = null;
        protected PanelInvite panelInvite = null;
        protected PanelAbout panelAbout = null;

        public event EventHandler OnBlockSites;
        public event EventHandler OnAllowSites;
        public event EventHandler OnCleanup;
        public event EventHandler OnCreate;
        public event EventHandler OnView;
        public event EventHandler OnOptional;
        /// <summary>
        /// new is needed because the name hides the OnClick method inherited from Control.
        /// </summary>
        public new event EventHandler OnClick;
        public event EventHandler OnEmail;
        public event System.EventHandler OnPassword;
        public event System.EventHandler OnInvite;
        public event System.EventHandler OnAbout;

        /// <summary>
        /// Raised with the link label as sender. The form itself opens nothing.
        /// </summary>
        public event System.EventHandler BrirotorLinkClick;

        public CtrlPanel()
        {

            try
            {
                // Required for Windows Form Designer support

                InitializeComponent();

                initialSelectionName = "";
            }
            catch
            {
                // Releases whatever InitializeComponent had already built before the exception
                // goes on to the caller.
                Dispose();
                throw;
            }
            

            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Cleanup");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Block Sites");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Allow Sites");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Protection", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Create");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Manage");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Alerts", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Optional Data");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Click Balance");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Email Address");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Password");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Account Maintenance", new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Invite a Friend");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("About briroTor");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlPanel));
            this.treeViewNav = new System.Windows.Forms.TreeView();
            this.linkLabelBrirotor = new System.Windows.Forms.LinkLabel();
            this.pictureBoxIconBrirotor = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconBrirotor)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewNav
            // 
            this.treeViewNav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewNav.HotTracking = true;
            this.treeViewNav.Location = new System.Drawing.Point(12, 12);
            this.treeViewNav.Name = "treeViewNav";
            treeNode1.Name = "Cleanup";
            treeNode1.Text = "Cleanup";
            treeNode2.Name = "Block";
            treeNode2.Text = "Block Sites";
            treeNode3.Name = "Allow";
            treeNode3.Text = "Allow Sites";
            treeNode4.Name = "Protection";
            treeNode4.Text = "Protection";
            treeNode5.Name = "Create";
            treeNode5.Text = "Create";
            treeNode6.Name = "View";
            treeNode6.Text = "Manage";
            treeNode7.Name = "Alerts";
            treeNode7.Text = "Alerts";
            treeNode8.Name = "Optional";
            treeNode8.Text = "Optional Data";
            treeNode9.Name = "Click";
            treeNode9.Text = "Click Balance";
            treeNode10.Name = "Email";
            treeNode10.Text = "Email Address";
            treeNode11.Name = "Password";
            treeNode11.Text = "Password";
            treeNode12.Name = "Account";
            treeNode12.Text = "Account Maintenance";
            treeNode13.Name = "Invite";
            treeNode13.Text = "Invite a Friend";
            treeNode14.Name = "About";
            treeNode14.Text = "About briroTor";
            this.treeViewNav.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode7,
            treeNode12,
            treeNode13,
            treeNode14});
            this.treeViewNav.Size = new System.Drawing.Size(141, 348);
            this.treeViewNav.TabIndex = 0;
            this.treeViewNav.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNav_AfterSelect);
            // 
            // linkLabelBrirotor
            // 
            this.linkLabelBrirotor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelBrirotor.AutoSize = true;
            this.linkLabelBrirotor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.linkLabelBrirotor.Location = new System.Drawing.Point(538, 366);
            this.linkLabelBrirotor.Name = "linkLabelBrirotor";
            this.linkLabelBrirotor.Size = new System.Drawing.Size(71, 16);
            this.linkLabelBrirotor.TabIndex = 2;
            this.linkLabelBrirotor.TabStop = true;
            this.linkLabelBrirotor.Text = "briroTor.com";
            this.linkLabelBrirotor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBrirotor_LinkClicked);
            // 
            // pictureBoxIconBrirotor
            // 
            this.pictureBoxIconBrirotor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxIconBrirotor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIconBrirotor.Image")));
            this.pictureBoxIconBrirotor.Location = new System.Drawing.Point(516, 366);
            this.pictureBoxIconBrirotor.Name = "pictureBoxIconBrirotor";
            this.pictureBoxIconBrirotor.Size = new System.Drawing.Size(21, 16);
            this.pictureBoxIconBrirotor.TabIndex = 3;
            this.pictureBoxIconBrirotor.TabStop = false;
            // 
            // CtrlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(621, 391);
            this.Controls.Add(this.pictureBoxIconBrirotor);
            this.Controls.Add(this.linkLabelBrirotor);
            this.Controls.Add(this.treeViewNav);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(631, 427);
            this.Name = "CtrlPanel";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control Panel - briroTor Tracking Plus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CtrlPanel_FormClosing);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CtrlPanel_PreviewKeyDown);
            this.Load += new System.EventHandler(this.CtrlPanel_Load);
            this.Move += new System.EventHandler(this.CtrlPanel_Move);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconBrirotor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Disposes the Manage panel and clears the field, so the next selection of the "View" node
        /// builds a fresh one.
        /// </summary>
        public void DeleteManagePanel()
        {
            if (panelView != null)
            {
                panelView.Dispose();
                panelView = null;
            }
        }

        /// <summary>
        /// Same for the Create panel. CreatePanel returns null until the "Create" node is selected
        /// again.
        /// </summary>
        public void DeleteCreatePanel()
        {
            if (panelCreate != null)
            {
                panelCreate.Dispose();
                panelCreate = null;
            }
        }

        private void CtrlPanel_Load(object sender, System.EventArgs e)
        {
            // Expands the groups so their leaves are visible from the start.
            foreach (TreeNode Node in treeViewNav.Nodes)
            {
                Node.Expand();
            }

            // Searches two levels for initialSelectionName. Setting SelectedNode raises
            // AfterSelect, which shows the panel. If no node matches, nothing is selected here.
            foreach (TreeNode Node in treeViewNav.Nodes)
            {
                if (Node.Name == initialSelectionName)
                {
                    treeViewNav.SelectedNode = Node;
                    break;
                }
                else
                {
                    foreach (TreeNode SubNode in Node.Nodes)
                    {
                        if (SubNode.Name == initialSelectionName)
                        {
                            treeViewNav.SelectedNode = SubNode;
                            break;
                        }
                    }
                }
            }

            System.Drawing.Size Bounds = new System.Drawing.Size();
            // Registry.GetValue returns null, not the default, while the key itself is missing (the
            // first start), so the key is made first. Then an absent value gives its default. The
            // defaults 631 x 427 equal MinimumSize, which is the window's outer size.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\briroTor\\briroTor Tracking Plus").Close();
            // Both casts work because FormClosing stores these values as Int32, which the registry
            // keeps as DWORD.
            Bounds.Width = (int)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPw", 631);
            Bounds.Height = (int)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPh", 427);
            this.Size = Bounds;

            System.Drawing.Point Here = new System.Drawing.Point(0, 0);
            // The working area of the screen that holds point 0,0, with taskbars left out.
            System.Drawing.Rectangle ScreenArea = Screen.GetWorkingArea(Here);

            // The center of the working area, its offset included. For example, 1920 x 1040 at 0,0
            // gives a center of 960,520.
            int ScreenCenterHorz = ScreenArea.X + ScreenArea.Width / 2;
            int ScreenCenterVert = ScreenArea.Y + ScreenArea.Height  / 2;

            // Without saved values, the window is centered on that area. For example, 960 - 631/2
            // = 645 and 520 - 427/2 = 307 with integer division, giving 645,307.
            System.Drawing.Point TopLeft = new System.Drawing.Point((int)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPlx", ScreenCenterHorz - Bounds.Width / 2), (int)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPly", ScreenCenterVert - Bounds.Height / 2));
            this.Location = TopLeft;
            // The place is set here, so the start position must not move the window again.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            
        }


        /// <summary>
        /// Read back only by CtrlPanel_Load; setting it after load changes nothing.
        /// </summary>
        public string InitialSelectionName
        {
            set
            {
                initialSelectionName = value;
            }
            get
            {
                return(initialSelectionName);
            }
        }

        /// <summary>
        /// These properties return null for any panel whose node has not been selected yet, or that
        /// was deleted with DeleteManagePanel or DeleteCreatePanel.
        /// </summary>
        public PanelBlockSites BlockSitesPanel
        {
            get
            {
                return panelBlockSites;
            }
        }

        public PanelAllowSites AllowSitesPanel
        {
            get 
            {
                return panelAllowSites;
            }
        }

        public PanelCleanup CleanupPanel
        {
            get
            {
                return panelCleanup;
            }
        }

        public PanelCreate CreatePanel
        {
            get
            {
                return panelCreate;
            }
        }

        public PanelView ViewPanel
        {
            get
            {
                return panelView;
            }
        }

        public PanelOptional OptionalPanel
        {
            get
            {
                return panelOptional;
            }
        }

        public PanelClicks ClickPanel
        {
            get
            {
                return panelClick;
            }
        }

        public PanelPassword PasswordPanel
        {
            get
            {
                return panelPassword;
            }
        }

        public PanelEmail EmailPanel
        {
            get
            {
                return panelEmail;
            }
        }

        public PanelInvite InvitePanel
        {
            get
            {
                return panelInvite;
            }
        }

        public PanelAbout AboutPanel
        {
            get
            {
                return panelAbout;
            }
        }


        /// <summary>
        /// Only hides the panel. It stays in Controls and keeps its state.
        /// </summary>
        public void HideCurrentPanel()
        {
            if (CurrentPanel != null)
            {
                CurrentPanel.Hide();
            }
        }

        //Select a panel by name
        public void SelectPanel(string PanelName)
        {
            // SelectedNode triggers AfterSelect, so this shows the panel just as a click would. An
            // unknown name leaves the selection unchanged.
            TreeNode NodeToShow = FindNodeByName(PanelName);

            if (NodeToShow != null)
            {
                treeViewNav.SelectedNode = NodeToShow;
            }
        }

        /// <summary>
        /// Looks only at the top level and the first level of children, which is as deep as this
        /// tree goes. Returns the first match.
        /// </summary>
        private System.Windows.Forms.TreeNode FindNodeByName(string Name)
        {
            //this routine relies on the fact that a tree node can't have a null name 
            foreach (System.Windows.Forms.TreeNode Node in treeViewNav.Nodes)
            {
                if (Node.Name == Name)
                {
                    return (Node);
                }

                //Does this node have children?
                if (Node.Nodes.Count > 0)
                {
                    foreach (System.Windows.Forms.TreeNode ChildNode in Node.Nodes)
                    {
                        if (ChildNode.Name == Name)
                        {
                            return (ChildNode);
                        }
                    }
                }
            }

            return null;
        }

        //Show a panel
        public void ShowPanel(System.Windows.Forms.UserControl Panel)
        {
            // The panel must belong to the form before its Location is relative to the form's
            // client area.
            this.Controls.Add(Panel);
            
            System.Drawing.Point NewPanelLocation, PanelSnuggle = treeViewNav.Location;
       
            // Sits 3 pixels right of the tree and level with its top. With the designer values
            // this is 12 + 141 + 3 = 156 by 12.
            NewPanelLocation = new System.Drawing.Point(PanelSnuggle.X + treeViewNav.Width + 3, PanelSnuggle.Y);

            System.Drawing.Size NewPanelSize = Panel.Size;

            Panel.Location = NewPanelLocation;
            // Matches the tree's height, 348 at the designer size, so both end on the same line.
            NewPanelSize.Height = treeViewNav.Height;
            
            //the edge distance to the right is a constant 10 pixels
            const int RightEdgeDistance = 10;

            // The client width leaves the borders out. For example, 621 - 10 - 156 gives a panel
            // width of 455.
            NewPanelSize.Width = this.ClientSize.Width - RightEdgeDistance - NewPanelLocation.X;

            Panel.Size = NewPanelSize;

            //set anchors on new panel so that it resizes
            Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         
            //make it visible
            Panel.Visible = true;
        }

        //nav selection change
        private void treeViewNav_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Always true, so the comparison below is the same as a plain Equals check.
            bool NavNodeIsFound = true;

            //make sure that we do not select a non-leaf node
            foreach (System.Windows.Forms.TreeNode Node in treeViewNav.Nodes)
            {
                if ((Node.Equals(e.Node) == NavNodeIsFound))
                {
                    if (Node.Nodes.Count > 0)
                    {
                        // This assignment raises AfterSelect again for the child, and that nested
                        // call shows the panel. For example, selecting "Protection" ends on
                        // "Cleanup".
                        treeViewNav.SelectedNode = Node.Nodes[0];
                        return;
                    }
                }
            }

  
            // Every branch below follows one pattern. It creates the panel on first use, shows it,
            // then hides the previous panel. Hiding is skipped when the same node is reselected,
            // so the panel does not vanish. Last, it raises the event with null EventArgs.
            if (e.Node.Name == "Block")
            {
                //show the Block Sites panel
                if (panelBlockSites == null)
                {
                    panelBlockSites = new PanelBlockSites();
                }

                // Showing the new panel before hiding the old one keeps the right-hand area from
                // being empty in between.
                ShowPanel(panelBlockSites);
                if (CurrentPanel != panelBlockSites)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelBlockSites;
                if (OnBlockSites != null)
                {
                    // Handlers run after CurrentPanel is updated, so they can read BlockSitesPanel
                    // and get the panel now shown.
                    OnBlockSites(this, null);
                }
            }
            else if (e.Node.Name == "Allow")
            {
                //show the Allow Sites panel
                if (panelAllowSites == null)
                {
                    // The Allow branch shares the Block branch's flow but has its own panel and
                    // event.
                    panelAllowSites = new PanelAllowSites();
                }

                ShowPanel(panelAllowSites);
                if (CurrentPanel != panelAllowSites)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelAllowSites;
                if (OnAllowSites != null)
                {
                    OnAllowSites(this, null);
                }
            }
            else if (e.Node.Name == "Cleanup")
            {
                //show the cleanup panel
                if (panelCleanup == null)
                {
                    // The Cleanup node is the first child of Protection, so selecting that group
                    // lands here.
                    panelCleanup = new PanelCleanup();
                }

                ShowPanel(panelCleanup);
                if (CurrentPanel != panelCleanup)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelCleanup;
                if (OnCleanup != null)
                {
                    OnCleanup(this, null);
                }
            }
            else if (e.Node.Name == "Create")
            {
                //show the Create panel
                if (panelCreate == null)
                {
                    // Also reached by selecting the Alerts group, whose first child is this node.
                    panelCreate = new PanelCreate();
                }

                ShowPanel(panelCreate);
                if (CurrentPanel != panelCreate)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelCreate;
                if (OnCreate != null)
                {
                    OnCreate(this, null);
                }
            }
            else if (e.Node.Name == "View")
            {
                //show the View panel
                if (panelView == null)
                {
                    panelView = new PanelView();
                }

                ShowPanel(panelView);
                if (CurrentPanel != panelView)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelView;
                if (OnView != null)
                {
                    OnView(this, null);
                }
            }
            else if (e.Node.Name == "Optional")
            {
                //show the Optional panel
                if (panelOptional == null)
                {
                    // The Optional node is the first child of Account Maintenance, so selecting
                    // that group lands here.
                    panelOptional = new PanelOptional();
                }

                ShowPanel(panelOptional);
                if (CurrentPanel  != panelOptional)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelOptional;
                if (OnOptional != null)
                {
                    OnOptional(this, null);
                }
            }
            else if (e.Node.Name == "Click")
            {
                //show the Click panel
                if (panelClick == null)
                {
                    // Uses the PanelClicks type and raises the OnClick event declared above.
                    panelClick = new PanelClicks();
                }

                ShowPanel(panelClick);
                if (CurrentPanel != panelClick)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelClick;
                if (OnClick != null)
                {
                    OnClick(this, null);
                }
            }
            else if (e.Node.Name == "Email")
            {
                //show the Email panel
                if (panelEmail == null)
                {
                    // Same show, hide and raise steps, for the Email Address node.
                    panelEmail = new PanelEmail();
                }

                ShowPanel(panelEmail);
                if (CurrentPanel != panelEmail)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelEmail;
                if (OnEmail != null)
                {
                    OnEmail(this, null);
                }
            }
            else if (e.Node.Name == "Password")
            {
                //show the Password panel
                if (panelPassword == null)
                {
                    // Same steps, for the Password node.
                    panelPassword = new PanelPassword();
                }

                ShowPanel(panelPassword);
                if (CurrentPanel != panelPassword)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelPassword;
                if (OnPassword != null)
                {
                    OnPassword(this, null);
                }
            }
            else if (e.Node.Name == "Invite")
            {
                //show the Invite panel
                if (panelInvite == null)
                {
                    // Invite and About are top-level leaves, so the redirect loop above passes
                    // them through unchanged.
                    panelInvite = new PanelInvite();
                }

                ShowPanel(panelInvite);
                if (CurrentPanel != panelInvite)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelInvite;
                if (OnInvite != null)
                {
                    OnInvite(this, null);
                }
            }
            else if (e.Node.Name == "About")
            {
                //show the About panel
                if (panelAbout == null)
                {
                    // Same steps as the other branches, for the About node. A name matching no
                    // branch shows nothing and raises no event.
                    panelAbout = new PanelAbout();
                }

                ShowPanel(panelAbout);
                if (CurrentPanel != panelAbout)
                {
                    HideCurrentPanel();
                }

                CurrentPanel = panelAbout;
                if (OnAbout != null)
                {
                    OnAbout(this, null);
                }
            }


        }

        private void linkLabelBrirotor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (BrirotorLinkClick != null)
            {
                // Forwards the label's own sender and event args unchanged.
                BrirotorLinkClick(sender, e);
            }
        }

        private void CtrlPanel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
 
            System.Drawing.Point TopLeft = this.Location;
            // Registry.SetValue creates the key if it is missing and stores each int as a DWORD.
            // CtrlPanel_Load reads these four values back into Location and Size.
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPlx", TopLeft.X);
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPly", TopLeft.Y);
            
            // Size is the outer window size, the same measure that Load assigns back to this.Size.
            System.Drawing.Size Bounds = this.Size;
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPw", Bounds.Width);
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus", "CPh", Bounds.Height);
           
           
       }

        private void CtrlPanel_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {

        }

        
        private void CtrlPanel_Move(object sender, System.EventArgs e)
        {
            // Moving the window asks the Create panel to realign its suggestions box. This happens
            // only while that panel exists.
            if (panelCreate != null)
            {
                panelCreate.AlignSuggestionsBox();
            }
        }


    }
}
