/*
 * Merges each added OutputData into the last entry when both share a Color, so a run of
 * same-colored text becomes one entry; other items are appended as usual.
 */
using System.Collections.Generic;

namespace MeRcon.command
{
    public class OutputList<T> : List<T>
    {
        // Overloading the add method so we can do a little preproccessing
        public new void Add(T item)
        {
            if (item is OutputData && this.Count > 0)
            {
                OutputData indata = base[Count-1] as OutputData;
                OutputData newdata = item as OutputData;
                if (newdata.Color == indata.Color)
                {
                    indata.Text += newdata.Text;
                    // The cast through object lets the merged OutputData go back into the list
                    // typed as T.
                    base[Count - 1] = (T)(object)indata;
                    return;
                }
            }
            base.Add(item);
        }
    }
}
