using System;
using System.Windows.Forms;
using System.IO;

namespace BioServicesClient
{
    /// <summary>
    /// A tree node that marks a folder or a test and keeps its full path apart from the shorter
    /// text it shows.
    /// </summary>
    public class CmxNode : TreeNode
    {
        #region Public Enum and struct

        public enum CmxNodeType
        {
            Folder,
            Test,
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Set only by the constructor and never changed, so Path always matches the path the shown
        /// text came from.
        /// </summary>
        private string path;
        private CmxNodeType nodeType;

        #endregion

        #region CTOR

        /// <summary>
        /// The shown text is the path's file name without its extension, so "C:\tests\run.cmx"
        /// shows as "run".
        /// </summary>
        public CmxNode(CmxNodeType nodeType, string path)
            : base(System.IO.Path.GetFileNameWithoutExtension(path))
        {
            this.nodeType = nodeType;
            this.path = path;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the structure type of node. folder or test.
        /// </summary>
        public CmxNodeType NodeType
        {
            get { return nodeType; }
        }

        /// <summary>
        /// Gets the path of node.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        #endregion
    }
}
