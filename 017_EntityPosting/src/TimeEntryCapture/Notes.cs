/*
 * Flattens a sequence of notes into one text block for saving: each note becomes a header with its
 * date and optional user, then its content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    internal static class Notes
    {
        /// <summary>
        /// To the string for saving.
        /// </summary>
        /// <param name="notes">The notes.</param>
        /// <returns></returns>
        public static string ToStringForSaving(this IEnumerable<Note> notes)
        {
            var result = new StringBuilder();
            // The double newline separates notes and also sits between each header and its
            // content.
            string br = Environment.NewLine + Environment.NewLine;

            // Counts notes written, not notes visited, so a leading null adds no separator; for
            // notes A and B the text is header A, br, content A, newline, br, header B, br,
            // content B, newline.
            int current = 0;
            foreach (var note in notes)
            {
                if (note != null)
                {
                    if (current > 0)
                    {
                        result.Append(br);
                    }
                    // Full month name, two-digit day, four-digit year, then 12-hour time with an
                    // AM/PM designator, all in the current culture.
                    result.Append(note.NoteDate.ToString("MMMM dd, yyyy h:mm tt"));
                    if (!string.IsNullOrEmpty(note.User))
                    {
                        result.Append(", ");
                        result.Append(note.User);
                    }
                    result.Append(br);
                    result.AppendLine(note.Content);
                    
                    current += 1;
                }
            }
            return result.ToString();
        }
    }
}
