/*
 * Turns each finished measurement sequence into a compact XML record and writes it to the database
 * log in chunks, but only while IsEnabled is on. The static constructor subscribes once to
 * Measure.SequenceFinished. The handler skips short or single-span sequences, groups the spans by
 * key and writes one element per group and per span. IsEnabled and the performance dialog's flag
 * together decide, through ConfigMeasure, whether Measure runs at all, so switching IsEnabled on
 * also starts measurement.
 */
using DatabaseLibrary.Misc;
using DatabaseLibrary.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.FenvitoEinrichtung
{
    public static class MeasureLog
    {
        private static bool _isEnabled;

        static MeasureLog()
        {
            Measure.SequenceFinished += (sequenceKey, sequenceDescription, spans) =>
            {
                if (IsEnabled)
                {
                    // Ticks divided by Stopwatch.Frequency give seconds, and times 1000 give
                    // milliseconds. For example, 30,000 ticks at a frequency of 10,000,000 is
                    // 3.000 ms.
                    var totalMs = (double) spans.Sum(s => s.Stopwatch.ElapsedTicks) / Stopwatch.Frequency * 1000;

                    // Sequences under 3 ms in total, or with fewer than two spans, produce no log
                    // entry.
                    if (totalMs < 3 || spans.Count() < 2)
                    {
                        return;
                    }

                    var xml = new XmlDocument();
                    var xsequence = xml.CreateElement("seq");
                    xml.AppendChild(xsequence);
                    xsequence.SetAttribute("v", "1");
                    xsequence.SetAttribute("k", sequenceKey ?? string.Empty);
                    xsequence.SetAttribute("c", spans.Count.ToString());
                    // The start time of the first span is written as a fixed-width
                    // invariant-culture stamp, for example 050321143005123.
                    xsequence.SetAttribute("t", spans.First().StartTime.ToString("ddMMyyHHmmssfff", CultureInfo.InvariantCulture));
                    xsequence.SetAttribute("d", totalMs.ToString("0.000", CultureInfo.InvariantCulture));
                    xsequence.SetAttribute("i1", sequenceDescription.Item1 ?? string.Empty);
                    xsequence.SetAttribute("i2", sequenceDescription.Item2 ?? string.Empty);
                    xsequence.SetAttribute("i3", sequenceDescription.Item3 ?? string.Empty);

                    foreach (var group in spans.GroupBy(g => g.Key))
                    {
                        var groupMs = (double) group.Sum(s => s.Stopwatch.ElapsedTicks) / Stopwatch.Frequency * 1000;
                        var xgroup = xml.CreateElement("g");
                        xsequence.AppendChild(xgroup);
                        xgroup.SetAttribute("k", group.Key ?? string.Empty);
                        xgroup.SetAttribute("d", groupMs.ToString("0.000", CultureInfo.InvariantCulture));
                        var gspans = (IEnumerable<Measure.Span>) group;
                        // For this key the group records its full span count, but only spans of at
                        // least 50 ms get their own element.
                        if (group.Key == "…")
                        {
                            xgroup.SetAttribute("c", group.Count().ToString());
                            gspans = group.Where(w => w.Stopwatch.ElapsedMilliseconds >= 50);
                        }

                        var gspanCount = 0;
                        foreach (var span in gspans)
                        {
                            var xspan = xml.CreateElement("s");
                            xgroup.AppendChild(xspan);
                            xspan.SetAttribute("c", span.ID.ToString());
                            xspan.SetAttribute("d", ((double) span.Stopwatch.ElapsedTicks / Stopwatch.Frequency * 1000).ToString("0.000", CultureInfo.InvariantCulture));
                            if (span.Description.Item1 != null)
                            {
                                xspan.SetAttribute("i1", span.Description.Item1);
                            }
                            if (span.Description.Item3 != null)
                            {
                                xspan.SetAttribute("i3", span.Description.Item3);
                            }
                            xspan.AppendChild(xml.CreateTextNode(span.Description.Item2 ?? string.Empty));
                            // The count is taken after appending, so each group holds at most
                            // 100,001 span elements. The group's duration and count still cover
                            // all of its spans.
                            if (++gspanCount > 100_000)
                            {
                                break;
                            }
                        }
                    }

                    var message = xml.OuterXml;
                    var messageTime = DateTime.Now;
                    var maxLength = 65_000;
                    var part = 1;

                    // The XML is split into 65,000-character parts numbered from 1, and every part
                    // shares messageTime and the millisecond tag. For example, 140,000 characters
                    // give parts 1 and 2 of 65,000 characters each and part 3 of 10,000.
                    for (var start = 0; start < message.Length; part++, start += maxLength)
                    {
                        LogHelper.AddDatabaseLog((1).ToString(), messageTime, start + maxLength < message.Length ? message.Substring(start, maxLength) : message.Substring(start), "M" + messageTime.Millisecond.ToString(), part.ToString());
                    }
                }
            };
        }

        public static bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // ConfigMeasure runs only when the value actually changes.
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    ConfigMeasure();
                }
            }
        }

        internal static void ConfigMeasure()
        {
            // Measurement stays on while either flag is set, so clearing IsEnabled does not stop
            // it if the dialog flag is still on.
            if (IsEnabled || PerformanceDialog.MeasureIsEnabled)
            {
                // The arguments are the dialog type, a user-context string factory and a predicate
                // that matches only the three listed query texts.
                Measure.Enable(
                    typeof(PerformanceDialog),
                    () =>
                    {
                        try
                        {
                            // Any exception while reading the current user or its connection
                            // yields "(?)" instead.
                            return User.Current.BenutzerID + @"/" + User.Current.Username + @"/" + User.Current.Datenbankverbindung.Server + @"/" + User.Current.Datenbankverbindung.Database;
                        }
                        catch (Exception)
                        {
                            return "(?)";
                        }
                    },
                    description => description.Item2 != null && (description.Item2 == "#S * #F mandant" || description.Item2.Contains("#S * #F termine #W") || description.Item2.Contains("#S SendeID #F termineversendung #W")));
            }
            else
            {
                Measure.Disable();
            }
        }
    }
}
