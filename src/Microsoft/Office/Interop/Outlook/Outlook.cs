/*
 * Declares the parts of Outlook's COM object model needed to create and send mail. The application
 * creates items and hands out a namespace, and the namespace logs a profile on and off. A mail
 * item carries a subject, plain and HTML body, body format, importance, recipients and
 * attachments, and has a Send method. Interfaces are matched to the real COM types by Guid through
 * TypeIdentifier, and enums by library scope and full name. Every member binds by DispId as a
 * native COM call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport()]
    [Guid("00063007-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Attachment
    {
        [DispId(64253)]
        PropertyAccessor PropertyAccessor
        {
            [DispId(64253)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
    [ComImport()]
    [Guid("0006303C-0000-0000-C000-000000000046")]
    [DefaultMember("Item")]
    [TypeIdentifier()]
    public interface Attachments : System.Collections.IEnumerable
    {
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attachment Add([In][MarshalAs(UnmanagedType.Struct)] object Source, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Type, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Position, [In][Optional][MarshalAs(UnmanagedType.Struct)] object DisplayName);
    }

    /// <summary>
    /// Type equivalence matches an enum by the scope Guid and full name given here, so both strings
    /// and every numeric value must stay identical to the type library's.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlAttachmentType")]
    public enum OlAttachmentType
    {
        olByValue = 1,
        olByReference = 4,
        olEmbeddeditem = 5,
        olOLE = 6,
    }
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlBodyFormat")]
    public enum OlBodyFormat
    {
        olFormatUnspecified = 0,
        olFormatPlain = 1,
        olFormatHTML = 2,
        olFormatRichText = 3,
    }
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlImportance")]
    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2,
    }

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7,
        olMobileItemSMS = 11,
        olMobileItemMMS = 12,
    }

    [ComImport()]
    [Guid("00063045-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Recipient
    {
        [DispId(3093)]
        int Type
        {
            [DispId(3093)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3093)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

    }
    [ComImport()]
    [Guid("0006303B-0000-0000-C000-000000000046")]
    [DefaultMember("Item")]
    [TypeIdentifier()]
    public interface Recipients : System.Collections.IEnumerable
    {
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recipient Add([In][MarshalAs(UnmanagedType.BStr)] string Name);
    }

    [ComImport()]
    [Guid("00063001-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _Application
    {
        [DispId(266)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateItem([In] OlItemType ItemType);
        [DispId(272)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NameSpace GetNamespace([In][MarshalAs(UnmanagedType.BStr)] string Type);
    }

    [ComImport()]
    [Guid("00063034-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _MailItem
    {
        [DispId(63509)]
        Attachments Attachments
        {
            [DispId(63509)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(37120)]
        string Body
        {
            [DispId(37120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(37120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(23)]
        OlImportance Importance
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(55)]
        string Subject
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(62468)]
        string HTMLBody
        {
            [DispId(62468)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(62468)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(63508)]
        Recipients Recipients
        {
            [DispId(63508)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(61557)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Send();
        [DispId(64073)]
        OlBodyFormat BodyFormat
        {
            [DispId(64073)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(64073)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

    }

    [ComImport()]
    [Guid("00063002-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _NameSpace
    {
        [DispId(8454)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Logoff();
        /// <summary>
        /// All four parameters are optional VARIANTs and omitted ones are sent as missing values;
        /// Logoff is the matching call that ends the session.
        /// </summary>
        [DispId(8453)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Logon([In][Optional][MarshalAs(UnmanagedType.Struct)] object Profile, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ShowDialog, [In][Optional][MarshalAs(UnmanagedType.Struct)] object NewSession);
    }

}
