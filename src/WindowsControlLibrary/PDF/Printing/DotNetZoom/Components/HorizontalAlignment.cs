namespace WindowsControlLibrary.PDF.Printing.DotNetZoom.Components
{
    /// <summary>
    ///  Determines the horizontal alignment of a ruler component.
    ///  <seealso cref="VerticalAlignment"/>   
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        ///  Attach ruler horizontally to top.
        /// </summary>
        Top = 0,
		/// <summary>
		///  Attach ruler horizontally to bottom.
		/// </summary>
		Bottom
	}
}
