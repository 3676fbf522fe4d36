/*
 * Reads and writes a public property of a Windows Forms control, chosen by name, from any thread.
 * Each method first checks InvokeRequired. If the caller is not on the control's thread, the
 * method wraps itself in a matching delegate and hands it to Control.Invoke. On the control's
 * thread, InvokeRequired is false, so that second pass uses reflection directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Fenvito.Base.Helper
{
	internal class InvokeHelper
	{
		delegate void SetPropertyValueCallback(Control control, string propertyName, object value);

		/// <summary>
		/// Threadsafer Zugriff auf Eigentschaften.
		/// http://msdn.microsoft.com/msdnmag/issues/05/05/WindowsFormsInvoke/default.aspx
		/// </summary>
		/// <param name="control">Steuerelement</param>
		/// <param name="propertyName">Eigenschaftname</param>
		/// <param name="value">Wert</param>
		public static void SetPropertyThreadSafe(Control control, 
			string propertyName, 
			object value)
		{
			// An InvalidAsynchronousStateException raised while marshalling is swallowed below, so
			// the write is silently dropped.
			try
			{
				if(control.InvokeRequired)
				{
					SetPropertyValueCallback setCtlPropertyCallback = new SetPropertyValueCallback(SetPropertyThreadSafe);
					// Invoke blocks until the re-entered call has finished on the control's
					// thread, so the property is already set when this method returns.
					control.Invoke(setCtlPropertyCallback, new object[] { control, propertyName, value } );
				}
				else
				{
					PropertyInfo propertyInfo = control.GetType().GetProperty(propertyName);
					propertyInfo.SetValue(control, value, null);
				}
			}
			catch(System.ComponentModel.InvalidAsynchronousStateException e)
			{
				e.ToString();
			}            
		}


		delegate object GetPropertyValueCallback(Control control, string propertyName );

		/// <summary>
		/// Threadsafer Zugriff auf Eigentschaften.
		/// http://msdn.microsoft.com/msdnmag/issues/05/05/WindowsFormsInvoke/default.aspx
		/// </summary>
		/// <param name="control">Steuerelement</param>
		/// <param name="propertyName">Eigenschaftname</param>
		public static object GetPropertyThreadSafe(Control control, 
			string propertyName)
		{
			object retVal=null;
			try
			{
				if(control.InvokeRequired)
				{
					GetPropertyValueCallback getCtlPropertyCallback = new GetPropertyValueCallback(GetPropertyThreadSafe);
					// Invoke hands back the delegate's return value, which is the property value
					// read on the control's thread.
					retVal = control.Invoke(getCtlPropertyCallback, new object[] { control, propertyName } );
				}
				else
				{
					PropertyInfo propertyInfo = control.GetType().GetProperty(propertyName);
					retVal = propertyInfo.GetValue(control, null);
				}
			}
			catch(System.ComponentModel.InvalidAsynchronousStateException e)
			{
				e.ToString();
			}      
			// Stays null if an InvalidAsynchronousStateException was caught, since the catch
			// leaves retVal unchanged; callers cannot tell this apart from a property whose value
			// is null.
			return retVal;
		}

	}
}
