/*
 * Holds one run of text with its colour, black unless another is given. The colour is fixed once
 * made, but the text stays settable, which lets extractColorsFromName pad the last run with spaces
 * after adding it to its list.
 */
using System;
using System.Drawing;

namespace MeRcon.command
{
    /// <summary>
    /// A piece of output text and the colour it is shown in.
    /// </summary>
    public class OutputData
    {
        private String text;
        private Color color;

        public OutputData(String text) : this(text, Color.Black)
        {
        }

        public OutputData(String text, Color color)
        {
            this.text = text;
            this.color = color;
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public Color Color
        {
            get
            {
                return this.color;
            }
        }
    }
}
