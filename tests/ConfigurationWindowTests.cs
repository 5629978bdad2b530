/*
 * Drives the frmConfiguration window in-process on a temporary file. It right-clicks tree nodes to
 * use the context menu, types into the editing panels, answers message boxes, saves, and reads the
 * file back with Configuration. The tests cover a missing file, an unreadable file, the
 * mapped-drive panel, adding and editing each kind of item, confirmed removals, and the
 * run-at-startup checkbox, which writes to the current user's Run key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NASPowerManager.Tests
{
    public class ConfigurationWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose afterwards, so each test
        /// gets its own file, and Dispose deletes it.
        /// </summary>
        private string _path = ConfigurationFile.NewPath();
        private frmConfiguration _form;

        public void Dispose()
        {
            if (_form != null) _form.Dispose();
            // File.Delete does nothing when the file was never written, as in tests that open an
            // empty window and never save.
            File.Delete(_path);
        }

        private void Open()
        {
            _form = new frmConfiguration(_path);
            _form.Show();
            // DoEvents processes pending window messages so the form has finished its start-up
            // work before the test inspects it.
            Application.DoEvents();
        }

        private T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match, so passing a panel picks among
            // controls with the same name, such as txtName in several panels. No match throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private TreeView Tree
        {
            get { return Find<TreeView>(_form, "tvConfiguration"); }
        }

        /// <summary>
        /// Builds PC with one shared folder Public, a required drive P mapped to that folder, and
        /// an application Backup that needs P.
        /// </summary>
        private Computer ComputerWithOneOfEach()
        {
            MappedNetworkDrive drive = ConfigurationFile.Drive('P', "PC", "Public", true);
            Computer computer = ConfigurationFile.Computer("PC", new NetworkFolder("Public", "", "", "", ""));
            computer.MappedNetworkDrives.Add(drive);
            computer.Applications.Add(ConfigurationFile.Application("Backup", drive));
            return computer;
        }

        // Raises the tree's MouseDown as a right click there does, then clicks the menu item it offers.
        private void RightClick(TreeNode node, string menuItem)
        {
            // Without a node, the click lands near the tree's bottom-left corner, clear of the few
            // nodes these tests create.
            System.Drawing.Point location = node == null ? new System.Drawing.Point(5, Tree.Height - 5) : new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2);
            // OnMouseDown is protected, so it has to be called through reflection.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, location.X, location.Y, 0) });
            ToolStripItem item = Tree.ContextMenuStrip.Items[menuItem];
            // Available is false for items the menu hides, so this checks the menu offers the
            // item; the item name labels a failure.
            Assert.True(item.Available, menuItem);
            item.PerformClick();
            Application.DoEvents();
        }

        private void Type(Control control, string text)
        {
            // Focus comes first so the control holds focus while its text changes, as with typing,
            // and LeavePanel can then move focus away.
            control.Focus();
            control.Text = text;
        }

        private void LeavePanel()
        {
            // Tests move focus out of the panel before saving or adding the next item, and expect
            // its values to be kept by then.
            Tree.Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// A message box blocks until answered, so a timer started beforehand polls every 100 ms
        /// for the first open form other than the window. It then clicks that form's button with
        /// matching text.
        /// </summary>
        private void AnswerNextMessageBox(string button)
        {
            // This is the Windows Forms timer, so Tick runs on the UI thread inside the dialog's
            // message loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form != _form)
                    {
                        timer.Stop();
                        foreach (Control control in form.Controls)
                        {
                            if (control.Text == button) ((Button)control).PerformClick();
                        }
                        // Returns after the first other form, whether or not a matching button was
                        // found, and the timer stays stopped.
                        return;
                    }
                }
            };
            timer.Start();
        }

        private string Describe(TreeNodeCollection nodes)
        {
            List<string> texts = new List<string>();
            foreach (TreeNode node in nodes)
            {
                // Flattens the tree to text: a node A with children B and C gives A(B C).
                texts.Add(node.Nodes.Count == 0 ? node.Text : node.Text + "(" + Describe(node.Nodes) + ")");
            }
            return string.Join(" ", texts.ToArray());
        }

        [Fact]
        public void TreeShowsTheSavedConfigurationOrNothingWithoutAFile()
        {
            Open();
            Assert.Empty(Tree.Nodes);
            // Disposing this window lets the same path be opened again after the file is written.
            _form.Dispose();

            ConfigurationFile.Write(_path, ComputerWithOneOfEach());
            Open();

            // Each computer has three groups in this order; later tests index them as Nodes[0],
            // [1] and [2].
            Assert.Equal("PC(Shared Network Folders(Public) Mapped Network Drives(P) Applications(Backup))", Describe(Tree.Nodes));
        }

        [Fact]
        public void AnUnreadableFileIsReportedAndNotOverwritten()
        {
            File.WriteAllText(_path, "not a configuration");
            // OK dismisses the error box that is expected for a file BinaryFormatter cannot read.
            AnswerNextMessageBox("OK");
            Open();

            // The window closes itself, and the file keeps its text, so nothing was saved over it.
            Assert.True(_form.IsDisposed);
            Assert.Equal("not a configuration", File.ReadAllText(_path));
        }

        [Fact]
        public void DrivePanelOffersEveryComputersFoldersAndKeepsAnUnsetDrive()
        {
            ConfigurationFile.Write(_path, ComputerWithOneOfEach(), ConfigurationFile.Computer("NAS", new NetworkFolder("Public", "", "", "", "")));
            Open();
            Tree.ExpandAll();
            TreeNode drivesNode = Tree.Nodes[0].Nodes[1];

            Tree.SelectedNode = drivesNode.Nodes[0];
            ComboBox folders = Find<ComboBox>(_form, "cbNetworkSharedFolder");
            // PC's Public and NAS's Public share a name, so the selected item is told apart by
            // UNC.
            Assert.Equal(2, folders.Items.Count);
            Assert.Equal("\\\\PC\\Public", ((NetworkFolder)folders.SelectedItem).UNC);

            // A new drive with only letter Q set and no folder chosen must still be saved, taking
            // the count from 1 to 2.
            RightClick(drivesNode, "tsmiAddMappedNetworkDrive");
            Type(Find<ComboBox>(_form, "cbDriveLetter"), "Q");
            LeavePanel();
            Find<Button>(_form, "pbSaveConfiguration").PerformClick();
            Assert.Equal(2, new Configuration(_path).Computers["PC"].MappedNetworkDrives.Count);
        }

        [Fact]
        public void AddedAndEditedItemsAreSavedAndReadBack()
        {
            Open();
            // A null node right-clicks empty tree space, where adding a computer is offered.
            RightClick(null, "tsmiAddComputer");
            Panel panel = Find<Panel>(_form, "pComputer");
            Type(Find<TextBox>(panel, "txtName"), "NAS");
            Type(Find<TextBox>(panel, "txtMacAddress"), "00:11:22:33:44:55");
            LeavePanel();
            TreeNode computerNode = Tree.Nodes[0];

            RightClick(computerNode.Nodes[0], "tsmiAddSharedNetworkFolder");
            panel = Find<Panel>(_form, "pSharedNetworkFolder");
            Type(Find<TextBox>(panel, "txtName"), "Public");
            Type(Find<TextBox>(panel, "txtDescription"), "Photos");
            Type(Find<TextBox>(panel, "txtUser"), "alice");
            Type(Find<TextBox>(panel, "txtPassword"), "secret");
            LeavePanel();

            RightClick(computerNode.Nodes[1], "tsmiAddMappedNetworkDrive");
            panel = Find<Panel>(_form, "pMappedNetworkDrive");
            Type(Find<ComboBox>(panel, "cbDriveLetter"), "P");
            // Index 0 is the only folder available, the Public folder just added to NAS.
            Find<ComboBox>(panel, "cbNetworkSharedFolder").SelectedIndex = 0;
            Find<CheckBox>(panel, "chkRequired").Checked = false;
            LeavePanel();

            RightClick(computerNode.Nodes[2], "tsmiAddApplication");
            panel = Find<Panel>(_form, "pApplications");
            Type(Find<TextBox>(panel, "txtName"), "Backup");
            // Item 0 is P, the only mapped drive.
            Find<CheckedListBox>(panel, "clbRequiredDrives").SetItemChecked(0, true);
            LeavePanel();

            Find<Button>(_form, "pbSaveConfiguration").PerformClick();

            Computer computer = new Configuration(_path).Computers["NAS"];
            Assert.Equal("00:11:22:33:44:55", computer.MacAddress);
            NetworkFolder folder = Assert.Single(computer.SharedNetworkFolders);
            // All five fields are compared as one array so a failure shows them together.
            Assert.Equal(new string[] { "Public", "Photos", "alice", "secret", "\\\\NAS\\Public" },
                new string[] { folder.Name, folder.Description, folder.User, folder.Password, folder.UNC });
            MappedNetworkDrive drive = Assert.Single(computer.MappedNetworkDrives);
            Assert.Equal('P', drive.DriveLetter);
            // Equal UNCs show the drive was bound to the folder chosen in the combo box.
            Assert.Equal(folder.UNC, drive.UNC);
            Assert.False(drive.Required);
            CustomApplication application = Assert.Single(computer.Applications);
            Assert.Equal("Backup", application.Name);
            Assert.Equal('P', Assert.Single(application.RequiredAvailableNetworkDrives).DriveLetter);
        }

        [Fact]
        public void RemovalsAskFirstAndAreWritten()
        {
            ConfigurationFile.Write(_path, ComputerWithOneOfEach(), ConfigurationFile.Computer("NAS"));
            Open();
            Tree.ExpandAll();
            TreeNode computerNode = Tree.Nodes[0];

            AnswerNextMessageBox("Cancel");
            RightClick(computerNode, "tsmiRemoveComputer");
            // Cancel leaves both computers in place.
            Assert.Equal(2, Tree.Nodes.Count);

            AnswerNextMessageBox("OK");
            // The file is read without pressing Save, so each confirmed removal is expected to be
            // written at once.
            RightClick(computerNode.Nodes[0].Nodes[0], "tsmiRemoveSharedNetworkFolder");
            AnswerNextMessageBox("OK");
            RightClick(computerNode.Nodes[1].Nodes[0], "tsmiRemoveMappedNetworkDrive");
            AnswerNextMessageBox("OK");
            RightClick(computerNode.Nodes[2].Nodes[0], "tsmiRemoveApplication");
            Computer computer = new Configuration(_path).Computers["PC"];
            Assert.Empty(computer.SharedNetworkFolders);
            Assert.Empty(computer.MappedNetworkDrives);
            Assert.Empty(computer.Applications);

            AnswerNextMessageBox("OK");
            RightClick(computerNode, "tsmiRemoveComputer");
            // After the second removal only NAS is left in the file.
            Assert.Equal(new string[] { "NAS" }, new List<string>(new Configuration(_path).Computers.Keys).ToArray());
        }

        [Fact]
        public void RunAtStartupAddsAndRemovesTheProgram()
        {
            Open();
            CheckBox runAtStartup = Find<CheckBox>(_form, "chkRunAtStartup");
            // Toggling the box alone is expected to add and then delete the Run entry in the real
            // registry of the account running the test.
            runAtStartup.Checked = true;
            Assert.True(RegistrySettings.IsRunAtStartup(Constants.APPLICATIONNAME, false));
            runAtStartup.Checked = false;
            Assert.False(RegistrySettings.IsRunAtStartup(Constants.APPLICATIONNAME, false));
        }
    }
}
