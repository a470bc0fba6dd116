// Stand-in for the Codejock Xtreme SkinFramework ActiveX control (XtremeSkinFramework interop):
// the colour indexes that the code passes to SkinFramework.GetColor.
namespace XtremeSkinFramework
{
	/// <summary>
	/// A colour of the skin's colour manager, numbered like the Windows system colours
	/// (GetSysColor indexes). The code spells the button face both ways; they are one colour.
	/// </summary>
	public enum XTPColorManagerColor
	{
		COLOR_BTNFACE = 15,
		xtpColorBtnFace = 15
	}
}
