using Fenvito.Core;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Interface {
	/// <summary>
	/// Globaler Loader
	/// </summary>
	public class PPSGlobalLoader {
		/// <summary>
		/// The constructor does nothing, and the class holds no state.
		/// </summary>
		public PPSGlobalLoader() {
		}
	}
}
