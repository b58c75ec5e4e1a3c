using System;
using System.Windows.Forms;

namespace WebSetup
{
    static class Program
    {
        /// <summary>
        /// Holds the page on screen; the program ends when that page closes.
        /// </summary>
        private static ApplicationContext context;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            context = new ApplicationContext(new UI.License());
            Application.Run(context);
        }

        /// <summary>
        /// Shows the next page in place of the current one.
        /// </summary>
        public static void ExchangeForm(Form from, Form to)
        {
            to.StartPosition = FormStartPosition.Manual;
            to.Location = from.Location;
            to.Show();
            if (context != null)
                context.MainForm = to;
            from.Close();
        }
    }
}
