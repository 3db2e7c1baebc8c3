namespace Checker.Data
{
    /// <summary>
    /// Пишет сообщения в лог формы, в том числе из фонового потока.
    /// </summary>
    internal class Logger
    {
        private readonly MainForm form;

        public Logger(MainForm form)
        {
            this.form = form;
        }

        public void Write(string message)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(() => Write(message)));
                return;
            }
            // A CRLF goes only between messages, as in Submitbutton_Click.
            if (form.logtextBox.Text == "")
                form.logtextBox.Text = message;
            else
                form.logtextBox.Text += "\r\n" + message;
        }
    }
}
