/*
 * Wraps another ContextMenu, held in cm and also exposed as CustomCM, and makes the wrapper
 * enumerable over the wrapped menu's items rather than its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;


public class customContextMenu : ContextMenu, System.Collections.IEnumerable {

	// instance variable
	public ContextMenu cm;

	// constructor
	public customContextMenu(ContextMenu CM) {
		cm = CM;
	}

	// create a public property
	public ContextMenu CustomCM {
		get {
			return cm;
		}
		set {
			cm = value;
		}
	}

	/// <summary>
	/// Throws if cm is null; the nested IEnumerable interface below is separate from the
	/// System.Collections.IEnumerable this class implements.
	/// </summary>
	public IEnumerator GetEnumerator() {
		return cm.MenuItems.GetEnumerator();
	}

	public interface IEnumerable {
		IEnumerator GetEnumerator();
	}
}
