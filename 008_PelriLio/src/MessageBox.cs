using System;
using System.Windows.Forms;

namespace PelriLio
{
    public partial class MessageBox : Form
    {
        // message box form
        private static MessageBox _messageForm;

        // timer to operate on clicking
        private static Timer _myTimer = null;

        // if operate by timer active or deactive (true or false)
        private static bool _actionByTimer = false;

        // accessor to check is activate timer?
        public static bool TimerActivate
        {
            // Static, shared by every dialog this class shows, like the timer and the default
            // button.
            get { return _actionByTimer; }
            // Read only when Show runs, and set back to false after the timer fires, so it has to
            // be set again before each dialog that should answer itself. Changing it while a
            // dialog is open does not touch the running timer.
            set { _actionByTimer = value; }
        }

        // timer interval initial value
        private static int _timerInterval = 1;

        // timer interval accessor
        public static int TimerInterval
        {
            // Starts at 1 and returns to 1 after each timed answer.
            get { return _timerInterval; }
            // Milliseconds, applied to the timer only when Show runs and set back to 1 after the
            // timer fires. For example 3000 answers the dialog with its default button about three
            // seconds after it opens. The Windows Forms timer rejects values below 1 with an
            // exception when Show applies them, not when they are set here.
            set { _timerInterval = value; }
        }

        // if message box form on top of all
        private static bool _topMost = false;

        // default button on message box
        private static MessageBoxDefaultButton _defaultButton;


        // customized message dox constructor
        public MessageBox()
        {
            // initialize elements
            InitializeComponent();

            // create timer if is null
            if (_myTimer == null)
            {
                // create a new instance
                _myTimer = new Timer();
            }

            // timer is deactivate when we start
            _myTimer.Enabled = false;

            // initial value for timer interval
            _myTimer.Interval = 1;

            // if time is finished this is fired
            _myTimer.Tick += OnTimer_Tick;

            // detach from the shared timer once this form is closed
            FormClosed += (s, args) => _myTimer.Tick -= OnTimer_Tick;
        }


        // if max time for time is finished message box operate
        private void OnTimer_Tick(object sender,EventArgs e)
        {
            // if buttn1 is default then operate by button1
            if (_defaultButton == MessageBoxDefaultButton.Button1)
            {
                // The timer raises Tick on the UI thread through the message loop of ShowDialog,
                // so the DialogResult set by the called method closes the open dialog and becomes
                // what Show returns. _defaultButton keeps the value from the last Show call that
                // took a default button; before any such call it holds the enum's zero value,
                // Button1.
                Button1Operation();
            }
            // if button2 is default then operate by button2
            else if (_defaultButton == MessageBoxDefaultButton.Button2)
            {
                Button2Operation();
            }
            // if button3 is default then operate by button3
            else if (_defaultButton == MessageBoxDefaultButton.Button3)
            {
                DialogResult = Button3.DialogResult;
            }

            // reset timer after operation
            TimerReset();
        }


        // if timer has operate used for reset it for next using
        private void TimerReset()
        {
            // deactivate timer
            _myTimer.Enabled = false;
            // set interval to one
            _myTimer.Interval = 1;
            // set timer interval to one
            TimerInterval = 1;
            // set boolean to false for deactivate timer
            TimerActivate = false;
        }


        // button2 click method
        private void Button2Operation()
        {
            // Only Cancel, No, OK, Yes and Retry are mapped. The two chains test values that exclude each
            // other, so at most one assignment runs, and any other result on the button leaves the
            // form's DialogResult as it was.
            if (Button2.DialogResult == DialogResult.Cancel)
            {
                // Setting the form's DialogResult to anything but None closes a modal form. On a
                // click the button's own DialogResult property already closes it with the same
                // value, so this assignment is what the timer path depends on, since no click
                // takes place.
                DialogResult = DialogResult.Cancel;
            }
            else if (Button2.DialogResult == DialogResult.No)
            {
                DialogResult = DialogResult.No;
            }

            if (Button2.DialogResult == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
            else if (Button2.DialogResult == DialogResult.Yes)
            {
                DialogResult = DialogResult.Yes;
            }
            else if (Button2.DialogResult == DialogResult.Retry)
            {
                DialogResult = DialogResult.Retry;
            }
        }


        // button1 click method
        private void Button1Operation()
        {
            // Same mapping as for Button2. In every multi-button set built by Show, Button1
            // carries Cancel or No.
            if (Button1.DialogResult == DialogResult.Cancel)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (Button1.DialogResult == DialogResult.No)
            {
                DialogResult = DialogResult.No;
            }

            if (Button1.DialogResult == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
            else if(Button1.DialogResult==DialogResult.Yes)
            {
                DialogResult = DialogResult.Yes;
            }
        }


        // show method for show the message box
        public static DialogResult Show(string message,bool topMost=false)
        {
            // create a message box with some button visibility
            _messageForm = new MessageBox
            {
                MessageBoxLabel = {Text = message},
                MessageBoxPicture = {Visible = false},
                Button1 = {Visible = true,Text = Properties.Resources.PersianOk, DialogResult = DialogResult.OK},
                Text = string.Empty,
                Button2 = {Visible = false},
                Button3 = {Visible = false},
                TopMost = topMost
            };

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // set timer interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();
        }


        // show method with message and title
        public static DialogResult Show(string message, string title,bool topMost=false)
        {
            // create a message box with some button visibilty
            _messageForm = new MessageBox
            {
                MessageBoxLabel = {Text = message},
                MessageBoxPicture = {Visible = false},
                Button1 = {Visible = true,Text = Properties.Resources.PersianOk,DialogResult = DialogResult.OK},
                Text = title,
                TopMost = topMost
            };

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // selt timerv interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();
        }


        // show method with messag,title and buttons
        public static DialogResult Show(string message,string title,MessageBoxButtons buttons,bool topMost=false)
        {
            // create a message box with some button visibilty
            _messageForm = new MessageBox
            {
                MessageBoxLabel = { Text = message },
                MessageBoxPicture = { Visible = false },
                Text = title,
                TopMost = topMost
            };

            // switch whick button visibility whould set
            switch (buttons)
            {
                // when only ok button
                case MessageBoxButtons.OK:
                    // set ok button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to ok
                    _messageForm.Button1.Text = Properties.Resources.PersianOk;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.OK;
                    break;
                // when ok and cancel button
                case MessageBoxButtons.OKCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialog result property of button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set ok button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to ok
                    _messageForm.Button2.Text = Properties.Resources.PersianOk;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.OK;
                    // In each two-button set Button1 holds the negative answer and Button2 the
                    // positive one. Button1 sits in column 0 of the button row, so with Button1 as
                    // the default the timer answers Cancel or No.
                    break;
                // whem yes and no button
                case MessageBoxButtons.YesNo:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // Closing the dialog with the title-bar close box still returns Cancel, as for
                    // any modal form, even though neither button here carries it.
                    break;
                // when yes and no and cancel button
                case MessageBoxButtons.YesNoCancel:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // set cancle button visible
                    _messageForm.Button3.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button3.Text = Properties.Resources.PersianCancel;
                    // set dialog result property
                    _messageForm.Button3.DialogResult = DialogResult.Cancel;
                    // Button3 appears only in this set, after the No and Yes buttons, in column 2
                    // of the button row.
                    break;
                // when only retry and cancel
                case MessageBoxButtons.RetryCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set retry button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to retry
                    _messageForm.Button2.Text = Properties.Resources.PersianRetry;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Retry;
                    // A buttons value with no case here, such as AbortRetryIgnore, leaves all
                    // three buttons with the visibility, text and result the designer resources
                    // gave them.
                    break;
            }

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // selt timerv interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();
        }


        // show method with messag,title and buttons and icon
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
                                        MessageBoxIcon icon,bool topMost=false)
        {
            // create a message box with some button visibilty
            _messageForm = new MessageBox
            {
                MessageBoxLabel = { Text = message },
                Text = title,
                TopMost = topMost
            };

            // switch whick button visibility whould set
            switch (buttons)
            {
                // when only ok button
                case MessageBoxButtons.OK:
                    // set ok button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to ok
                    _messageForm.Button1.Text = Properties.Resources.PersianOk;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.OK;
                    break;
                // when ok and cancel button
                case MessageBoxButtons.OKCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialog result property of button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set ok button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to ok
                    _messageForm.Button2.Text = Properties.Resources.PersianOk;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.OK;
                    break;
                // whem yes and no button
                case MessageBoxButtons.YesNo:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    break;
                // when yes and no and cancel button
                case MessageBoxButtons.YesNoCancel:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // set cancle button visible
                    _messageForm.Button3.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button3.Text = Properties.Resources.PersianCancel;
                    // set dialog result property
                    _messageForm.Button3.DialogResult = DialogResult.Cancel;
                    break;
                // when only retry and cancel
                case MessageBoxButtons.RetryCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set retry button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to retry
                    _messageForm.Button2.Text = Properties.Resources.PersianRetry;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Retry;
                    // A buttons value with no case here leaves all three buttons as the designer
                    // resources set them.
                    break;
            }

            // switch to select icon for messagebox
            switch (icon)
            {
                // when no icon is selected
                case MessageBoxIcon.None:
                    // set picture to null
                    _messageForm.MessageBoxPicture.Image = null;
                    // Only the image is cleared. The picture box keeps its place in the top
                    // layout.
                    break;
                // when warning icon is selected
                case MessageBoxIcon.Exclamation:
                    // set picture to warning picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Warning;
                    // MessageBoxIcon.Warning shares Exclamation's value, 48, and lands here.
                    break;
                // when error icon is selected
                case MessageBoxIcon.Hand:
                    // set picture to error picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Error;
                    // MessageBoxIcon.Error and Stop share Hand's value, 16, so they take this case
                    // too.
                    break;
                // when information icon is selected
                case MessageBoxIcon.Asterisk:
                    // set picture to information picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Information;
                    // MessageBoxIcon.Information shares Asterisk's value, 64, and lands here.
                    break;
                // when question icon is selected
                case MessageBoxIcon.Question:
                    // set picture to question picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Question;
                    break;
            }

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // selt timerv interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();
        }


        // show method with messag,title and buttons and icon and default button
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
                                        MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,bool topMost=false)
        {
            // create a message box with some button visibilty
            _messageForm = new MessageBox
            {
                MessageBoxLabel = { Text = message },
                Text = title,
                TopMost = topMost
            };

            // switch whick button visibility whould set
            switch (buttons)
            {
                // when only ok button
                case MessageBoxButtons.OK:
                    // set ok button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to ok
                    _messageForm.Button1.Text = Properties.Resources.PersianOk;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.OK;
                    break;
                // when ok and cancel button
                case MessageBoxButtons.OKCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialog result property of button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set ok button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to ok
                    _messageForm.Button2.Text = Properties.Resources.PersianOk;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.OK;
                    break;
                // whem yes and no button
                case MessageBoxButtons.YesNo:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    break;
                // when yes and no and cancel button
                case MessageBoxButtons.YesNoCancel:
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to no
                    _messageForm.Button1.Text = Properties.Resources.PersianNo;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to yes
                    _messageForm.Button2.Text = Properties.Resources.PersianYes;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // set cancle button visible
                    _messageForm.Button3.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button3.Text = Properties.Resources.PersianCancel;
                    // set dialog result property
                    _messageForm.Button3.DialogResult = DialogResult.Cancel;
                    break;
                // when only retry and cancel
                case MessageBoxButtons.RetryCancel:
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set text of button to cancel
                    _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set retry button visible
                    _messageForm.Button2.Visible = true;
                    // set text of button to retry
                    _messageForm.Button2.Text = Properties.Resources.PersianRetry;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Retry;
                    // A buttons value with no case here leaves all three buttons as the designer
                    // resources set them.
                    break;
            }

            // switch to select icon for messagebox
            switch (icon)
            {
                // when no icon is selected
                case MessageBoxIcon.None:
                    // set picture to null
                    _messageForm.MessageBoxPicture.Image = null;
                    break;
                // when warning icon is selected
                case MessageBoxIcon.Exclamation:
                    // set picture to warning picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Warning;
                    break;
                // when error icon is selected
                case MessageBoxIcon.Hand:
                    // set picture to error picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Error;
                    // As in the overload above, Error and Stop reach the Hand case through their
                    // shared value.
                    break;
                // when information icon is selected
                case MessageBoxIcon.Asterisk:
                    // set picture to information picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Information;
                    break;
                // when question icon is selected
                case MessageBoxIcon.Question:
                    // set picture to question picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Question;
                    break;
            }

            // switch to select default button on messagebox
            switch (defaultButton)
            {
                // when button1 is default value
                case MessageBoxDefaultButton.Button1:
                    // AcceptButton is the button Enter presses. The designer already sets Button1,
                    // and this switch replaces it with the chosen default.
                    _messageForm.AcceptButton = _messageForm.Button1;
                    break;
                // when button2 is default value
                case MessageBoxDefaultButton.Button2:
                    _messageForm.AcceptButton = _messageForm.Button2;
                    break;
                // when button3 is default value
                case MessageBoxDefaultButton.Button3:
                    // Show makes Button3 visible only for YesNoCancel, where it carries Cancel.
                    _messageForm.AcceptButton = _messageForm.Button3;
                    break;
                // when button1 is default value
                default:
                    // Catches values outside the three named members, which an enum can hold after
                    // a cast, and lets Enter press Button1.
                    _messageForm.AcceptButton = _messageForm.Button1;
                    break;
            }

            // set global defaultbutton to current message box default button
            _defaultButton = defaultButton;

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // selt timerv interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();         
            
        }


        // show method with messag,title and buttons and icon and default button and option
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
                                        MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                                        MessageBoxOptions options,bool topMost=false)
        {
            // create a message box with some button visibilty
            _messageForm = new MessageBox
            {
                MessageBoxLabel = { Text = message },
                Text = title,
                TopMost = topMost
            };

            // switch whick button visibility whould set
            switch (buttons)
            {
                // when only ok button
                case MessageBoxButtons.OK:
                    // switch for english or persian or ...
                    switch (options)
                    {
                        // english caption
                        case MessageBoxOptions.DefaultDesktopOnly:
                            // set english caption
                            _messageForm.Button1.Text = Properties.Resources.EnglishOk;
                            // The options value picks the caption language: DefaultDesktopOnly
                            // gives English and RtlReading gives Persian. MessageBoxOptions is a
                            // flags enum compared here as a whole, so RightAlign, or a combination
                            // such as RtlReading with RightAlign, matches neither case and the
                            // captions stay as the designer resources set them.
                            break;
                            // reverse
                        case MessageBoxOptions.RtlReading:
                            // set farsi caption
                            _messageForm.Button1.Text = Properties.Resources.PersianOk;
                            break;
                    }
                    // set ok button visible
                    _messageForm.Button1.Visible = true;
                    // set dialog result property of button
                    _messageForm.Button1.DialogResult = DialogResult.OK;
                    // focus on button
                    _messageForm.Button1.Focus();
                    break;
                // when ok and cancel button
                case MessageBoxButtons.OKCancel:
                    // switch for english or persian or ...
                    switch (options)
                    {
                        // english caption
                        case MessageBoxOptions.DefaultDesktopOnly:
                            // set english caption
                            _messageForm.Button1.Text = Properties.Resources.EnglishCancel;
                            // set englis caption
                            _messageForm.Button2.Text = Properties.Resources.EnglishOk;
                            break;
                          // reverse
                        case MessageBoxOptions.RtlReading:
                            // set farsi caption
                            _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                            // set farsi caption
                            _messageForm.Button2.Text = Properties.Resources.PersianOk;
                            break;
                    }
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set dialog result property of button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set ok button visible
                    _messageForm.Button2.Visible = true;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.OK;
                    // force focus on ok button
                    _messageForm.Button2.Focus();
                    break;
                // whem yes and no button
                case MessageBoxButtons.YesNo:
                    // switch for english or persian or ...
                    switch (options)
                    {
                        // english caption
                        case MessageBoxOptions.DefaultDesktopOnly:
                            // set englis caption
                            _messageForm.Button1.Text = Properties.Resources.EnglishNo;
                            // set english caption
                            _messageForm.Button2.Text = Properties.Resources.EnglishYes;
                            break;
                          // reverse
                        case MessageBoxOptions.RtlReading:
                            // set farsi caption
                            _messageForm.Button1.Text = Properties.Resources.PersianNo;
                            // set farsi caption
                            _messageForm.Button2.Text = Properties.Resources.PersianYes;
                            break;
                    }
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set dialogresult property of button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set dialog result property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // force focus on yes button
                    _messageForm.Button2.Focus();
                    break;
                // when yes and no and cancel button
                case MessageBoxButtons.YesNoCancel:
                    // switch for english or persian or ...
                    switch (options)
                    {
                        // english caption
                        case MessageBoxOptions.DefaultDesktopOnly:
                            // set english caption
                            _messageForm.Button1.Text = Properties.Resources.EnglishNo;
                            // set english caption
                            _messageForm.Button2.Text = Properties.Resources.EnglishYes;
                            // set english caption
                            _messageForm.Button3.Text = Properties.Resources.EnglishCancel;
                            break;
                          // reverse
                        case MessageBoxOptions.RtlReading:
                            // set farsi caption
                            _messageForm.Button1.Text = Properties.Resources.PersianNo;
                            // set farsi caption
                            _messageForm.Button2.Text = Properties.Resources.PersianYes;
                            // set farsi caption
                            _messageForm.Button3.Text = Properties.Resources.PersianCancel;
                            break;
                    }
                    // set no button visible
                    _messageForm.Button1.Visible = true;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.No;
                    // set yes button visible
                    _messageForm.Button2.Visible = true;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Yes;
                    // force focus on yes button
                    _messageForm.Button2.Focus();
                    // set cancle button visible
                    _messageForm.Button3.Visible = true;
                    // set dialog result property
                    _messageForm.Button3.DialogResult = DialogResult.Cancel;
                    // Button3 carries Cancel, and its caption follows the options value like the
                    // other two.
                    break;
                // when only retry and cancel
                case MessageBoxButtons.RetryCancel:
                    // switch for english or persian or ...
                    switch (options)
                    {
                        // english caption
                        case MessageBoxOptions.DefaultDesktopOnly:
                            // set english caption
                            _messageForm.Button1.Text = Properties.Resources.EnglishCancel;
                            // set english caption
                            _messageForm.Button2.Text = Properties.Resources.EnglishRetry;
                            break;
                          // reverse
                        case MessageBoxOptions.RtlReading:
                            // set farsi caption
                            _messageForm.Button1.Text = Properties.Resources.PersianCancel;
                            // set farsi caption
                            _messageForm.Button2.Text = Properties.Resources.PersianRetry;
                            break;
                    }
                    // set cancel button visible
                    _messageForm.Button1.Visible = true;
                    // set dialogresult product od button
                    _messageForm.Button1.DialogResult = DialogResult.Cancel;
                    // set retry button visible
                    _messageForm.Button2.Visible = true;
                    // set dialogresult property of button
                    _messageForm.Button2.DialogResult = DialogResult.Retry;
                    // Visibility and results are set after the caption switch and do not depend on
                    // options, so a value that matches no caption case still gives working
                    // buttons.
                    break;
            }

            // switch to select icon for messagebox
            switch (icon)
            {
                // when no icon is selected
                case MessageBoxIcon.None:
                    // set picture to null
                    _messageForm.MessageBoxPicture.Image = null;
                    break;
                // when warning icon is selected
                case MessageBoxIcon.Exclamation:
                    // set picture to warning picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Warning;
                    break;
                // when error icon is selected
                case MessageBoxIcon.Hand:
                    // set picture to error picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Error;
                    // As in the overloads above, Error and Stop reach the Hand case through their
                    // shared value.
                    break;
                // when information icon is selected
                case MessageBoxIcon.Asterisk:
                    // set picture to information picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Information;
                    break;
                // when question icon is selected
                case MessageBoxIcon.Question:
                    // set picture to question picture
                    _messageForm.MessageBoxPicture.Image = Properties.Resources.Question;
                    break;
            }
            
            // switch to select default button on messagebox
            switch (defaultButton)
            {
                // when button1 is default value
                case MessageBoxDefaultButton.Button1:
                    _messageForm.AcceptButton = _messageForm.Button1;
                    break;
                // when button2 is default value
                case MessageBoxDefaultButton.Button2:
                    _messageForm.AcceptButton = _messageForm.Button2;
                    break;
                // when button3 is default value
                case MessageBoxDefaultButton.Button3:
                    // Show makes Button3 visible only for YesNoCancel, where it carries Cancel.
                    _messageForm.AcceptButton = _messageForm.Button3;
                    break;
                // when button1 is default value
                default:
                    // Catches values outside the three named members and lets Enter press Button1.
                    _messageForm.AcceptButton = _messageForm.Button1;
                    break;
            }

            // switch for right alignment or persian reading
            switch (options)
            {
                // when message should be on right
                case MessageBoxOptions.RightAlign:
                    // align right
                    _messageForm.RightToLeft = RightToLeft.Yes;
                    // layout right
                    _messageForm.RightToLeftLayout = true;
                    // RightToLeftLayout mirrors the form only while RightToLeft is Yes, so both
                    // are set. The button row inherits right to left, which moves Button1 to the
                    // right end.
                    break;
                // when message should be on buttom reverse like persian
                case MessageBoxOptions.RtlReading:
                    // align right
                    _messageForm.RightToLeft = RightToLeft.Yes;
                    // layout not right
                    _messageForm.ButtomTableLayoutPanel.RightToLeft = RightToLeft.No;
                    // Text flows right to left, but the button row is held left to right, so
                    // Button1 stays in the leftmost column as in the default layout.
                    break;
            }

            // set golobal defaultbutton to current message box default button
            _defaultButton = defaultButton;

            // activate timer if operation by timer is on
            _myTimer.Enabled = TimerActivate;

            // selt timerv interval
            _myTimer.Interval = TimerInterval;

            // show the message box
            return _messageForm.ShowDialog();

        }


        // button1 click event handle by form designer
        private void Button1_Click(object sender,EventArgs e)
        {
            // perform button1 click operation
            Button1Operation();
        }


        // button2 click event handle by form designer
        private void Button2_Click(object sender, EventArgs e)
        {
            // perform button2 click operation;
            Button2Operation();
        }
    }
}
