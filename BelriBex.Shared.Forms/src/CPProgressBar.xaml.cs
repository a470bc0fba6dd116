/*
 * A WPF progress panel with a status text box, a progress bar and a cancel button. It exposes
 * those controls directly to callers. It plays fade storyboards taken from its own resources, and
 * turns the inner button's click into a bubbling CancelButtonClick routed event so that containing
 * elements can handle cancellation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;

namespace BelriBex.Shared.Forms
{
    [ComVisible(false)]
    public partial class CPProgressBar : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registered with Bubble routing, so handlers on any ancestor element receive the event
        /// after the control itself.
        /// </summary>
        public static readonly RoutedEvent CancelButtonClickEvent = EventManager.RegisterRoutedEvent(
            "CancelButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CPProgressBar));

        /// <summary>
        /// Returns the cancel button itself, so callers can change its state or label directly.
        /// </summary>
        public Button Close 
        { 
            get
            {
                return btnCancel;
            }
        }

        public TextBox Status 
        {
            get
            {
                return tbStatus;
            }
            set
            {
                // Only replaces the field that the getter returns.
                tbStatus = value;
            }
        }
        public ProgressBar Progress 
        {
            get
            {
                return pbProgress;
            }
            set
            {
                pbProgress = value;
            }
        }


        public CPProgressBar()
        {
            InitializeComponent();
            Visibility = Visibility.Visible;
        }

        public void AnimateIn()
        {
            // The resource key must exist and hold a BeginStoryboard. Otherwise the cast or the
            // Storyboard access throws.
            BeginStoryboard animcmd = (BeginStoryboard)Resources["animateProgressIn"];
            // Passing this as the containing object lets the storyboard's targets resolve against
            // names inside this control.
            animcmd.Storyboard.Begin(this);
        }

        public void AnimateOut()
        {
            BeginStoryboard animcmd = (BeginStoryboard)Resources["animateProgressOut"];
            animcmd.Storyboard.Begin(this);
        }

        public event RoutedEventHandler CancelButtonClick
        {
            add { AddHandler(CancelButtonClickEvent, value); }
            remove { RemoveHandler(CancelButtonClickEvent, value); }
        }

        public void Show()
        {
            Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            // Hidden, not Collapsed, so the panel keeps its layout space while invisible.
            Visibility = Visibility.Hidden;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Turns the button's own Click into CancelButtonClick, which subscribers attach to
            // through the add/remove accessors.
            RaiseEvent(new RoutedEventArgs(CancelButtonClickEvent, e));
        }

    }
}
