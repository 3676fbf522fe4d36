/*
 * Copies the Click handlers of a Windows Forms control onto a MenuItem by reading private
 * framework state through reflection. GetClickHandlerFrom reads the control's internal event list,
 * turns its linked entries into a map from event key to invocation list and keeps only the Click
 * entry under the name "Click"; CopyTo then subscribes those delegates to the destination.
 * Everything depends on the private member names used here; if one is not found, the lookup
 * returns null and the following call throws.
 */
namespace WindowsControlLibrary.Misc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;

    public static class CopyEventHandlers
    {

        private const String EventClick = "EventClick";
        private const String ValueClick = "Click";

        private static Dictionary<object, Delegate[]> BuildList(FieldInfo HeadInfo, EventHandlerList EventHandlersList)
        {
            var ret = new Dictionary<object, Delegate[]>();
            object head = HeadInfo.GetValue(EventHandlersList);

            if (head != null)
            {
                Type EventEntryType = head.GetType();
                FieldInfo NextKeyField = EventEntryType.GetField("next", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo KeyField = EventEntryType.GetField("key", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo DelegateField = EventEntryType.GetField("handler", BindingFlags.Instance | BindingFlags.NonPublic);
                ret = BuildListWalk(ret, head, DelegateField, KeyField, NextKeyField);
            }
            return ret;
        }

        /// <summary>
        /// Follows the next links recursively, one call per entry; entries with a null delegate or
        /// an empty invocation list are left out, and Dict.Add throws if a key occurs twice.
        /// </summary>
        private static Dictionary<object, Delegate[]> BuildListWalk(Dictionary<object, Delegate[]> Dict, object Entry, FieldInfo DelegateInfo, FieldInfo KeyInfo, FieldInfo NextKeyInfo)
        {
            if (Entry != null)
            {
                var del = (Delegate)DelegateInfo.GetValue(Entry);
                var key = KeyInfo.GetValue(Entry);
                // we now have a delegate to deal with.
                var next = NextKeyInfo.GetValue(Entry);
                if (del != null)
                {
                    var Handlers = del.GetInvocationList();
                    if (Handlers.Length > 0)
                        Dict.Add(key, Handlers);
                }
                if (next != null)
                    Dict = BuildListWalk(Dict, next, DelegateInfo, KeyInfo, NextKeyInfo);
            }

            return Dict;
        }

        /// <summary>
        /// Uses only the first inner entry and then stops; an empty inner map subscribes nothing,
        /// and a delegate that is not an EventHandler becomes null through the as cast.
        /// </summary>
        public static void CopyTo(this Dictionary<String, Dictionary<Object, Delegate[]>> Handlers, MenuItem Destination)
        {
            foreach (var clicks in Handlers[ValueClick].Values)
            {
                foreach (var handler in clicks)
                {
                    Destination.Click += handler as EventHandler;
                }
                break;
            }
        }

        /// <summary>
        ///     Retrieves Click EventHandlers.
        /// </summary>
        public static Dictionary<String, Dictionary<Object, Delegate[]>> GetClickHandlerFrom(Component Ctrl)
        {
            // Although the parameter is a Component, the property is taken from Control, so Ctrl
            // must be a Control for GetValue to succeed.
            var Events = (EventHandlerList)typeof(Control).GetProperty(
                "Events",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetProperty).GetValue(
                    Ctrl,
                    null);

            var all = BuildList(typeof(EventHandlerList).GetField("head", BindingFlags.Instance | BindingFlags.NonPublic), Events);
            var clickKey = typeof(Control).GetField(EventClick, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var click = new Dictionary<object, Delegate[]>();
            Delegate[] clickHandlers;
            // A control without Click handlers yields an empty inner map rather than a missing
            // key, so CopyTo's lookup of "Click" still succeeds.
            if (all.TryGetValue(clickKey, out clickHandlers))
                click.Add(clickKey, clickHandlers);

            return new Dictionary<String, Dictionary<Object, Delegate[]>>
            {
                {ValueClick, click}
            };

        }
    }

}
