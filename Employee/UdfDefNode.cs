/*
 * Builds a display tree of UDF definitions grouped by their folder paths. UdfDefTree.Load sorts
 * the definitions and can place them under a named top folder. For each definition it walks the
 * Folder path, finding folders by case-insensitive name or creating them, then adds a UdfDefItem.
 * Adding a node sets its Parent, which Level walks up. Inactive definitions are hidden, and a
 * folder that receives an item from an inactive folder becomes hidden.
 */
using System;
using System.Collections.Generic;
using Valraria.Data;

namespace Valraria.Employee
{
    /// <summary>
    /// Represents udf def tree nodes.
    /// New node types such a section node can be inherited from this.
    /// </summary>
    public abstract class UdfDefNode
    {
        protected string m_Text;
        private UdfDefNode m_Parent;
        private object m_Tag;
        private bool m_IsHidden;

        public abstract bool IsFolder { get; }

        public UdfDefNode()
        {
            m_Parent = null;
            m_IsHidden = false;
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public UdfDefNode Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// Counts the ancestors minus one, so children of the unnamed root are level 0. For
        /// example, root &gt; Sales &gt; item gives the item two ancestors and so level 1, while
        /// the root itself gives -1.
        /// </summary>
        public int Level
        {
            get
            {
                UdfDefNode node = m_Parent;
                int level = 0;
                while (node != null)
                {
                    node = node.Parent;
                    ++level;
                }

                return level - 1; // m_Parent is being the root that we have been counted is excluded
            }
        }

        public bool IsHidden
        {
            get { return m_IsHidden; }
            set { m_IsHidden = value; }
        }
    }

    /// <summary>
    /// A udfdef tree folder that can contain other folders and udfdef tree items.
    /// </summary>
    public class UdfDefFolder : UdfDefNode
    {
        List<UdfDefNode> m_NodeList;

        /// <summary>
        /// This constructor is private, so every folder gets its name through the public
        /// constructor.
        /// </summary>
        private UdfDefFolder()
            : base()
        {
            m_NodeList = new List<UdfDefNode>();
        }

        public UdfDefFolder(string name)
            : this()
        {
            m_Text = name;
        }

        public override bool IsFolder
        {
            get { return true; }
        }

        /// <summary>
        /// This is a read-only view; children can only be added through Add, which also sets their
        /// Parent.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<UdfDefNode> Nodes
        {
            get { return m_NodeList.AsReadOnly(); }
        }

        public void Add(UdfDefItem udfDefItem)
        {
            m_NodeList.Add(udfDefItem);
            udfDefItem.Parent = this;

            // Only items can flag the folder as hidden. Adding a subfolder never changes IsHidden,
            // and nothing here clears it.
            if (udfDefItem.UdfDef.InInactiveFolder)
                IsHidden = true;
        }

        public void Add(UdfDefFolder udfDefFolder)
        {
            m_NodeList.Add(udfDefFolder);
            udfDefFolder.Parent = this;
        }
    }

    /// <summary>
    /// A udfdef tree item.
    /// This tree item represents an UdfDefinition.
    /// Cannot have child nodes/folders.
    /// </summary>
    public class UdfDefItem : UdfDefNode
    {
        UdfDefinition m_UdfDef;

        public UdfDefItem(UdfDefinition udfDef)
        {
            m_UdfDef = udfDef;
            // Hidden follows the definition's Inactive flag only at construction.
            IsHidden = m_UdfDef.Inactive;
        }

        public override bool IsFolder
        {
            get { return false; }
        }

        public UdfDefinition UdfDef
        {
            get { return m_UdfDef; }
        }
    }

    /// <summary>
    /// A udfdef tree that supports all folder/item operations and intended
    /// to reflect the name space.
    /// </summary>
    public class UdfDefTree
    {
        UdfDefFolder m_RootFolder;
        char m_Seperator;

        public UdfDefTree()
        {
            // The unnamed root's children are the top-level nodes that Nodes returns.
            m_RootFolder = new UdfDefFolder("");
            m_Seperator = '\\';
        }

        /// <summary>
        /// Gets the collection of root folders in the tree.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<UdfDefNode> Nodes
        {
            get { return m_RootFolder.Nodes; }
        }

        public char PathSeperator
        {
            get { return m_Seperator; }
            set { m_Seperator = value; }
        }

        public void Load(UdfDefinitionList udfDefList, string rootName)
        {
            // The list is copied so that sorting does not reorder the caller's list.
            System.Collections.ArrayList udfDefItemArrayList = new System.Collections.ArrayList(udfDefList);

            udfDefItemArrayList.Sort(new Comparers.UDFComparer());

            UdfDefFolder root = m_RootFolder;
            // With a root name, all definitions go under one named top folder instead of directly
            // under the root.
            if (!String.IsNullOrEmpty(rootName))
            {
                root = new UdfDefFolder(rootName);
                m_RootFolder.Add(root);
            }

            foreach (UdfDefinition udfDef in udfDefItemArrayList)
            {
                UdfDefFolder parentFolderNode = GetFolderNode(udfDef.Folder, root);
                parentFolderNode.Add(new UdfDefItem(udfDef));
            }
        }

        private UdfDefFolder GetFolderNode(string fullFolderPath, UdfDefFolder parentFolder)
        {
            // A null or empty path puts the item in the given folder. Empty segments are skipped,
            // so "\Sales\\East" yields Sales, then East.
            if (String.IsNullOrEmpty(fullFolderPath))
                return parentFolder;

            string path = fullFolderPath;
            string[] folderS = path.Split(new char[] { m_Seperator }, StringSplitOptions.RemoveEmptyEntries);
            UdfDefFolder itrTreeNode = parentFolder;

            for (int i = 0; i < folderS.Length; ++i)
                itrTreeNode = GetFolderNode(itrTreeNode, folderS[i]);

            return itrTreeNode;
        }

        private UdfDefFolder GetFolderNode(UdfDefFolder parentFolderNode, string folderName)
        {
            UdfDefFolder ret = null;
            foreach (UdfDefNode node in parentFolderNode.Nodes)
            {
                // The match ignores case, so "sales" and "Sales" share one folder, named by
                // whichever came first.
                if (node.IsFolder && String.Compare(node.Text, folderName, true) == 0)
                {
                    ret = (UdfDefFolder)node;
                    break;
                }
            }

            if (ret == null)
            {
                ret = new UdfDefFolder(folderName);
                parentFolderNode.Add(ret);
            }

            return ret;
        }
    }
}
