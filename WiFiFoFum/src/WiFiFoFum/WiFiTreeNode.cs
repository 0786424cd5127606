/*
 * Defines a tree node that carries a reference to a WiFiDevicePanel, so the panel can be reached
 * from the node itself.
 */
using System.Windows.Forms;
using WiFiFoFum.WiFi;

namespace WiFiFoFum
{
    /// <summary>
    /// Extended version of the tree node class.  Allows us to associate
    /// the node with a WiFiDevicePanel that contains it's display information.
    /// </summary>
    public class WiFiTreeNode : TreeNode
    {                
        /// <summary>
        /// Null until the property is set.
        /// </summary>
        WiFiDevicePanel m_device;
        public WiFiDevicePanel WiFiDevicePanel
        {
            get
            {
                return m_device;
            }
            set
            {
                m_device = value;
            }
        }
    }
}
