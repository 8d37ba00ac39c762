/*
 * Appends text in one color to a RichTextBox, then resets the selection color to the box's
 * ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MeRcon
{
    public static class RichTextBoxExtensions
    {
       public static void AppendText(this RichTextBox box, string text, Color color)
       {
          box.SelectionStart = box.TextLength;
          box.SelectionLength = 0;

          box.SelectionColor = color;
          box.AppendText(text);
          box.SelectionColor = box.ForeColor;
       }
    }
}
