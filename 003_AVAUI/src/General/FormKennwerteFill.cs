/*
 * Shows a form whose tree view is filled on load from a list compiled from the project and the
 * CurrentBieter of its Spiegel. Each VariableItemPos becomes a node attached under its nearest
 * ancestor already in the tree, or as a root when none is found.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;

namespace AVAUI.General;

public class FormKennwerteFill : AvaForm
{
    private IContainer components;
    private AvaTreeView avaTreeView1;

    public FormKennwerteFill(DataControl dc) : base(dc, null, false)
    {
        InitializeComponent();
    }

    private void FormKennwerteFill_Load(object sender, EventArgs e)
    {

        var list = LanbeVio.FileOperations.Dtr.A2063.Helper.CompileListOfKennwerte(Dc.Project, Dc.Project.Spiegel?.CurrentBieter);
        foreach (var item in list)
        {
            // Items of any other type are skipped.
            if (item is VariableItemPos pos)
            {
                // Name is set to the index because Nodes.Find matches on Name.
                var treeNode = new TreeNode(item.Index) { Name = item.Index };
                int lvl = pos.Level;
                TreeNode[] found = [];
                // Tries parent indexes from pos.Level downward, searching all depths, until one
                // matches or GetParentIndex returns null.
                while (pos.GetParentIndex(lvl) != null && found.Length == 0)
                {
                    found = avaTreeView1.Nodes.Find(pos.GetParentIndex(lvl)!, true);
                    lvl--;
                }
                // A parent that comes later in the list is not yet in the tree, so its child
                // becomes a root.
                if (found.Length != 0)
                {
                    found[0].Nodes.Add(treeNode);
                }
                else
                {
                    avaTreeView1.Nodes.Add(treeNode);
                }
            }
        }

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        avaTreeView1 = new AvaTreeView();
        SuspendLayout();
        avaTreeView1.DrawMode = TreeViewDrawMode.OwnerDrawText;
        avaTreeView1.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold);
        avaTreeView1.Location = new Point(25, 30);
        avaTreeView1.Name = "avaTreeView1";
        avaTreeView1.Size = new Size(326, 489);
        avaTreeView1.TabIndex = 0;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 559);
        Controls.Add(avaTreeView1);
        Name = "FormKennwerteFill";
        Text = "FormKennwerteFill";
        Load += FormKennwerteFill_Load;
        ResumeLayout(false);
    }
}
