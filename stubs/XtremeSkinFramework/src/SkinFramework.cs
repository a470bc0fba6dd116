// Stand-in for the Codejock Xtreme SkinFramework ActiveX control (XtremeSkinFramework interop):
// a commercial, Windows-only skin renderer. This plain control skins nothing: it keeps the skin it
// is given and the windows it is applied to, and answers colours with the system colours that an
// unskinned window shows.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XtremeSkinFramework
{
	/// <summary>
	/// The skin framework control. A form adds it to its Controls between BeginInit and EndInit,
	/// loads a skin, and applies the skin to its window each time it is shown.
	/// </summary>
	public class SkinFramework : Control, ISupportInitialize
	{
		private bool m_bInitializing = false;
		private string m_SkinPath = string.Empty;
		private string m_SkinIni = string.Empty;
		private readonly Dictionary<int, int> m_AppliedWindows = new Dictionary<int, int>();

		public SkinFramework()
		{
			// Like the ActiveX control, it has no face of its own on the form.
			this.Visible = false;
		}

		public void BeginInit()
		{
			m_bInitializing = true;
		}

		public void EndInit()
		{
			m_bInitializing = false;
		}

		/// <summary>
		/// Takes the skin file (a .cjstyles or .msstyles file) and the name of the .ini inside it
		/// that picks the colour scheme. Nothing is drawn with it here.
		/// </summary>
		public void LoadSkin(string SkinPath, string IniFileName)
		{
			m_SkinPath = SkinPath;
			m_SkinIni = IniFileName;
		}

		/// <summary>
		/// Skins the window with this handle (here: remembers it).
		/// </summary>
		public void ApplyWindow(int hWnd)
		{
			if (!m_AppliedWindows.ContainsKey(hWnd))
				m_AppliedWindows[hWnd] = 0;
		}

		/// <summary>
		/// Sets the theme flags for the dialog texture of the window's children (here: remembers them).
		/// </summary>
		public void EnableThemeDialogTexture(int hWnd, int dwFlags)
		{
			m_AppliedWindows[hWnd] = dwFlags;
		}

		/// <summary>
		/// The colour that the skin gives this colour index. With no skin drawn, it is the system colour.
		/// </summary>
		public Color GetColor(XTPColorManagerColor nIndex)
		{
			switch (nIndex)
			{
				case XTPColorManagerColor.COLOR_BTNFACE:
					return SystemColors.Control;
				default:
					return Color.Empty;
			}
		}
	}
}
