namespace WindowsControlLibrary.PDF.Printing.DotNetZoom.Components
{
    /// <summary>
    ///  Determines the vertical alignment of a ruler component.
    ///  <seealso cref="HorizontalAlignment"/>   
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        ///  Attach ruler vertically to left.
        /// </summary>
        Left = 0,
		/// <summary>
		///  Attach ruler vertically to right.
		/// </summary>
		Right
	}
}
