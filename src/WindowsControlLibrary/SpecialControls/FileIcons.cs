/*
 * Caches small file-type icons in one ImageList, keyed by extension, and hands out their image
 * indexes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// Summary description for FileIcons.
	/// </summary>
	internal sealed class FileIcons
	{
		public ImageList SmallImageList
		{
			get
			{
				return _smallImageList;
			}
		}

		public int GetIconIndex(string pFileExtension)
		{
			int result;
			// Keys are compared case-sensitively. On a miss, the icon is read once and appended,
			// and its index is the image count before the add, so the third new extension gets
			// index 2.
			if (_iconIndex.Contains(pFileExtension))
				result = (int) _iconIndex[pFileExtension];
			else
			{
				Icon icon = IconReader.Instance.GetSmallFileTypeIcon(pFileExtension);
				result = _smallImageList.Images.Count;
				_iconIndex.Add(pFileExtension, result);
				_smallImageList.Images.Add(icon);
			}
			return result;
		}

		// Private members
		private Hashtable _iconIndex = new Hashtable();
		private ImageList _smallImageList = new ImageList();
	}
}
