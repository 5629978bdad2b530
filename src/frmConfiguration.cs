/*
 * Edits the list of computers kept in a binary configuration file through a tree and four panels
 * that take turns on screen. On load the file is deserialized into Computer objects, and each
 * computer becomes a root node with three fixed label children (shared folders, mapped drives,
 * applications) whose leaves hold NetworkFolder, MappedNetworkDrive or CustomApplication objects
 * in their Tag. Selecting a node shows the matching panel, leaving a panel copies its values back
 * into the selected node's Tag, and the context menu adds or removes leaves. Saving rebuilds each
 * Computer's lists from the tree's leaves before serializing, so the tree is the state that gets
 * written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Diagnostics;

namespace NASPowerManager
{
    public partial class frmConfiguration : Form
    {

        #region "Attributes"
        /// <summary>
        /// Path read on Load and written on every save or removal; set by the constructor or the
        /// ConfigurationFilePath property.
        /// </summary>
        private string _ConfigurationFile;
        /// <summary>
        /// Each label string is used both as the Name key and the Text of a fixed child node, so
        /// IndexOfKey lookups and Parent.Text comparisons elsewhere depend on the same value.
        /// </summary>
        private string _TreeNodeSharedNetworkFoldersLabel = "Shared Network Folders";
        private string _TreeNodeMappedNetworkDrivesLabel = "Mapped Network Drives";
        private string _TreeNodeApplicationsLabel = "Applications";
        /// <summary>
        /// Shared screen position for whichever panel is visible; the designer places the four
        /// panels at scattered points, and each Show method moves its panel here.
        /// </summary>
        private Point _panelLocation = new Point(330, 12);
        #endregion

        #region "Properties"
        /// <summary>
        /// Changing the path after the form has loaded affects later writes only; the tree already
        /// built from the old file is kept.
        /// </summary>
        public string ConfigurationFilePath
        {
            get { return _ConfigurationFile; }
            set { _ConfigurationFile = value; }
        }
        #endregion

        #region "Constructor"
        public frmConfiguration(string configurationFilePath)
        {
            // Only the path is stored here; the file is not read until the Load event.
            InitializeComponent();
            _ConfigurationFile = configurationFilePath;
        }
        #endregion

        #region "Methods"

        #region "Load Events"
        /// <summary>
        /// Any failure while reading or deserializing, including a type refused by
        /// ConfigurationBinder, shows the message and closes the form instead of showing a partial
        /// tree.
        /// </summary>
        private void Configuration_Load(object sender, EventArgs e)
        {
            try
            {
                // All panels start hidden until a node is selected.
                HidePanels();
                List<Computer> computers = ReadConfigurationFile(_ConfigurationFile);
                FillComputerTree(computers);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to read the configuration file [" + _ConfigurationFile + "] : " + ex.Message, "Configuration");
                Close();
            }
        }
        #endregion

        #region "Tree View"
        /// <summary>
        /// Clears the tree first, so calling it again replaces the tree instead of appending
        /// computers; an empty list leaves an empty tree.
        /// </summary>
        private void FillComputerTree(List<Computer> computers)
        {
            tvConfiguration.Nodes.Clear();

            foreach (Computer computer in computers)
            {
                tvConfiguration.Nodes.Add(FillComputerNode(computer));
            }
        }
        /// <summary>
        /// Builds one root node whose Tag is the Computer itself, with the three label children
        /// added first so the leaf loops below can find them by key; null lists simply leave a
        /// label node empty.
        /// </summary>
        private TreeNode FillComputerNode(Computer computer)
        {
            TreeNode computerNode = new TreeNode(computer.Name);
            computerNode.Tag = computer;

            CreateSubNodes(ref computerNode);

            #region "Create Shared Network Folders"

            if (computer.SharedNetworkFolders != null)
            {
                // The label nodes were just added by CreateSubNodes, so this index is 0 here, 1
                // for drives and 2 for applications.
                int index = computerNode.Nodes.IndexOfKey(_TreeNodeSharedNetworkFoldersLabel);
                foreach (NetworkFolder folder in computer.SharedNetworkFolders)
                {
                    TreeNode child = new TreeNode(folder.Name);
                    child.Name = folder.Name;
                    child.Tag = folder;
                    computerNode.Nodes[index].Nodes.Add(child);
                }
            }
            #endregion

            #region "Create Mapped Network Drive"

            if (computer.MappedNetworkDrives != null)
            {
                int index = computerNode.Nodes.IndexOfKey(_TreeNodeMappedNetworkDrivesLabel);
                foreach (MappedNetworkDrive folder in computer.MappedNetworkDrives)
                {
                    // A drive node is named by its letter; for example DriveLetter 'Y' gives both
                    // Text and key "Y".
                    TreeNode child = new TreeNode(folder.DriveLetter.ToString());
                    child.Name = folder.DriveLetter.ToString();
                    child.Tag = folder;
                    computerNode.Nodes[index].Nodes.Add(child);
                }
            }
            #endregion

            #region "Create Applications node"

            if (computer.Applications != null)
            {
                int index = computerNode.Nodes.IndexOfKey(_TreeNodeApplicationsLabel);
                foreach (CustomApplication application in computer.Applications)
                {
                    TreeNode child = new TreeNode(application.Name);
                    child.Name = application.Name;
                    child.Tag = application;
                    computerNode.Nodes[index].Nodes.Add(child);
                }
            }
            #endregion

            return computerNode;
        }

        /// <summary>
        /// Builds a leaf for a folder added through the menu, keyed and labelled by the folder name
        /// so it matches nodes built on load.
        /// </summary>
        private TreeNode FillSharedNetworkFolderNode(NetworkFolder sharedNetworkFolder)
        {
            TreeNode child = new TreeNode(sharedNetworkFolder.Name);
            child.Name = sharedNetworkFolder.Name;
            child.Tag = sharedNetworkFolder;
            return child;
        }
        /// <summary>
        /// Keys and labels a drive leaf by its single letter, as FillComputerNode does on load.
        /// </summary>
        private TreeNode FillMappedNetworkDriveNode(MappedNetworkDrive mappedNetworkDrive)
        {
            TreeNode child = new TreeNode(mappedNetworkDrive.DriveLetter.ToString());
            child.Name = mappedNetworkDrive.DriveLetter.ToString();
            child.Tag = mappedNetworkDrive;
            return child;
        }
        private TreeNode FillCustomApplicationNode(CustomApplication customApplication)
        {
            TreeNode child = new TreeNode(customApplication.Name);
            child.Name = customApplication.Name;
            child.Tag = customApplication;
            return child;
        }
        /// <summary>
        /// Adds the three label nodes with key and text both set to the label; these nodes carry no
        /// Tag, which is how the selection and menu code tell them apart from leaves.
        /// </summary>
        private void CreateSubNodes(ref TreeNode computerNode)
        {
            computerNode.Nodes.Add(_TreeNodeSharedNetworkFoldersLabel, _TreeNodeSharedNetworkFoldersLabel);
            computerNode.Nodes.Add(_TreeNodeMappedNetworkDrivesLabel, _TreeNodeMappedNetworkDrivesLabel);
            computerNode.Nodes.Add(_TreeNodeApplicationsLabel, _TreeNodeApplicationsLabel);
        }


        #endregion

        #region "Read / Write"
        /// <summary>
        /// Returns an empty list when the file does not exist, so the first run shows an empty tree
        /// and the first save creates the file.
        /// </summary>
        public List<Computer> ReadConfigurationFile(string configurationFilePath)
        {
            List<Computer> computers;

            if (File.Exists(configurationFilePath))
            {
                using (FileStream fs = new FileStream(configurationFilePath, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder restricts which types the stream may instantiate; a refused type
                    // raises SerializationException out of Deserialize.
                    bf.Binder = new ConfigurationBinder();
                    // The cast throws InvalidCastException if the file's root object is not a List
                    // of Computer.
                    computers = (List<Computer>)bf.Deserialize(fs);
                    fs.Close();
                }
            }
            else
            {
                computers = new List<Computer>();
            }
            return computers;
        }

        /// <summary>
        /// Walks the root nodes in tree order and overwrites each Computer's three lists with the
        /// Tags of the leaves under the matching label node, so leaves edited, added or removed in
        /// the tree replace whatever lists the objects held before.
        /// </summary>
        private void WriteConfigurationFile(string configurationFilePath)
        {
            List<Computer> computers = new List<Computer>();

            foreach (TreeNode child in tvConfiguration.Nodes)
            {
                // The Tag object itself is modified, so the in-memory Computer also picks up the
                // rebuilt lists.
                Computer computer = (Computer)child.Tag;

                #region "Shared Network Folders"

                computer.SharedNetworkFolders = new List<NetworkFolder>();

                int index = child.Nodes.IndexOfKey(_TreeNodeSharedNetworkFoldersLabel);
                // A missing label node leaves that list empty rather than failing.
                if (index != -1 && child.Nodes[index].Nodes != null)
                {
                    foreach (TreeNode childChild in child.Nodes[index].Nodes)
                    {
                        computer.SharedNetworkFolders.Add(childChild.Tag as NetworkFolder);
                    }
                }
                #endregion

                #region "Mapped Network Drives"

                computer.MappedNetworkDrives = new List<MappedNetworkDrive>();

                index = child.Nodes.IndexOfKey(_TreeNodeMappedNetworkDrivesLabel);
                if (index != -1 && child.Nodes[index].Nodes != null)
                {
                    foreach (TreeNode childChild in child.Nodes[index].Nodes)
                    {
                        computer.MappedNetworkDrives.Add(childChild.Tag as MappedNetworkDrive);
                    }
                }
                #endregion

                #region "Applications"

                computer.Applications = new List<CustomApplication>();

                index = child.Nodes.IndexOfKey(_TreeNodeApplicationsLabel);
                if (index != -1 && child.Nodes[index].Nodes != null)
                {
                    foreach (TreeNode childChild in child.Nodes[index].Nodes)
                    {
                        computer.Applications.Add(childChild.Tag as CustomApplication);
                    }
                }
                #endregion

                computers.Add(computer);
            }

            // FileMode.Create truncates an existing file, so the whole configuration is rewritten
            // on every save.
            FileStream fs = new FileStream(_ConfigurationFile, FileMode.Create);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, computers);
            fs.Close();

        }

        /// <summary>
        /// Resolves each type named in the serialized stream and accepts it only when IsAllowed
        /// approves it; otherwise deserialization stops with an exception.
        /// </summary>
        private sealed class ConfigurationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The false argument makes an unresolvable name return null instead of throwing,
                // so it falls into the same refusal as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed in configuration file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Accepts types from this form's assembly, primitives, enums and a short list of
            /// framework value types, arrays of accepted types, and generic types from
            /// System.Collections.Generic whose type arguments are all accepted; for example List
            /// of Computer passes because Computer comes from this assembly, while a generic from
            /// another namespace is refused.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // An array is judged by its element type, so Computer[] passes and object[] does
                // not.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.Assembly == typeof(frmConfiguration).Assembly) return true;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)) return true;
                if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument)) return false;
                    }
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region "Panel Methods"
        /// <summary>
        /// Only one panel is visible at a time; each Show method calls this before revealing its
        /// own panel.
        /// </summary>
        private void HidePanels()
        {
            pComputer.Hide();
            pMappedNetworkDrive.Hide();
            pSharedNetworkFolder.Hide();
            pApplications.Hide();
        }
        /// <summary>
        /// The panel is filled from the Computer after being shown; SaveComputer later reads the
        /// edited values back through computerSettings.Computer.
        /// </summary>
        private void ShowComputerPanel(Computer computer)
        {
            HidePanels();
            pComputer.Location = _panelLocation;
            pComputer.Show();
            computerSettings.Set(computer);
        }
        private void ShowSharedNetworkFolderPanel(NetworkFolder folder)
        {
            HidePanels();
            pSharedNetworkFolder.Location = _panelLocation;
            sharedNetworkFolder.Set(folder);
            pSharedNetworkFolder.Show();
        }
        /// <summary>
        /// Fills the drive panel from the given drive: letters Z down to A, every NetworkFolder
        /// found anywhere in the tree, and the Required flag.
        /// </summary>
        private void ShowMappedNetworkDrivePanel(MappedNetworkDrive mappedNetworkDrive)
        {
            HidePanels();
            pMappedNetworkDrive.Location = _panelLocation;            
            pMappedNetworkDrive.Show();

            #region "Network Shared Folder computer list"
            // Folders are keyed by UNC, so two folder nodes with the same UNC yield one entry, the
            // last one met in the depth-first walk.
            Dictionary<string, NetworkFolder> networkSharedFolders = new Dictionary<string, NetworkFolder>();
            foreach (TreeNode child in tvConfiguration.Nodes)
            {
                GetNetworkSharedFolders(child, ref networkSharedFolders);
            }
            #endregion

            #region "Drive Letter list"
            cbDriveLetter.Items.Clear();
            // Lists the 26 letters in descending order; the drive's own letter is then put into
            // the editable text rather than chosen by index.
            for (char i = 'Z'; i >= 'A'; i--)
            {
                cbDriveLetter.Items.Add(i.ToString());
            }
            cbDriveLetter.Text = mappedNetworkDrive.DriveLetter.ToString();
            #endregion

            #region "Network Shared Folder list"

            cbNetworkSharedFolder.Items.Clear();
            int selectedIndex = -1;
            foreach (NetworkFolder networkSharedFolder in networkSharedFolders.Values)
            {
                int itemIndex = cbNetworkSharedFolder.Items.Add(networkSharedFolder);
                // The match ignores letter case by upper-casing both UNCs; if no folder matches,
                // nothing is selected and SaveNetworkDrive will later return without changes.
                if (networkSharedFolder.UNC.ToUpper() == mappedNetworkDrive.UNC.ToUpper()) selectedIndex = itemIndex;
            }
            if (selectedIndex != -1) cbNetworkSharedFolder.SelectedIndex = selectedIndex;
            // The Tag keeps the folder dictionary gathered for this display.
            cbNetworkSharedFolder.Tag = networkSharedFolders;
            #endregion


            #region "Required"
            chkRequired.Checked = mappedNetworkDrive.Required;
            #endregion
        }
        /// <summary>
        /// The list of drives comes from the same computer as the application, so the panel can
        /// only offer that computer's mapped drives.
        /// </summary>
        private void ShowCustomApplicationPanel(CustomApplication customApplication, List<MappedNetworkDrive> availableMappedNetworkDrives)
        {
            HidePanels();
            pApplications.Location = _panelLocation;
            pApplications.Show();
            customApplicationSettings.Set(customApplication, availableMappedNetworkDrives);
        }



        #endregion

        #region "Buttons / Menus Management"

        /// <summary>
        /// Builds a new computer named "New Computer" with empty label nodes, adds it as a root and
        /// shows its panel.
        /// </summary>
        private void tsmiAddComputer_Click(object sender, EventArgs e)
        {
            try
            {
                Computer _buffComputer = new Computer();
                _buffComputer.Name = "New Computer";
                // AfterSelect is detached so that selecting the new node below does not show the
                // computer panel a second time; the finally block reattaches it even if a step
                // fails.
                tvConfiguration.AfterSelect -= new TreeViewEventHandler(tvConfiguration_AfterSelect);

                // Tree
                TreeNode computerNode = FillComputerNode(_buffComputer);
                tvConfiguration.Nodes.Add(computerNode);

                // Panel
                ShowComputerPanel(_buffComputer);

                // Selected node
                tvConfiguration.SelectedNode = computerNode;
                tvConfiguration.SelectedNode.Expand();
            }
            catch (Exception ex)
            {
                // Failures are written only to debug output; the user sees no message.
                Debug.Write(ex.ToString());
            }
            finally
            {
                tvConfiguration.AfterSelect += tvConfiguration_AfterSelect;
            }
        }
        /// <summary>
        /// Removal needs confirmation and then saves the whole file at once, unlike edits, which
        /// wait for Save or a panel Leave.
        /// </summary>
        private void tsmiRemoveComputer_Click(object sender, EventArgs e)
        {
            if (tvConfiguration.SelectedNode != null && typeof(Computer) == tvConfiguration.SelectedNode.Tag.GetType())
            {
                if (DialogResult.OK == MessageBox.Show("Are you sure to want to remove the computer [" + ((Computer)tvConfiguration.SelectedNode.Tag).Name + "] ?", "Remove computer", MessageBoxButtons.OKCancel))
                {
                    tvConfiguration.Nodes.Remove(tvConfiguration.SelectedNode);
                    WriteConfigurationFile(_ConfigurationFile);
                }
            }
        }
        private void pbComputerSave_Click(object sender, EventArgs e)
        {
            SaveComputer();
        }

        /// <summary>
        /// Replaces the selected node's Tag with a Computer built by the settings control and
        /// renames the node to match; the new object gets its folder, drive and application lists
        /// at the next save, when WriteConfigurationFile rebuilds them from the tree.
        /// </summary>
        private void SaveComputer()
        {
            Computer _buffComputer = computerSettings.Computer;
            tvConfiguration.SelectedNode.Tag = _buffComputer;
            tvConfiguration.SelectedNode.Text = _buffComputer.Name;
        }

        /// <summary>
        /// Writes the tree as it stands; panel values reach the tree through the panels' Leave
        /// handlers.
        /// </summary>
        private void pbSaveConfiguration_Click(object sender, EventArgs e)
        {
            WriteConfigurationFile(_ConfigurationFile);
        }

        /// <summary>
        /// Chooses the panel by the exact runtime type of the selected node's Tag plus the text of
        /// its parent label node; label nodes have a null Tag and show nothing.
        /// </summary>
        private void tvConfiguration_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvConfiguration.SelectedNode != null && tvConfiguration.SelectedNode.Tag != null)
            {
                tvConfiguration.SelectedNode.Expand();
                if (typeof(Computer) == tvConfiguration.SelectedNode.Tag.GetType())
                {
                    ShowComputerPanel(tvConfiguration.SelectedNode.Tag as Computer);
                }
                else if (typeof(NetworkFolder) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeSharedNetworkFoldersLabel)
                {
                    ShowSharedNetworkFolderPanel(tvConfiguration.SelectedNode.Tag as NetworkFolder);
                }
                else if (typeof(MappedNetworkDrive) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeMappedNetworkDrivesLabel)
                {
                    ShowMappedNetworkDrivePanel(tvConfiguration.SelectedNode.Tag as MappedNetworkDrive);
                }
                else if (typeof(CustomApplication) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeApplicationsLabel)
                {
                    // An application leaf sits under the Applications label, so Parent.Parent is
                    // its computer node, whose mapped drives are offered to the panel.
                    ShowCustomApplicationPanel(tvConfiguration.SelectedNode.Tag as CustomApplication, GetAvailableMappedNetworkDrives(tvConfiguration.SelectedNode.Parent.Parent));
                }
            }
        }

        /// <summary>
        /// Only acts when the Shared Network Folders label is selected; the folder's Server is the
        /// computer name found through that label's parent.
        /// </summary>
        private void tsmiAddSharedNetworkFolder_Click(object sender, EventArgs e)
        {
            try
            {
                NetworkFolder _buffSharedNetworkFolder = new NetworkFolder();
                _buffSharedNetworkFolder.Server = GetRelatedComputer(tvConfiguration.SelectedNode).Name;
                _buffSharedNetworkFolder.Name = "New Shared Network Folder";

                // Tree
                TreeNode _treeSharedNetworkFolder = FillSharedNetworkFolderNode(_buffSharedNetworkFolder);

                if (tvConfiguration.SelectedNode.Text == _TreeNodeSharedNetworkFoldersLabel)
                {
                    tvConfiguration.SelectedNode.Nodes.Add(_treeSharedNetworkFolder);
                    // Selecting the new leaf raises AfterSelect, which shows the folder panel for
                    // it.
                    tvConfiguration.SelectedNode = _treeSharedNetworkFolder;
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.ToString());
            }
            finally
            {
            }
        }
        private void pbSaveSharedNetworkFolder_Click(object sender, EventArgs e)
        {
            SaveSharedNetworkFolder();
        }

        /// <summary>
        /// Swaps the selected node's Tag for the folder object returned by the control and shows
        /// its name as the node text.
        /// </summary>
        private void SaveSharedNetworkFolder()
        {
            NetworkFolder _buffSharedNetworkFolder = sharedNetworkFolder.NetworkSharedDrive;
            tvConfiguration.SelectedNode.Tag = _buffSharedNetworkFolder;
            tvConfiguration.SelectedNode.Text = _buffSharedNetworkFolder.Name;
        }

        private void tsmiRemoveSharedNetworkFolder_Click(object sender, EventArgs e)
        {
            if (tvConfiguration.SelectedNode != null && typeof(NetworkFolder) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeSharedNetworkFoldersLabel)
            {
                if (DialogResult.OK == MessageBox.Show("Are you sure to want to remove the network shared folder [" + ((NetworkFolder)tvConfiguration.SelectedNode.Tag).Name + "] ?", "Remove network shared folder", MessageBoxButtons.OKCancel))
                {
                    tvConfiguration.SelectedNode.Remove();
                    WriteConfigurationFile(_ConfigurationFile);
                }
            }
        }

        /// <summary>
        /// New drives always start as letter X; other drives on the same computer are not
        /// consulted.
        /// </summary>
        private void tsmiAddMappedNetworkDrive_Click(object sender, EventArgs e)
        {
            try
            {
                MappedNetworkDrive _buffMappedNetworkDrive = new MappedNetworkDrive();
                _buffMappedNetworkDrive.DriveLetter = 'X';

                // Tree
                TreeNode _treeMappedNetworkDrive = FillMappedNetworkDriveNode(_buffMappedNetworkDrive);

                // The drive object is built before this check and dropped when the Mapped Network
                // Drives label is not the selected node.
                if (tvConfiguration.SelectedNode.Text == _TreeNodeMappedNetworkDrivesLabel)
                {
                    tvConfiguration.SelectedNode.Nodes.Add(_treeMappedNetworkDrive);
                    tvConfiguration.SelectedNode = _treeMappedNetworkDrive;
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.ToString());
            }
            finally
            {
            }
        }

        private void pbSaveNetworkDrive_Click(object sender, EventArgs e)
        {
            SaveNetworkDrive();
        }

        /// <summary>
        /// Builds a fresh MappedNetworkDrive from the panel and puts it in the selected node's Tag;
        /// with no shared folder chosen it returns and leaves the node unchanged.
        /// </summary>
        private void SaveNetworkDrive()
        {
            MappedNetworkDrive _buffMappedNetworkDrive = new MappedNetworkDrive();
            NetworkFolder _selectedNetworkFolder = cbNetworkSharedFolder.SelectedItem as NetworkFolder;
            if (_selectedNetworkFolder == null) return;
            _buffMappedNetworkDrive.NetworkSharedFolder = _selectedNetworkFolder.Name;
            // Only the first character of the letter box is kept, so "Y" becomes 'Y'.
            _buffMappedNetworkDrive.DriveLetter = cbDriveLetter.Text.ToCharArray()[0];
            _buffMappedNetworkDrive.Required = chkRequired.Checked;
            // The server comes from the chosen folder, tying the drive to the computer that shares
            // that folder.
            _buffMappedNetworkDrive.ServerName = _selectedNetworkFolder.Server;
            tvConfiguration.SelectedNode.Tag = _buffMappedNetworkDrive;
            tvConfiguration.SelectedNode.Text = _buffMappedNetworkDrive.DriveLetter.ToString();
        }

        private void tsmiRemoveMappedNetworkDrive_Click(object sender, EventArgs e)
        {
            if (tvConfiguration.SelectedNode != null && typeof(MappedNetworkDrive) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeMappedNetworkDrivesLabel)
            {
                if (DialogResult.OK == MessageBox.Show("Are you sure to want to remove the mapped network drive [" + ((MappedNetworkDrive)tvConfiguration.SelectedNode.Tag).DriveLetter + "] ?", "Remove mapped network drive", MessageBoxButtons.OKCancel))
                {
                    tvConfiguration.SelectedNode.Remove();
                    WriteConfigurationFile(_ConfigurationFile);
                }
            }
        }

        /// <summary>
        /// Adds a leaf named "Custom Application" under the Applications label and selects it,
        /// which shows the application panel through AfterSelect.
        /// </summary>
        private void tsmiAddApplication_Click(object sender, EventArgs e)
        {
            try
            {
                CustomApplication customApplication = new CustomApplication();
                customApplication.Name = "Custom Application";

                // Tree
                TreeNode child = FillCustomApplicationNode(customApplication);
                child.Tag = customApplication;
                child.Name = customApplication.Name;
                if (tvConfiguration.SelectedNode.Text == _TreeNodeApplicationsLabel)
                {
                    tvConfiguration.SelectedNode.Nodes.Add(child);
                    tvConfiguration.SelectedNode = child;
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.ToString());
            }
            finally
            {
            }
        }

        private void pbSaveApplications_Click(object sender, EventArgs e)
        {
            SaveApplication();
        }

        /// <summary>
        /// The selected node is an application leaf, so its Parent is the Applications label;
        /// GetAvailableMappedNetworkDrives steps from there to the computer node.
        /// </summary>
        private void SaveApplication()
        {
            List<MappedNetworkDrive> availableMappedNetworkDrives = GetAvailableMappedNetworkDrives(tvConfiguration.SelectedNode.Parent);
            CustomApplication _buffCA = customApplicationSettings.Get(availableMappedNetworkDrives);
            tvConfiguration.SelectedNode.Tag = _buffCA;
            tvConfiguration.SelectedNode.Text = _buffCA.Name;
        }

        /// <summary>
        /// Accepts either a computer node or a node one level below it, such as a label node, and
        /// returns the Computer in that node's Tag.
        /// </summary>
        private Computer GetRelatedComputer(TreeNode node)
        {
            TreeNode _buffNode = null;
            if (node.Tag != null && typeof(Computer) == node.Tag.GetType())
            {
                _buffNode = node;
            }
            else
            {
                if (node.Parent.Tag != null && typeof(Computer) == node.Parent.Tag.GetType()) _buffNode = node.Parent;
            }
            return _buffNode.Tag as Computer;
        }

        /// <summary>
        /// Like GetRelatedComputer, accepts a computer node or one of its direct children, then
        /// collects the Tags of every leaf under that computer's Mapped Network Drives label; with
        /// no computer found it returns an empty list.
        /// </summary>
        private List<MappedNetworkDrive> GetAvailableMappedNetworkDrives(TreeNode node)
        {
            List<MappedNetworkDrive> availableMappedNetworkDrives = new List<MappedNetworkDrive>();

            TreeNode _computerNode = null;
            if (node.Tag != null && typeof(Computer) == node.Tag.GetType())
            {
                _computerNode = node;
            }
            else
            {
                if (node.Parent.Tag != null && typeof(Computer) == node.Parent.Tag.GetType()) _computerNode = node.Parent;
            }

            if (_computerNode == null) return availableMappedNetworkDrives;

            int index = _computerNode.Nodes.IndexOfKey(_TreeNodeMappedNetworkDrivesLabel);
            TreeNode mappedNetworkDrivesNode = _computerNode.Nodes[index];
            if (index != -1)
            {
                foreach (TreeNode child in mappedNetworkDrivesNode.Nodes)
                {
                    availableMappedNetworkDrives.Add(child.Tag as MappedNetworkDrive);
                }
            }

            return availableMappedNetworkDrives;
        }
        private void tsmiRemoveApplication_Click(object sender, EventArgs e)
        {
            if (tvConfiguration.SelectedNode != null && typeof(CustomApplication) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeApplicationsLabel)
            {
                if (DialogResult.OK == MessageBox.Show("Are you sure to want to remove the application [" + ((CustomApplication)tvConfiguration.SelectedNode.Tag).Name + "] ?", "Remove application", MessageBoxButtons.OKCancel))
                {
                    tvConfiguration.SelectedNode.Remove();
                    WriteConfigurationFile(_ConfigurationFile);
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows the current startup state from the registry; if this changes the check state,
        /// CheckedChanged runs and rewrites the registry entry with the current executable path.
        /// </summary>
        private void computerSettings_Load(object sender, EventArgs e)
        {
            chkRunAtStartup.Checked = RegistrySettings.IsRunAtStartup(Constants.APPLICATIONNAME, false);
        }

        /// <summary>
        /// Recursively visits the node and all its descendants, adding every NetworkFolder Tag
        /// keyed by UNC; a later folder with the same UNC overwrites an earlier one.
        /// </summary>
        private void GetNetworkSharedFolders(TreeNode node, ref Dictionary<string, NetworkFolder> networkSharedFolders)
        {
            if (node.Tag != null && node.Tag.GetType() == typeof(NetworkFolder)) networkSharedFolders[(node.Tag as NetworkFolder).UNC] = node.Tag as NetworkFolder;
            foreach (TreeNode child in node.Nodes)
            {
                GetNetworkSharedFolders(child, ref networkSharedFolders);
            }
        }

        /// <summary>
        /// A right click first selects the node under the pointer, or clears the selection over
        /// empty space, so the menu built next matches what was clicked; every button refreshes the
        /// menu.
        /// </summary>
        private void tvConfiguration_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                tvConfiguration.SelectedNode = tvConfiguration.GetNodeAt(e.Location);

            }
            ManageComputerTreeMenu();
        }

        /// <summary>
        /// Hides every menu item, then shows the items that fit the selection: Remove for a leaf
        /// under its own label, Add for a label node, Remove computer for a computer node, and only
        /// Add computer when nothing is selected.
        /// </summary>
        private void ManageComputerTreeMenu()
        {
            foreach (ToolStripItem tsi in computerTreeMenu.Items)
            {
                tsi.Visible = false;
            }
            if (tvConfiguration.SelectedNode != null)
            {
                if (tvConfiguration.SelectedNode.Tag != null && typeof(Computer) == tvConfiguration.SelectedNode.Tag.GetType())
                {
                    tsmiRemoveComputer.Visible = true;
                }
                if (tvConfiguration.SelectedNode.Tag != null && typeof(NetworkFolder) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeSharedNetworkFoldersLabel)
                {
                    tsmiRemoveSharedNetworkFolder.Visible = true;
                }
                else if (tvConfiguration.SelectedNode.Text == _TreeNodeSharedNetworkFoldersLabel)
                {
                    tsmiAddSharedNetworkFolder.Visible = true;
                }
                else if (tvConfiguration.SelectedNode.Tag != null && typeof(MappedNetworkDrive) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeMappedNetworkDrivesLabel)
                {
                    tsmiRemoveMappedNetworkDrive.Visible = true;
                }
                else if (tvConfiguration.SelectedNode.Text == _TreeNodeMappedNetworkDrivesLabel)
                {
                    tsmiAddMappedNetworkDrive.Visible = true;
                }
                else if (tvConfiguration.SelectedNode.Tag != null && typeof(CustomApplication) == tvConfiguration.SelectedNode.Tag.GetType() && tvConfiguration.SelectedNode.Parent.Text == _TreeNodeApplicationsLabel)
                {
                    tsmiRemoveApplication.Visible = true;
                }
                else if (tvConfiguration.SelectedNode.Text == _TreeNodeApplicationsLabel)
                {
                    tsmiAddApplication.Visible = true;
                }
            }
            else
            {
                tsmiAddComputer.Visible = true;
            }

        }
        /// <summary>
        /// Adds or removes the startup registry entry to follow the check box, using the running
        /// executable's path.
        /// </summary>
        private void chkRunAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRunAtStartup.Checked) RegistrySettings.AddToStartup(Constants.APPLICATIONNAME, Application.ExecutablePath, false);
            else RegistrySettings.RemoveFromStartup(Constants.APPLICATIONNAME, false);
        }
        #endregion

        /// <summary>
        /// Leaving a panel copies its values into the selected node's Tag, so edits made in a panel
        /// reach the tree without an explicit save button.
        /// </summary>
        private void pApplications_Leave(object sender, EventArgs e)
        {
            SaveApplication();
        }

        private void pSharedNetworkFolder_Leave(object sender, EventArgs e)
        {
            SaveSharedNetworkFolder();
        }

        /// <summary>
        /// Does nothing when no shared folder is chosen in the combo box, because SaveNetworkDrive
        /// returns early.
        /// </summary>
        private void pMappedNetworkDrive_Leave(object sender, EventArgs e)
        {
            SaveNetworkDrive();
        }

        /// <summary>
        /// Writes the computer panel back into the selected node, renaming it if the computer name
        /// changed.
        /// </summary>
        private void pComputer_Leave(object sender, EventArgs e)
        {
            SaveComputer();
        }
    }
}
