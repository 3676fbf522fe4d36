/*
 * Holds a collection of font names and reports whether it has any entries. The parameterless
 * constructor leaves the collection null, which counts the same as empty.
 */
using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.SpecialControls
{
    public class UnknownFontObjekt
    {
        public ICollection<String> UnbekannteFonts { get; set; }

        public UnknownFontObjekt()
        {
        }

        public UnknownFontObjekt(ICollection<String> unbekannteFonts)
        {
            // Keeps the caller's collection reference, so later changes to it show through.
            UnbekannteFonts = unbekannteFonts;
        }

        public bool HasUnknownFonts
        {
            get
            {
                // The null test comes first and short-circuits, so Count is never read on null.
                return UnbekannteFonts != null && UnbekannteFonts.Count > 0;
            }
        }
    }
}
