using System;
using System.Windows.Forms;

namespace DatabaseLibrary.Tools
{
	public static partial class Measure
	{
		public partial class MessageFilter
		{
			/// <summary>
			/// Describes the control that a message goes to (its form, "Type*Name" and text); true
			/// when the message is not measured: no control of this program, or a control on the
			/// omitted form (the measuring form itself).
			/// </summary>
			private static bool Omit(IntPtr hWnd, out TupleMutable<Form, string, string> desc)
			{
				Control c = Control.FromHandle(hWnd) ?? Control.FromChildHandle(hWnd);
				Form form = c == null ? null : (c as Form ?? c.FindForm());
				desc = new TupleMutable<Form, string, string>(form, c == null ? null : c.GetType().Name + "*" + c.Name, c == null ? null : c.Text);
				return c == null || (omittedForm != null && form != null && omittedForm.IsInstanceOfType(form));
			}
		}
	}
}
