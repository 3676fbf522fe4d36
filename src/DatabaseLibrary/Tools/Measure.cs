/*
 * Times what happens in a Windows Forms application after each mouse or keyboard input, split into
 * named spans. Enable installs a message filter and an Application.Idle handler. A handled input
 * message calls StartSequence, which opens a sequence with a first span keyed "…"; inputs that
 * arrive while a sequence is open are only added to its long description. Callers mark phases with
 * NextSpan or MeasureSpan, and each new span stops the previous span's stopwatch. The first idle
 * event adds an "Idle" span, and the next one closes the sequence through StopSequence, which
 * raises SequenceFinished with the key, descriptions and spans; all this static state is guarded
 * by syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace DatabaseLibrary.Tools
{
    public static partial class Measure
	{
        /// <summary>
        /// One timed step of a sequence. It records the wall-clock start and starts its stopwatch
        /// on construction, and NextSpan or StopSequence stop it later. A null key becomes empty
        /// and a null description becomes a tuple of three nulls.
        /// </summary>
        public class Span
        {
            public Span(int id, string key, TupleMutable<string, string, string> description)
            {
                ID = id;
                StartTime = DateTime.Now;
                Stopwatch = Stopwatch.StartNew();
                Key = key ?? string.Empty;
                Description = description ?? new TupleMutable<string, string, string>(null, null, null);
            }
            public int ID { get; private set; }
            public DateTime StartTime { get; private set; }
            public Stopwatch Stopwatch { get; private set; }
            public string Key { get; private set; }
            public TupleMutable<string, string, string> Description { get; private set; }
        }

        /// <summary>
        /// Three-item holder whose items can be reassigned, which NextSpan relies on to replace
        /// descriptions in place with their compressed form.
        /// </summary>
        public class TupleMutable<T1, T2, T3>
        {
            public TupleMutable(T1 item1, T2 item2, T3 item3)
            {
                Item1 = item1;
                Item2 = item2;
                Item3 = item3;
            }
            public T1 Item1 { get; set; }
            public T2 Item2 { get; set; }
            public T3 Item3 { get; set; }
        }

		public const int WM_USER = 0x0400;
		public const int WM_APP = 0x8000;
		public const int WM_NOTIFY = 0x4E;
		public const int WM_REFLECT = WM_USER + 0x1C00;

		public static bool IsEnabled { get; private set; }

        /// <summary>
        /// Spans of the open sequence, in order. It is null whenever no sequence is open, which is
        /// what IsOpenSequence tests.
        /// </summary>
        private static List<Span> spans;
        /// <summary>
        /// Locked by StartSequence, StopSequence, NextSpan and the idle handler. Monitor locks are
        /// reentrant, so the nested calls among these methods do not deadlock.
        /// </summary>
        private static readonly object syncRoot = new object();
        public static bool IsOpenSequence { get { return spans != null; } }
        private static string sequenceKey;
        /// <summary>
        /// Form of the first input of the sequence; its Name becomes the first description item
        /// when the sequence finishes.
        /// </summary>
        private static Form sequenceShortDescription;
        /// <summary>
        /// One entry per input in the sequence: the key, the form, and the "static[dynamic]" text
        /// or null.
        /// </summary>
        private static List<TupleMutable<string, Form, string>> sequenceLongDescription;
        private static Measure.Func<string> sequenceAutoDescription;

        //do not measure this form (=Measure FORM)
        private static Type omittedForm;
        //do not measure span (arguments|short description, long description, custom description)
        private static Measure.Func<TupleMutable<string, string, string>, bool> omitSpan;
        /// <summary>
        /// Per span key, the uncompressed descriptions of the last span with that key in the
        /// current sequence. It is recreated for each new sequence.
        /// </summary>
        private static Dictionary<string, TupleMutable<string, string, string>> previousSpanDescriptions;

        public static Nullable<int> BreakSpanMilliseconds { get; set; } 
        public static TupleMutable<string, string, string> BreakSpanDescription { get; set; } 

        /// <summary>
        /// Only the first call while disabled has effect. IsEnabled is set last, so if hooking the
        /// idle event or the message filter throws, the exception is swallowed and measurement
        /// stays disabled.
        /// </summary>
        public static void Enable(Type omittedForm, Measure.Func<string> autoSequenceDescription, Measure.Func<TupleMutable<string, string, string>, bool> omitSpan)
        {
            try
            {
                if (!IsEnabled)
                {
                    Measure.omittedForm = omittedForm;
                    Measure.sequenceAutoDescription = autoSequenceDescription;
                    Measure.omitSpan = omitSpan;
                    Application.Idle += new EventHandler(Application_Idle);
                    Application.AddMessageFilter(messageFilter);
                    IsEnabled = true;
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        /// Closes any open sequence first, so handlers still receive it, then unhooks. IsEnabled
        /// becomes false even if unhooking throws.
        /// </summary>
        public static void Disable()
        {
            if(IsEnabled)
            {
                StopSequence();
                try { 
                    Application.Idle -= new EventHandler(Application_Idle);
                    Application.RemoveMessageFilter(messageFilter);
                }
                catch (Exception) { }
                IsEnabled = false;
            }
        }
        public partial class MessageFilter : IMessageFilter
        {
            /// <summary>
            /// Maps each of the four handled message codes to an input key and starts or extends a
            /// sequence unless Omit returns true. Omit's out tuple supplies the form, the static
            /// description and the dynamic description.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                try
	            {
                    TupleMutable<Form, string, string> desc;
                    switch (m.Msg)
                    {
                      case 0x201 :
                        if (!Omit(m.HWnd, out desc)) { Measure.StartSequence("MouseDown", desc.Item1, desc.Item2, desc.Item3); }
                        break;
                      case 0x202 :
                        if (!Omit(m.HWnd, out desc)) { Measure.StartSequence("MouseUp", desc.Item1, desc.Item2, desc.Item3); }
                        break;
                      case 0x100 :
                        if (!Omit(m.HWnd, out desc)) { Measure.StartSequence("KeyDown", desc.Item1, desc.Item2, desc.Item3); }
                        break;
                      case 0x101 :
                        if (!Omit(m.HWnd, out desc)) { Measure.StartSequence("KeyUp", desc.Item1, desc.Item2, desc.Item3); }
                        break;
                    }
                }
                catch (Exception) { }
				//By returning false we pass the message to the next handlers and will NOT miss any event.
				return false;
			}
        }
        /// <summary>
        /// The same instance is passed to AddMessageFilter and RemoveMessageFilter, so removal
        /// finds the filter that was added.
        /// </summary>
        private static MessageFilter messageFilter = new MessageFilter();
        private static void Application_Idle(object sender, EventArgs e)
        {
            try
            {
                lock (syncRoot)
                {
                    // Two idle events in a row end the sequence: the first adds an "Idle" span,
                    // and the second finds it last and stops. StopSequence drops that trailing
                    // Idle span, so measured time ends where idling began.
                    if (IsOpenSequence && spans.Count > 0 && spans[spans.Count - 1].Key == "Idle") { StopSequence(); }
                    else { NextSpan("Idle", null, null); }
                }
            }
            catch (Exception) { }
        }

        //Sequence
		public static void StartSequence(string key, Form form, Control control = null)
		{
            // The static description is the type name and control name joined by "*", and the
            // dynamic description is the control text. For example, a Button named ok with text OK
            // gives "Button*ok" and "OK".
            Measure.StartSequence(key, form, control == null ? null : control.GetType().Name + "*" + control.Name, control == null ? null : control.Text);
		}
		public static void StartSequence(string key, Form form, ToolStripItem toolStripItem)
		{
			Measure.StartSequence(key, form, toolStripItem == null ? null : toolStripItem.GetType().Name + "*" + toolStripItem.Name, toolStripItem == null ? null : toolStripItem.Text);
		}
        private static void StartSequence(string key, Form form, string staticDescription, string dynamicDescription)
        {
            if (IsEnabled)
            {
                lock (syncRoot)
                try
                {
                    // Entry text is "static[dynamic]", or null only when both parts are null;
                    // "Button*ok" and "OK" give "Button*ok[OK]".
                    TupleMutable<string, Form, string>longDescription = new TupleMutable<string, Form, string>(key, form, staticDescription == null && dynamicDescription == null ? null : staticDescription + "[" + dynamicDescription + "]");
                    if (IsOpenSequence)
                    {
                        sequenceLongDescription.Add(longDescription);
                        // Later inputs only extend the long description; their form becomes the
                        // short description only if the opening input had none.
                        if (sequenceShortDescription == null) { sequenceShortDescription = form; }
                    }
                    else
                    {
                        sequenceLongDescription = new List<TupleMutable<string, Form, string>>();
                        sequenceLongDescription.Add(longDescription);
                        sequenceKey = key;
                        sequenceShortDescription = form;
                        previousSpanDescriptions = new Dictionary<string, TupleMutable<string, string, string>>();
                        spans = new List<Span>();
                        // The opening span "…" covers the time from the input until the first
                        // NextSpan call.
                        NextSpan("…", null, null);
                    }
                }
                catch (Exception) { }
            }
        }
		public static void StopSequence()
		{
            if (IsEnabled && IsOpenSequence)
            {
                lock (syncRoot)
                try
                {
                    // Stopping the last span before removing a trailing Idle span leaves every
                    // returned span stopped, because the span before Idle was stopped when Idle
                    // was added.
                    if (spans.Count > 0) { spans[spans.Count - 1].Stopwatch.Stop(); }
                    if (spans.Count > 0 && spans[spans.Count - 1].Key == "Idle") { spans.Remove(spans[spans.Count - 1]); }
                    List<Span> returnedSpans = spans;
                    // Clearing spans closes the sequence before the handlers are called.
                    spans = null;
                    string longDescription = null;
                    for (int i = 0; i < sequenceLongDescription.Count; i++)
                    {
                        TupleMutable<string, Form, string> sequenceActual = sequenceLongDescription[i];
                        TupleMutable<string, Form, string> sequencePrevious = i == 0 ? null : sequenceLongDescription[i - 1];
                        string sequenceDescriptionActual = (sequenceActual.Item2 == null ? null : sequenceActual.Item2.Name) + "[" + (sequenceActual.Item2 == null ? null : sequenceActual.Item2.Text) + "]";
                        string sequenceDescriptionPrevious = (sequencePrevious == null || sequencePrevious.Item2 == null ? null : sequencePrevious.Item2.Name) + "[" + (sequencePrevious == null || sequencePrevious.Item2 == null ? null : sequencePrevious.Item2.Text) + "]";
                        // Each entry becomes key/form/text, joined by " |". A form Name[Text] or a
                        // text equal to the previous entry's is written as "+". For example,
                        // MouseDown then MouseUp on Button*ok[OK] of a form named Main with text
                        // Main gives "MouseDown/Main[Main]/Button*ok[OK] |MouseUp/+/+".
                        longDescription = longDescription + (i == 0 ? null : " |") + sequenceActual.Item1 + "/" + (sequenceDescriptionActual == sequenceDescriptionPrevious ? "+" : sequenceDescriptionActual) + "/" + (sequenceActual.Item3 != null && sequencePrevious != null && sequenceActual.Item3 == sequencePrevious.Item3 ? "+" : sequenceActual.Item3);
                    }
                    // The second description item is the Name of the short-description form, and
                    // the third comes from the autoSequenceDescription given to Enable. A null el
                    // means there are no subscribers.
                    if (el != null) { el(sequenceKey, new TupleMutable<string, string, string>(sequenceShortDescription?.Name, longDescription, sequenceAutoDescription?.Invoke()), returnedSpans); }
                }
                catch (Exception) { }
            }
		}

		/// <summary>
		/// Returns true only when a span was recorded. It returns false when measurement is off, no
		/// sequence is open, the span is filtered out or an exception occurs.
		/// </summary>
		public static bool NextSpan(
			string key, 
			Measure.Func<string> shortDescription = null, 
			Measure.Func<string> longDescription = null)
		{
			if (IsEnabled && IsOpenSequence)    
			{
                lock (syncRoot)
                try
                {
                    if (spans.Count > 0)
                    {
                        spans[spans.Count - 1].Stopwatch.Stop();
                    }
                    // Description callbacks run only while a sequence is open. The third item is
                    // the managed thread id, or null for id 1.
                    TupleMutable<string, string, string> span = new TupleMutable<string, string, string>(
                        shortDescription == null ? null : shortDescription(),
                        longDescription == null ? null : longDescription(),
                        Thread.CurrentThread.ManagedThreadId == 1 ? null : Thread.CurrentThread.ManagedThreadId.ToString());
                    // A filtered span restarts the previous stopwatch, so that span keeps counting
                    // as if no split had happened. Idle spans are never filtered.
                    if (omitSpan != null && key != "Idle" && omitSpan(span))
                    {
                        if (spans.Count > 0) { spans[spans.Count - 1].Stopwatch.Start(); }
                    }
                    else
                    {
                        TupleMutable<string, string, string> spanPrevious;
                        if (previousSpanDescriptions.TryGetValue(key, out spanPrevious))
                        {
                            // Keep the uncompressed copy as the comparison base for the next span
                            // with this key, because span itself is overwritten below.
                            TupleMutable<string, string, string> spanOriginal = new TupleMutable<string, string, string>(span.Item1, span.Item2, span.Item3);
                            if (span.Item1 != null && spanPrevious.Item1 != null) { span.Item1 = CompressString(spanPrevious.Item1, span.Item1); }
                            if (span.Item2 != null && spanPrevious.Item2 != null) { span.Item2 = CompressString(spanPrevious.Item2, span.Item2); }
                            if (span.Item3 != null && spanPrevious.Item3 != null) { span.Item3 = CompressString(spanPrevious.Item3, span.Item3); }
                            previousSpanDescriptions[key] = spanOriginal;
                        }
                        else { previousSpanDescriptions.Add(key, span); }

                        // IDs are 1-based positions in the list.
                        spans.Add(new Span(spans.Count + 1, key, span));
                        return true;
                    }
                }
                catch (Exception) { }
			}
            return false;
		}

		public static T MeasureSpan<T>(
			Measure.Func<T> func, 
			string key, 
			Measure.Func<string> shortDescription = null, 
			Measure.Func<string> longDescription = null)
		{
			// If a span was recorded, a "…" span starts after func returns or throws, so later
			// work is not counted in this span.
			bool mss = NextSpan(key, shortDescription, longDescription);
			try { return func(); }
			finally { if (mss) { NextSpan("…"); } }
		}
		public static void MeasureSpan(
			Measure.Action action, 
			string key, 
			Measure.Func<string> shortDescription = null, 
			Measure.Func<string> longDescription = null)
		{
			// Wraps the action as a function that returns null, so it can reuse the generic
			// overload.
			Measure.MeasureSpan<object>(delegate { action(); return null; }, key, shortDescription, longDescription);
		}

		/// <summary>
		/// Returns the token after each "from" or "join", in any case, separated by commas. For
		/// example, "select * from users u join orders o on u.id = o.uid" gives "users, orders".
		/// Only spaces split tokens, so a keyword followed by a tab or newline is missed, and a
		/// null query yields an empty string.
		/// </summary>
		public static string ExtractSqlTables(string query)
		{
            try
            {
                var parts = query.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var tables = new List<string>();
                // Stops one token short so that parts[i + 1] always exists.
                for (var i = 0; i < parts.Length - 1; i++)
                {
                    var current = parts[i];
                    if (current.ToLower() == "from" || current.ToLower() == "join")
                    {
                        tables.Add(parts[i + 1]);
                    }
                }
                return string.Join(", ", tables.ToArray());
            }
            catch (Exception) { return string.Empty; }
		}
        
        /// <summary>
        /// Replaces SQL keywords with short markers, for example "SELECT id FROM t WHERE x=1"
        /// becomes "#S id #F t #W x=1". A keyword matches only when it has a space on each side.
        /// </summary>
        public static string CompressSql(string query)
        {
            try
            {
                // The padding lets a keyword at the very start or end of the query match.
                query = " " + query + " ";
                query = Regex.Replace(query, " select ", " #S ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " from ", " #F ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " join ", " #J ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " insert into ", " #I ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " update ", " #U ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " delete ", " #D ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " where ", " #W ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " order by ", " #O ", RegexOptions.IgnoreCase);
                query = Regex.Replace(query, " limit ", " #L ", RegexOptions.IgnoreCase);
                return query.Trim();
            }
            catch (Exception) { return string.Empty; }
        }
        /// <summary>
        /// Frame 0 is this method, so skipFrames 1 names its caller. step shows in the trace output
        /// which stage failed, and a failure returns "exception".
        /// </summary>
        public static string GetMethodFromStack(int skipFrames)
        {
            int step = 0;
		    try
		    {
			    StackFrame stackFrame = new StackFrame();
                step++;
			    string declaringType = stackFrame.GetMethod().DeclaringType.Name;
                step++;
			    StackFrame stackFrameSkipFrame = new StackFrame(skipFrames);
			    MethodBase methodBase = stackFrameSkipFrame.GetMethod();
			    return methodBase.Name;
            }
		    catch (Exception e) 
            {
                System.Diagnostics.Trace.WriteLine("Measure.GetMethodFromStack||step:" + step + "||" + e.Message);
                return "exception";
            }
        }
        /// <summary>
        /// Builds "Type.Method|" for each frame, starting from this method outward. A frame without
        /// a declaring type is written as UnknownType, and a frame that throws is logged and left
        /// out. count is the number of frames including skipped ones; on failure it is 0 and the
        /// result is "exception".
        /// </summary>
        public static string GetStack(out int count)
        {
            int step = 0;
		    try
		    {
                StackTrace stackTrace = new StackTrace();
                step++;
                StackFrame[] stackFrames = stackTrace.GetFrames();
                step++;
                count = stackFrames.Length;
                step++;
                string stack = string.Empty;
                int i = 0;
                foreach (StackFrame stackFrame in stackFrames)
                {
                    try
                    {
                        MethodBase methodBase = stackFrame.GetMethod();
                        stack = stack + (methodBase.DeclaringType == null ? "UnknownType" : methodBase.DeclaringType.Name) + "." + methodBase.Name + "|";
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine("Measure.GetStack||step:" + step + "||i:" + i + "||" + ex.Message + "||" + ex.ToString() + "||" + ex.StackTrace + "||" + (ex.InnerException == null ? null : ex.InnerException.Message));
                    }
                    i++;
                }
                step++;
                // Drops the trailing "|".
                stack = stack.Substring(0, stack.Length - 1);
                step++;
			    return stack;
            }
		    catch (Exception e) 
            {
                System.Diagnostics.Trace.WriteLine("Measure.GetStack||step:" + step + "||" + e.Message + "||" + e.ToString() + "||" + e.StackTrace + "||" + (e.InnerException == null ? null : e.InnerException.Message));
                count = 0;
                return "exception";
            }
        }
        /// <summary>
        /// Combines the hash of the GetStack string, as eight hex digits, with "|" and the frame
        /// count, giving a form such as "1A2B3C4D|12".
        /// </summary>
        public static string GetStackHash()
        {
            int count;
		    try
		    {
                return GetStack(out count).GetHashCode().ToString("X8") + "|" + count;
            }
		    catch (Exception) { return string.Empty; }
        }
        /// <summary>
        /// Replaces a prefix and a suffix shared with previous by their lengths in braces; shared
        /// runs of three or fewer characters are kept as text. For example, previous "SELECT a FROM
        /// t1" and actual "SELECT a FROM t2" share 15 leading characters and differ in the last,
        /// giving "{15}2".
        /// </summary>
        private static string CompressString(string previous, string actual)
        {
            try
            {
                int commonStart = Math.Min(previous.Length, actual.Length);
                int start = 0;
                while (start < commonStart && previous[start] == actual[start]) { start++; }
                if(start <= 3) { start = 0; }
                // The suffix search is limited to characters outside the prefix, so the two ranges
                // cannot overlap in the shorter string.
                int commonEnd = Math.Min(previous.Length, actual.Length) - start;
                int end = 0;
                while (end < commonEnd && previous[previous.Length - 1 - end] == actual[actual.Length - 1 - end]) { end++; }
                if(end <= 3) { end = 0; }

                // Rebuilds actual from the pieces; any mismatch or exception returns an empty
                // string.
                if(actual != previous.Substring(0, start) + actual.Substring(start, actual.Length - start - end) + previous.Substring(previous.Length - end, end))
                { throw new Exception(); }

                return (start == 0 ? null : "{" + start + "}") + actual.Substring(start, actual.Length - start - end) + (end == 0 ? null : "{" + end + "}");
            }
            catch (Exception) { return string.Empty; }
        }


        /// <summary>
        /// Backing delegate for SequenceFinished, invoked by StopSequence while it holds the lock.
        /// </summary>
        private static Action<string, TupleMutable<string, string, string>, List<Span>> el;
        public static event Action<string, TupleMutable<string, string, string>, List<Span>> SequenceFinished
        {
            // Lock-free add: combine with the current delegate and retry if another thread
            // replaced el in between.
            add
            {
                Action<string, TupleMutable<string, string, string>, List<Span>> handler2;
                Action<string, TupleMutable<string, string, string>, List<Span>> handler = el;
                do
                {
                    handler2 = handler;
                    Action<string, TupleMutable<string, string, string>, List<Span>> handler3 = (Action<string, TupleMutable<string, string, string>, List<Span>>)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref el, handler3, handler2);
                }
                while (handler != handler2);
            }
            // Lock-free remove using the same compare-and-retry loop as add.
            remove
            {
                Action<string, TupleMutable<string, string, string>, List<Span>> handler2;
                Action<string, TupleMutable<string, string, string>, List<Span>> handler = el;
                do
                {
                    handler2 = handler;
                    Action<string, TupleMutable<string, string, string>, List<Span>> handler3 = (Action<string, TupleMutable<string, string, string>, List<Span>>)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref el, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

		/// <summary>
		/// The class's own delegate types, which the Func and Action parameters of this API use in
		/// place of the System ones.
		/// </summary>
		public delegate void Action<in T>(T obj);
		public delegate void Action();
		public delegate TResult Func<in T, out TResult>(T arg);
		public delegate TResult Func<out TResult>();
	}
}
