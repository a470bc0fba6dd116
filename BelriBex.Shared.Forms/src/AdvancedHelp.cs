/*
 * Shows compiled HTML help through the WinForms Help class. The two overloads without a parent
 * lazily create one shared hidden Form with a window handle and pass it as the owner of the help
 * window. The overload with a parent uses the given control instead. BrignToFront raises that
 * shared host, and does nothing until the first parentless call has created it.
 */
using BelriBex.Common;
using System.Windows.Forms;

namespace BelriBex.Shared.Forms
{
    class AdvancedHelp
    {
        /// <summary>
        /// Shared by both parentless overloads and by BrignToFront, and kept for the life of the
        /// process once created.
        /// </summary>
        private static Form m_HelpHost = null;

        public static void ShowHelp(string url, HelpNavigator command, object parameter)
        {
            if (m_HelpHost == null)
            {
                m_HelpHost = new Form();
                // Forces creation of the handle without showing the form, so Help.ShowHelp gets a
                // real window to own the help viewer.
                m_HelpHost.CreateControl();
            }

            Help.ShowHelp(m_HelpHost, url, command, parameter);
        }

        public static void ShowHelp(string url)
        {
            if (m_HelpHost == null)
            {
                m_HelpHost = new Form();
                m_HelpHost.CreateControl();
            }

            Help.ShowHelp(m_HelpHost, url);
        }

        /// <summary>
        /// Does not create or touch the shared host.
        /// </summary>
        public static void ShowHelp(Control parent, string url, HelpNavigator command, object parameter)
        {
            Help.ShowHelp(parent, url, command, parameter);
        }

        public static void BrignToFront()
        {
            if (m_HelpHost != null)
                m_HelpHost.BringToFront();
        }
    }
}
