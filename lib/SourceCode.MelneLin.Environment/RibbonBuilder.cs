using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.MelneLin.Common;
using KryptonButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// Turns a ribbon definition (Context, read from XML) into ribbon tabs: tabs and groups keep
    /// their names, triples and lines their buttons; images and tool tips are looked up in the
    /// plug-in's resources, or as files under ResourceLocation. Each button carries its definition
    /// in Tag, and a definition's OnClick handles the button's Click.
    /// </summary>
    public class RibbonBuilder : IDisposable
    {
        /// <summary>Folder of image files for definitions whose images are not resources.</summary>
        public string ResourceLocation { get; set; }

        public KryptonRibbonTab[] Build(Context context, ResourceManager resources)
        {
            List<KryptonRibbonTab> tabs = new List<KryptonRibbonTab>();
            foreach (Tab tab in context.Tabs)
            {
                KryptonRibbonTab ribbonTab = new KryptonRibbonTab { Text = tab.Name, KeyTip = tab.KeyTip };
                foreach (Group group in tab.Groups)
                    ribbonTab.Groups.Add(BuildGroup(group, resources));
                tabs.Add(ribbonTab);
            }
            return tabs.ToArray();
        }

        public KryptonRibbonGroup BuildGroup(Group group, ResourceManager resources)
        {
            KryptonRibbonGroup ribbonGroup = new KryptonRibbonGroup
            {
                TextLine1 = group.Name1,
                TextLine2 = group.Name2,
                KeyTipGroup = group.KeyTip2 ?? group.KeyTip,
                Visible = !"false".Equals(group.Enabled, StringComparison.OrdinalIgnoreCase)
            };
            foreach (GroupItem item in group.GroupItems)
            {
                if (item is GroupTriple)
                {
                    KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple { MaximumSize = Size(item.MaxSize, GroupItemSize.Large), MinimumSize = GroupItemSize.Small };
                    foreach (TabItemBase button in ((GroupTriple)item).Items)
                        triple.Items.Add(BuildItem(button, resources));
                    ribbonGroup.Items.Add(triple);
                }
                else if (item is GroupLines)
                {
                    KryptonRibbonGroupLines lines = new KryptonRibbonGroupLines { MaximumSize = Size(item.MaxSize, GroupItemSize.Large), MinimumSize = GroupItemSize.Small };
                    foreach (GroupCluster cluster in ((GroupLines)item).Items)
                    {
                        KryptonRibbonGroupCluster ribbonCluster = new KryptonRibbonGroupCluster();
                        foreach (TabItemBase button in cluster.Items)
                            ribbonCluster.Items.Add(BuildClusterButton(button, resources));
                        lines.Items.Add(ribbonCluster);
                    }
                    ribbonGroup.Items.Add(lines);
                }
                else if (item is GroupSeperator)
                {
                    ribbonGroup.Items.Add(new KryptonRibbonGroupSeparator());
                }
            }
            return ribbonGroup;
        }

        private KryptonRibbonGroupItem BuildItem(TabItemBase item, ResourceManager resources)
        {
            GroupButton button = item as GroupButton;
            return button != null ? BuildRibbonButton(button, resources) : (KryptonRibbonGroupItem)BuildClusterButton(item, resources);
        }

        public KryptonRibbonGroupButton BuildRibbonButton(GroupButton button, ResourceManager resources)
        {
            button.Resolve(resources, button.ButtonToolTip);
            KryptonRibbonGroupButton ribbonButton = new KryptonRibbonGroupButton
            {
                TextLine1 = button.Name1,
                TextLine2 = button.Name2,
                KeyTip = button.KeyTip,
                ButtonType = (KryptonButtonType)(int)button.ButtonType,
                Enabled = !"false".Equals(button.Enabled, StringComparison.OrdinalIgnoreCase),
                ImageSmall = Image(button.SmallImage, resources),
                ImageLarge = Image(button.LargeImage, resources),
                ToolTipTitle = button.ButtonToolTipHeader,
                ToolTipBody = string.IsNullOrEmpty(button.ResourceValue) ? button.ButtonToolTip : button.ResourceValue,
                Tag = button
            };
            if (button.OnClick != null)
                ribbonButton.Click += new EventHandler(button.OnClick);
            return ribbonButton;
        }

        private KryptonRibbonGroupClusterButton BuildClusterButton(TabItemBase item, ResourceManager resources)
        {
            KryptonRibbonGroupClusterButton clusterButton = new KryptonRibbonGroupClusterButton
            {
                Text = item.Name1,
                KeyTip = item.KeyTip,
                Enabled = !"false".Equals(item.Enabled, StringComparison.OrdinalIgnoreCase),
                ImageSmall = Image(item.SmallImage, resources),
                Tag = item
            };
            GroupClusterButton definition = item as GroupClusterButton;
            if (definition != null)
            {
                definition.Resolve(resources, definition.ButtonToolTip);
                clusterButton.ButtonType = (KryptonButtonType)(int)definition.ButtonType;
                clusterButton.ToolTipTitle = definition.ButtonToolTipHeader;
                clusterButton.ToolTipBody = string.IsNullOrEmpty(definition.ResourceValue) ? definition.ButtonToolTip : definition.ResourceValue;
            }
            return clusterButton;
        }

        private Image Image(RibbonImage image, ResourceManager resources)
        {
            if (resources != null)
                image.Resolve(resources);
            if (image.Image == null && !string.IsNullOrEmpty(image.Resource) && !string.IsNullOrEmpty(ResourceLocation))
            {
                string file = Path.Combine(ResourceLocation, image.Resource);
                if (File.Exists(file))
                    image.Image = System.Drawing.Image.FromFile(file);
            }
            return image.Image;
        }

        private static GroupItemSize Size(string size, GroupItemSize fallback)
        {
            GroupItemSize value;
            return Enum.TryParse(size, true, out value) ? value : fallback;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Builds the groups of every tab of a ribbon definition.</summary>
    public class GroupBuilder
    {
        public KryptonRibbonGroup[] Build(Context context, ResourceManager resources)
        {
            List<KryptonRibbonGroup> groups = new List<KryptonRibbonGroup>();
            using (RibbonBuilder builder = new RibbonBuilder())
            {
                foreach (Tab tab in context.Tabs)
                    foreach (Group group in tab.Groups)
                        groups.Add(builder.BuildGroup(group, resources));
            }
            return groups.ToArray();
        }
    }
}
