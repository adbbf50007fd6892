// Does Enterprise Architect's part for the add-in, and no more: opens the model file named on the command line
// in the stand-in Repository, creates "Alea.Main" by its name, shows the model tree, the add-in's menu (main
// menu, tree and diagram context menus), the open diagram's objects and the "Alea" output tab.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EA;

namespace EaHost
{
    public class HostForm : Form
    {
        /// <summary>
        /// Location names passed to each EA_GetMenuItems, EA_GetMenuState and EA_MenuClick call,
        /// one for each menu that AddInMenu builds.
        /// </summary>
        private const string MainMenu = "MainMenu", TreeView = "TreeView", DiagramMenu = "Diagram";
        private readonly Repository _repository = new Repository();
        /// <summary>
        /// Declared dynamic, so each EA_ call is bound at run time. A missing method or a
        /// mismatched signature shows up only as an exception when that call is made.
        /// </summary>
        private readonly dynamic _addIn;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, Name = "ModelTree" };
        private readonly ListView _diagram = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, Name = "Diagram" };
        private readonly TextBox _output = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Name = "Output" };

        public HostForm(string modelFile)
        {
            Text = "EaHost - " + (modelFile ?? "(no model)");
            Size = new Size(1000, 700);
            if (modelFile != null) _repository.OpenFile(modelFile);
            // The handlers only queue the change with BeginInvoke, so lines written from another
            // thread, such as a DlgProgress worker, are applied on the form's own thread.
            _repository.OutputWritten += (tab, line) => BeginInvoke((Action)(() => _output.AppendText(line + Environment.NewLine)));
            _repository.OutputCleared += tab => BeginInvoke((Action)(() => _output.Clear()));
            // Loads the type by its assembly-qualified name. With throwOnError true, a missing
            // Alea assembly or Alea.Main type throws here instead of returning null.
            _addIn = Activator.CreateInstance(Type.GetType("Alea.Main, Alea", true));
            // Must run before the menus below are built, since AddInMenu already calls
            // EA_GetMenuItems to get each top item's text.
            _addIn.EA_Connect(_repository);

            var menu = new MenuStrip();
            var modelMenu = new ToolStripMenuItem("&Model");
            modelMenu.DropDownItems.Add("Add Root Node", null, (s, e) => { _repository.Models.AddNew("Model", string.Empty); RefreshTree(); });
            modelMenu.DropDownItems.Add("Exit", null, (s, e) => Close());
            menu.Items.Add(modelMenu);
            menu.Items.Add(AddInMenu(MainMenu));
            MainMenuStrip = menu;

            _tree.ContextMenuStrip = new ContextMenuStrip();
            _tree.ContextMenuStrip.Items.Add(AddInMenu(TreeView));
            _tree.AfterSelect += (s, e) => SelectTreeItem(e.Node.Tag);
            // Headers longer than six characters get width 160, so "Element" (7) and "Stereotype"
            // (10) are wide, while "left", "right", "top" and "bottom" get 55.
            _diagram.Columns.AddRange(new[] { "Element", "Stereotype", "left", "right", "top", "bottom" }.Select(c => new ColumnHeader { Text = c, Width = c.Length > 6 ? 160 : 55 }).ToArray());
            _diagram.ContextMenuStrip = new ContextMenuStrip();
            _diagram.ContextMenuStrip.Items.Add(AddInMenu(DiagramMenu));
            _diagram.SelectedIndexChanged += (s, e) => SelectDiagramObject();

            var right = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            right.Panel1.Controls.Add(_diagram);
            right.Panel2.Controls.Add(_output);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_tree);
            split.Panel2.Controls.Add(right);
            Controls.Add(split);
            Controls.Add(menu);
            // The splitter distances are set once the form is shown, when both containers have
            // their final size.
            Shown += (s, e) => { split.SplitterDistance = 450; right.SplitterDistance = 250; };
            FormClosed += (s, e) => _addIn.EA_Disconnect();
            RefreshTree();
        }

        /// <summary>The add-in's menu at one location: items from EA_GetMenuItems, states from EA_GetMenuState.</summary>
        private ToolStripMenuItem AddInMenu(string location)
        {
            // With an empty parent name, EA_GetMenuItems returns the top item's text as a single
            // string.
            var top = new ToolStripMenuItem((string)_addIn.EA_GetMenuItems(_repository, location, string.Empty));
            // A placeholder child gives the item a drop-down so DropDownOpening is raised; the
            // placeholder is cleared before the real items are added.
            top.DropDownItems.Add("(empty)");
            top.DropDownOpening += (s, e) =>
            {
                // Rebuilt on every opening, so items and their states follow the current
                // selection. top.Text is passed as the parent name, so it must stay as the add-in
                // returned it.
                top.DropDownItems.Clear();
                foreach (string item in (string[])_addIn.EA_GetMenuItems(_repository, location, top.Text))
                {
                    bool enabled = false, isChecked = false;
                    // Both flags start false, so an item the add-in leaves untouched is shown
                    // disabled and unchecked.
                    _addIn.EA_GetMenuState(_repository, location, top.Text, item, ref enabled, ref isChecked);
                    var menuItem = new ToolStripMenuItem(item) { Enabled = enabled, Checked = isChecked };
                    // RefreshTree after the click shows any model changes the add-in made.
                    menuItem.Click += (s2, e2) => { _addIn.EA_MenuClick(_repository, location, top.Text, item); RefreshTree(); };
                    top.DropDownItems.Add(menuItem);
                }
            };
            return top;
        }

        private void SelectTreeItem(object item)
        {
            // Every tree selection goes to the repository. Nodes for tagged values, attributes,
            // methods and connectors have no Tag, so they pass null.
            _repository.SetTreeSelection(item);
            // Only a diagram node changes CurrentDiagram; selecting a package or element keeps the
            // last diagram's objects listed.
            if (item is Diagram diagram) _repository.CurrentDiagram = diagram;
            RefreshDiagram();
        }

        private void SelectDiagramObject()
        {
            var diagram = _repository.CurrentDiagram;
            // MultiSelect is off, so at most one row is selected. Its Tag is the DiagramObject
            // stored by RefreshDiagram.
            var selected = _diagram.SelectedItems.Count == 1 ? (DiagramObject)_diagram.SelectedItems[0].Tag : null;
            diagram?.Select(selected);
            // With a row selected, the context is that object's element; otherwise it is the
            // diagram itself, which is null when no diagram was ever selected.
            _repository.CurrentSelection.Context = selected == null ? (object)diagram : _repository.GetElementByID(selected.ElementID);
        }

        private void RefreshTree()
        {
            // Find compares tags by reference, so the old selection is restored only if the
            // rebuilt tree holds the same object instances.
            var selected = _tree.SelectedNode?.Tag;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (Package model in _repository.Models) _tree.Nodes.Add(PackageNode(model));
            _tree.ExpandAll();
            _tree.SelectedNode = selected == null ? null : Find(_tree.Nodes, selected);
            _tree.EndUpdate();
            RefreshDiagram();
        }

        /// <summary>
        /// Depth-first: each node is checked before its children, and the first match wins. Returns
        /// null when nothing matches.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, object tag) =>
            nodes.Cast<TreeNode>().Select(n => n.Tag == tag ? n : Find(n.Nodes, tag)).FirstOrDefault(n => n != null);

        /// <summary>
        /// For example, kind "Element", name "Pump" and stereotype "block" give "Element Pump
        /// «block»"; without a stereotype the guillemet part is dropped.
        /// </summary>
        private static string Label(string kind, Item item) =>
            string.IsNullOrEmpty(item.StereotypeEx) ? $"{kind} {item.Name}" : $"{kind} {item.Name} «{item.StereotypeEx}»";

        private static TreeNode PackageNode(Package package)
        {
            var node = new TreeNode(Label("Package", package)) { Tag = package };
            // Children go in a fixed order: diagrams, then sub-packages, then elements, with
            // packages and elements recursing through PackageNode and ElementNode.
            foreach (Diagram diagram in package.Diagrams) node.Nodes.Add(new TreeNode("Diagram " + diagram.Name) { Tag = diagram });
            foreach (Package sub in package.Packages) node.Nodes.Add(PackageNode(sub));
            foreach (Element element in package.Elements) node.Nodes.Add(ElementNode(element));
            return node;
        }

        private static TreeNode ElementNode(Element element)
        {
            var node = new TreeNode(Label("Element", element)) { Tag = element };
            foreach (TaggedValue tag in element.TaggedValues) node.Nodes.Add($"Tag {tag.Name} = {tag.Value}");
            foreach (EA.Attribute attribute in element.Attributes) node.Nodes.Add(Label("Attribute", attribute) + " : " + attribute.Type);
            foreach (Method method in element.Methods) node.Nodes.Add(Label("Method", method) + "()");
            // Shows the client and supplier element IDs as numbers, not names.
            foreach (Connector connector in element.Connectors) node.Nodes.Add($"Connector {connector.Type} «{connector.StereotypeEx}» {connector.ClientID} -> {connector.SupplierID}");
            foreach (Element child in element.Elements) node.Nodes.Add(ElementNode(child));
            return node;
        }

        private void RefreshDiagram()
        {
            _diagram.Items.Clear();
            var diagram = _repository.CurrentDiagram;
            if (diagram == null) return;
            foreach (DiagramObject o in diagram.DiagramObjects)
            {
                var element = _repository.GetElementByID(o.ElementID);
                // An ID with no element gives a null name and stereotype, shown as empty cells.
                // The Tag keeps the DiagramObject for SelectDiagramObject.
                _diagram.Items.Add(new ListViewItem(new[] { element?.Name, element?.StereotypeEx, $"{o.left}", $"{o.right}", $"{o.top}", $"{o.bottom}" }) { Tag = o });
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The first argument, if any, is the model file; with none, the form opens with no
            // model.
            Application.Run(new HostForm(args.FirstOrDefault()));
        }
    }
}
