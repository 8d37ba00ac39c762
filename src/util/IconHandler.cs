/*
 * Sets a form's icon to the codlogo_red resource on the days checked; otherwise the icon is left
 * unchanged.
 */
using System.Windows.Forms;

namespace MeRcon.util
{
    class IconHandler
    {
        public static void setIcon(Form form)
        {
            if (System.DateTime.Today.Day >= 21 && System.DateTime.Today.Month == 12)
                form.Icon = MeRcon.Properties.Resources.codlogo_red;
        }
    }
}
