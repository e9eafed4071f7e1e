/*
 * Drives this library's MessageBox with its auto-answer timer on, so Show returns without anyone
 * pressing a button.
 */
using System.Windows.Forms;
using Xunit;
using PelriLio;
using MessageBox = PelriLio.MessageBox;

public class MessageBoxTests
{
    [Fact]
    public void TimerAnswersWithTheDefaultButtonOnceThenResets()
    {
        MessageBox.TimerActivate = true;
        MessageBox.TimerInterval = 300;
        var answer = MessageBox.Show("پیام", "عنوان", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button2, MessageBoxOptions.RtlReading);
        // Although Button2 is the default, the timer answered Yes, and afterwards the timer is off
        // and the interval is back to 1.
        Assert.Equal(DialogResult.Yes, answer);
        Assert.False(MessageBox.TimerActivate);
        Assert.Equal(1, MessageBox.TimerInterval);
    }

    [Fact]
    public void Button1CarriesTheNegativeAnswer()
    {
        MessageBox.TimerActivate = true;
        var answer = MessageBox.Show("پیام", "عنوان", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error,
            MessageBoxDefaultButton.Button1);
        Assert.Equal(DialogResult.Cancel, answer);
    }
}
