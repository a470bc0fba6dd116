/*
 * Shows help through Help.ShowHelp, owned either by a caller's control or by one hidden form that
 * is kept in a static field and made on the first parentless call.
 */
using System;
using System.Windows.Forms;

namespace Dashboard.BusinessLayer.Common
{
    public class AdvancedHelp
    {
        private static Form m_HelpHost;
        public static void ShowHelp(String url, HelpNavigator command, object parameter)
        {
            if (m_HelpHost == null)
            {
                m_HelpHost = new Form();
                m_HelpHost.CreateControl();
            }
            Help.ShowHelp(m_HelpHost, url, command, parameter);
        }

        public static void ShowHelp(Control parent, String url, HelpNavigator command, object parameter)
        {
            Help.ShowHelp(parent, url, command, parameter);
        }

        /// <summary>
        /// Does nothing until the parentless ShowHelp overload has created the host form.
        /// </summary>
        public static void BrignToFront()
        {
            if (m_HelpHost != null)
            {
                m_HelpHost.BringToFront();
            }
        }
    }
}
