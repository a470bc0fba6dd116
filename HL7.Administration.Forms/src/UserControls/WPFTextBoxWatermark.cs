using System.Windows;
using System.Windows.Controls;

namespace HL7.Administration.UserControls
{
	/// <summary>
	/// A WPF text box that shows a watermark while it is empty. HasText follows the text as it is
	/// typed; code may also set it, to hide the watermark of a box it leaves empty.
	/// </summary>
	public class WPFTextBoxWatermark : TextBox
	{
		public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool), typeof(WPFTextBoxWatermark), new PropertyMetadata(false));

		public bool HasText
		{
			get { return (bool)GetValue(HasTextProperty); }
			set { SetValue(HasTextProperty, value); }
		}

		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);
			HasText = Text.Length > 0;
		}
	}
}
