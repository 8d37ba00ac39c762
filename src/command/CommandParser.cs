/*
 * Turns raw server replies into lists of OutputData pieces, each holding text and a colour, and
 * hands them, together with the reply text, to Commands.appendCommandOutput. parseOutput picks the
 * formatter from the command name: status, pb_sv_plist, other pb_ commands, or everything else.
 * Replies can arrive in several chunks that split a line, so the unfinished last line is kept in
 * the lastline field and joined to the front of the next chunk. lastline is shared by all
 * formatters, so the chunks of one reply must reach the same formatter in order. The status
 * formatters also keep column widths in fields between calls.
 */
using MeRcon.status;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace MeRcon.command
{
    partial class CommandParser
    {
        
		/// <summary>
		/// Tail of the previous chunk when that chunk did not end with a newline. null when nothing
		/// is pending.
		/// </summary>
		private String lastline;
        private Commands commands;
        /// <summary>
        /// Used only by outputStatus. The defaults 46 and 80 hold until a header row replaces them.
        /// </summary>
        private int statusfirstpartlength = 46, maxstatuslength = 80;
        /// <summary>
        /// One width per status column, kept across chunks by outputStatusV2 and reset at each
        /// header row.
        /// </summary>
        private int[] maxlength = new int[9];

		public CommandParser(Commands commands){
            this.commands = commands;
		}

		public void parseOutput(String output, String command) {
            // Without RegexOptions.Multiline, ^ matches only the start of the chunk. So only a
            // leading prefix of any four characters followed by "print" and a newline is removed.
            output = Regex.Replace(output, "^....print\n", "");
            OutputList<OutputData> outputlist;
            // The comparison ignores case but needs the whole command, so "status 1" falls through
            // to outputCommand.
            if (command.ToLower() == "status")
                outputlist = outputStatusV2(output);
            else if (command.ToLower() == "pb_sv_plist")
                outputlist = outputPbPlayerList(output);
            else if (command.ToLower().StartsWith("pb_"))
            {
                outputlist = new OutputList<OutputData>();
                // Removes each "^" followed by one digit, so "^1Kick" becomes "Kick". This branch
                // does not use lastline, so a split line is not held back.
                String pb_output = Regex.Replace(output, Regex.Escape("^") + "\\d", "", RegexOptions.None);
                outputlist.Add(new OutputData(pb_output));
            }
            else
                outputlist = outputCommand(output);
            // Receives the prefix-stripped text, not the raw chunk.
            commands.appendCommandOutput(output,outputlist);
		}

        private OutputList<OutputData> outputPbPlayerList(String output)
        {
            OutputList<OutputData> outputlist = new OutputList<OutputData>();
            // StringSplitOptions.None keeps empty strings. A chunk ending in a newline therefore
            // ends with an empty element, and a chunk ending mid-line ends with the partial line.
            String[] output_lines = output.Split(new string[]{ "\n" }, StringSplitOptions.None);
            if (lastline != null)
            {
                output_lines[0] = lastline + output_lines[0];
                lastline = null;
            }
            for(int i = 0; i < output_lines.Length;i++)
            {
                // The last element is held back only when the chunk did not end with a newline.
                if (i == output_lines.Length - 1 && !output.EndsWith("\n"))
                {
                    lastline = output_lines[i];
                    break;
                }
                String OutputLine = output_lines[i];
                String[] OutputParts = OutputLine.Split(new string[] { "\"" }, StringSplitOptions.None); //we need to extract the colored name
                // Exactly three parts means one pair of quotes. The part after the closing quote
                // is not kept, because the line is closed with a quote and a newline instead.
                if (OutputParts.Length == 3)
                {
                    // Strips colour codes from the text before the name.
                    OutputParts[0] = Regex.Replace(OutputParts[0], Regex.Escape("^") + "\\d", "", RegexOptions.None);
                    outputlist.Add(new OutputData(OutputParts[0]));
                    String noDoubleColorString = PlayerListView.replaceDoubleColors(OutputParts[1]);
                    // A caret left after replaceDoubleColors means the name still has colours, so
                    // it is split into coloured pieces.
                    if (noDoubleColorString.Contains('^'))
                    {
                        List<OutputData> outputData = PlayerListView.extractColorsFromName(noDoubleColorString, false);
                        outputlist.Add(new OutputData("\""));
                        outputlist.AddRange(outputData.ToArray());
                        outputlist.Add(new OutputData("\"\n"));
                    }
                    else
                        outputlist.Add(new OutputData("\"" + noDoubleColorString + "\"\n"));
                }
                else
                {
                    // Lines without exactly one quoted name are only stripped of colour codes.
                    output_lines[i] = Regex.Replace(output_lines[i], Regex.Escape("^") + "\\d", "", RegexOptions.None);
                    outputlist.Add(new OutputData(output_lines[i]+"\n"));
                }
            }
            // If nothing was produced, for example only a partial line arrived, the generic
            // formatter is used. lastline already holds the chunk, so it gets nothing more.
            if (outputlist.Count == 0)
            {
                output = lastline;
                lastline = null;
                outputlist = outputCommand(output);
            }
            return outputlist;
        }

        private OutputList<OutputData> outputCommand(String output)
        {
            OutputList<OutputData> outputlist = new OutputList<OutputData>();
            // RemoveEmptyEntries drops blank lines, so "a\n\nb\n" gives ["a","b"]. An empty chunk
            // gives no lines and leaves lastline pending.
            String[] output_lines = output.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < output_lines.Length; i++)
            {
                if (i == 0 && lastline != null)
                {
                    // A chunk that starts with a newline ends the held-back line.
                    output_lines[i] = lastline + (output.StartsWith("\n") ? "\n" : "") + output_lines[i];
                    lastline = null;
                }
                // A chunk that does not end with a newline hands its last line to the next call
                // instead of printing it.
                if (i == output_lines.Length - 1 && !output.EndsWith("\n"))
                    lastline = output_lines[i];
                else
                {
                    output_lines[i] = PlayerListView.replaceDoubleColors(output_lines[i]);
                    List<OutputData> outputLineData = PlayerListView.extractColorsFromName(output_lines[i], false);
                    // The newline goes on the last piece returned, so it keeps that piece's
                    // colour.
                    outputLineData[outputLineData.Count - 1].Text += "\n";//add linebreak for readability
                    outputlist.AddRange(outputLineData.ToArray());
                }
            }
           return outputlist;
        }

        private OutputList<OutputData> outputStatus(String output)
        {
            OutputList<OutputData> outputlist = new OutputList<OutputData>();
            String[] output_lines = output.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < output_lines.Length; i++)
            {
                // The header is expected as the second line, starting with "num". Adding 8 to the
                // index of "lastmsg" (7 letters) points one past the space after it. For example,
                // "lastmsg" at 40 gives 48. The maximum width is set 2 beyond the header length.
                if (i == 1 && output_lines[i].Contains("lastmsg") && output_lines[i].StartsWith("num"))
                {
                    statusfirstpartlength = output_lines[i].IndexOf("lastmsg") + 8;
                    maxstatuslength = output_lines[i].Length + 2;
                }
                // Only a line completed from a held-back piece is realigned.
                if (i == 0 && lastline != null)
                {
                    output_lines[i] = lastline + output_lines[i];
                    lastline = null;
                    String output_wcol = PlayerListView.getTextWithoutColors(output_lines[i]);
                    String[] output_parts = output_wcol.Split(new string[]{" "},StringSplitOptions.RemoveEmptyEntries);
                    if(output_parts.Length >= 9)
                    {
                        // id is the length of the colourless text before the third-from-last
                        // field.
                        int id = output_wcol.Split(new string[] { output_parts[output_parts.Length - 3] }, StringSplitOptions.None)[0].Length;
                        // When id differs from the header position, the fourth-from-last field is
                        // moved in the coloured line. A space just before it is removed when id is
                        // too large, or a space is inserted at its start when id is too small.
                        if (id > statusfirstpartlength || id < statusfirstpartlength)
                        {
                            output_parts = output_lines[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            int id2 = output_lines[i].Split(new string[] { output_parts[output_parts.Length - 3] }, StringSplitOptions.None)[0].Length;
                            if (id > statusfirstpartlength && output_lines[i][id2-output_parts[output_parts.Length-4].Length-2] == ' ')
                                output_lines[i] = output_lines[i].Remove(id2 - output_parts[output_parts.Length - 4].Length - 2, 1);
                            else if (id < statusfirstpartlength)
                                output_lines[i] = output_lines[i].Insert(id2 - output_parts[output_parts.Length - 4].Length - 1, " ");
                        }
                    }
                }
                if (i == output_lines.Length - 1 && !output.EndsWith("\n"))
                    lastline = output_lines[i];
                else
                {
                    // The length before replaceDoubleColors is kept so that the removed characters
                    // can be made up as leading spaces. For example, 2 removed characters give 2
                    // spaces.
                    int length = output_lines[i].Length;
                    output_lines[i] = PlayerListView.replaceDoubleColors(output_lines[i]);
                    List<OutputData> outputLineData = PlayerListView.extractColorsFromName(output_lines[i], true);
                    int LengthAfterSubstitude = length - output_lines[i].Length;
                    String returnedString = "";
                    String spaces_sub = ""; //substitude characters after the color (e.g. ^3cuk) for a space
                    for (int j = 0; j < LengthAfterSubstitude; j++)
                       spaces_sub += " ";
                    if (outputLineData.Count > 1 && outputLineData[outputLineData.Count - 1].Color != System.Drawing.Color.Black) //in this case we need to separate the last part from a color to get a normal text character
                    {
                        String[] outputLineOutputData = outputLineData[outputLineData.Count - 1].Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        String newText = outputLineData[outputLineData.Count - 1].Text.Substring(outputLineOutputData[0].Length);
                        outputLineData[outputLineData.Count - 1].Text = outputLineOutputData[0];
                        outputLineData.Add(new OutputData(newText, Color.Black));
                    }
                    outputLineData[outputLineData.Count - 1].Text = spaces_sub+outputLineData[outputLineData.Count - 1].Text + "\n";//add linebreak for readability
                    foreach (OutputData od in outputLineData)
                    {
                        // Width fitting is applied only to lines split into more than one piece.
                        if (outputLineData.Count > 1)
                        {
                            // Leading spaces are dropped while the line would exceed
                            // maxstatuslength and the piece starts with two spaces or follows a
                            // space.
                            while (((returnedString.Length + od.Text.Length) > maxstatuslength) && (od.Text[0] == ' ' && (od.Text[1] == ' ' || returnedString[returnedString.Length-1] == ' ')))
                                od.Text = od.Text.Remove(0, 1);
                            if ((returnedString.Length + od.Text.Length) > maxstatuslength)
                            {
                                String[] outputLineOutputData = od.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                // A piece of four words has the gap before its second-to-last word
                                // shrunk. For example, with a total of 85, a maximum of 80 and
                                // remfirst 8, 85 − 8 = 77 is below 80, so remfirst becomes 5.
                                // Spaces are then removed from that gap until the total is no more
                                // than 80 or the two characters there are not both spaces.
                                if (outputLineOutputData.Length == 4)
                                {
                                    int id = od.Text.IndexOf(outputLineOutputData[outputLineOutputData.Length - 2]);
                                    int remfirst = id - od.Text.IndexOf(outputLineOutputData[outputLineOutputData.Length - 3]) - outputLineOutputData[outputLineOutputData.Length - 3].Length - 1;
                                    if(((returnedString.Length + od.Text.Length) - remfirst) < maxstatuslength)
                                        remfirst = remfirst - (maxstatuslength - ((returnedString.Length + od.Text.Length) - remfirst));
                                    while ((returnedString.Length + od.Text.Length) > maxstatuslength && od.Text[id - remfirst - 1] == ' ' && od.Text[id - remfirst] == ' ')
                                        od.Text = od.Text.Remove(id - remfirst - 1, 1);
                                }
                            }
                            // A line one character short of the maximum gets a space before its
                            // second-to-last word, or before its last word when that word is four
                            // characters long. For example, 79 becomes 80.
                            if ((returnedString.Length + od.Text.Length) == maxstatuslength - 1)
                            {
                                String[] outputLineOutputData = od.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (outputLineOutputData.Length == 4)
                                {
                                    int id = od.Text.IndexOf(outputLineOutputData[outputLineOutputData.Length - 2]);
                                    if (outputLineOutputData[outputLineOutputData.Length - 1].Length == 4)
                                        id = od.Text.IndexOf(outputLineOutputData[outputLineOutputData.Length - 1]);
                                    od.Text = od.Text.Insert(id, " ");
                                }
                            }
                        }
                        // returnedString tracks the width of the line built so far, which the
                        // checks above measure against.
                        returnedString += od.Text;
                        outputlist.Add(new OutputData(od.Text, od.Color));
                    }
                }
            }
            return outputlist;
        }
        /// <summary>
        /// Lays out a status reply in columns: each row's fields are padded to the longest value of
        /// their column since the header, and the name is shown in its colours.
        /// </summary>
        private OutputList<OutputData> outputStatusV2(String output)
        {
            OutputList<OutputData> outputlist = new OutputList<OutputData>();
            // Preferences are read once per chunk.
            Preferences pref = PreferencesHandler.getPreferences;
            String[] output_lines = output.Split(new string[] { "\n" }, StringSplitOptions.None);
            if (lastline != null)
            {
                // Joins the held-back tail to the first line of this chunk.
                output_lines[0] = lastline + output_lines[0];
                lastline = null;
            }
            // The unfinished last line waits in lastline for the next chunk.
            if (!output.EndsWith("\n"))
                lastline = output_lines[output_lines.Length - 1];

            // First the column widths of every row in this chunk, so that the header and the row
            // of dashes are written as wide as the rows that follow them.
            List<String> lines = new List<String>();
            List<RconStatus> rows = new List<RconStatus>();
            // The last element is skipped. It is either the empty string after a final newline or
            // the line just held back in lastline.
            for (int i = 0; i < output_lines.Length - 1; i++)
            {
                if (output_lines[i] == "")
                    continue;
                String line = PlayerListView.replaceDoubleColors(output_lines[i]);
                String[] parts = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                RconStatus row = null;
                // Lines with fewer than nine fields get a null row and are printed unchanged.
                if (parts.Length >= 9)
                {
                    // The name is every field between the guid and the last four.
                    row = new RconStatus(parts[0], parts[1], parts[2], parts[3], String.Join(" ", parts, 4, parts.Length - 8),
                        parts[parts.Length - 4], parts[parts.Length - 3], parts[parts.Length - 2], parts[parts.Length - 1]);
                    // The header starts a new reply, so the column widths start again.
                    if (row.Num == "num")
                        maxlength = new int[9];
                    // -1 means no limit. The length counts colour-code characters, because the
                    // name still contains them.
                    if (pref.MaxPlayerStatusName != -1 && row.Name.Length > pref.MaxPlayerStatusName)
                        row.Name = row.Name.Substring(0, pref.MaxPlayerStatusName);
                    // Widths only grow within a reply, so the longest value seen so far sets each
                    // column.
                    String[] fields = row.toArray();
                    for (int j = 0; j < fields.Length; j++)
                        maxlength[j] = Math.Max(maxlength[j], fields[j].Length);
                }
                lines.Add(line);
                rows.Add(row);
            }

            for (int i = 0; i < lines.Count; i++)
            {
                if (rows[i] == null)
                {
                    outputlist.Add(new OutputData(lines[i] + "\n"));
                    continue;
                }
                String[] fields = rows[i].toArray();
                // A row whose num field is only dashes is redrawn as dashes as wide as each
                // column.
                bool dashes = rows[i].Num.Trim('-') == "";
                String text = "";
                for (int j = 0; j < fields.Length; j++)
                {
                    if (dashes)
                        fields[j] = addAmountChars("-", maxlength[j]);
                    else if (j == 4 && pref.ColorlessStatus)
                        fields[j] = PlayerListView.getTextWithoutColors(fields[j]);
                    // Pads each field to its column width, then adds one space between columns or
                    // a newline after the last. A width of 5 and the field "12" give "12" followed
                    // by four spaces.
                    String pad = addAmountChars(" ", maxlength[j] - fields[j].Length) + (j < fields.Length - 1 ? " " : "\n");
                    if (j == 4 && !dashes && !pref.ColorlessStatus)
                    {
                        // The removed colour codes come back as spaces, so the name keeps its width.
                        outputlist.Add(new OutputData(text));
                        text = "";
                        List<OutputData> name = PlayerListView.extractColorsFromName(fields[j], true);
                        // The padding goes on the last name piece, so it follows the name in that
                        // piece's colour.
                        name[name.Count - 1].Text += pad;
                        foreach (OutputData od in name)
                            outputlist.Add(od);
                    }
                    else
                        text += fields[j] + pad;
                }
                // Adds the fields after the name, or the whole row when no coloured name was split
                // out.
                outputlist.Add(new OutputData(text));
            }
            return outputlist;
        }

        /// <summary>
        /// Repeats s amount times. A zero or negative amount gives an empty string, because the
        /// loop never runs.
        /// </summary>
        private String addAmountChars(String s, int amount)
        {
            String c = "";
            for (int i = 0; i < amount; i++)
                c += s;
            return c;
        }
	}
}
