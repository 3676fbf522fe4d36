/*
 * Provides month and weekday values as EnumWrapper subclasses whose labels come from the current
 * culture's date format. Each type fills its static fields once, in its static constructor, when
 * the type is first used. The labels therefore follow the culture active at that moment and do not
 * follow later culture changes. GetByID and GetValues cast the base class lookups to the concrete
 * type. Months carry IDs 1 to 12, and weekdays run from 1 for Monday to 7 for Sunday.
 */
using System;
using WindowsControlLibrary.Base;
using System.Globalization;

namespace WindowsControlLibrary.Belege
{
    public class Monat : EnumWrapper
    {
        Monat(int id, string bez)
            : base(id, bez)
        { }

        public static Monat GetByID(int val)
        {
            return (Monat)EnumWrapper.GetByID(typeof(Monat), val);
        }

        public static Monat[] GetValues()
        {
            return (Monat[])EnumWrapper.GetValues(typeof(Monat));
        }

        public static Monat Januar;
        public static Monat Februar;
        public static Monat März;
        public static Monat April;
        public static Monat Mai;
        public static Monat Juni;
        public static Monat Juli;
        public static Monat August;
        public static Monat September;
        public static Monat Oktober;
        public static Monat November;
        public static Monat Dezember;

        static Monat()
        {
            // MonthNames has 13 entries so that 13-month calendars fit; only the first 12 are
            // read, so index 0 becomes Januar with ID 1. Each name is upper-cased with the current
            // culture's rules.
            string[] monate = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            Januar = new Monat(1, monate[0].ToUpper());
            Februar = new Monat(2, monate[1].ToUpper());
            März = new Monat(3, monate[2].ToUpper());
            April = new Monat(4, monate[3].ToUpper());
            Mai = new Monat(5, monate[4].ToUpper());
            Juni = new Monat(6, monate[5].ToUpper());
            Juli = new Monat(7, monate[6].ToUpper());
            August = new Monat(8, monate[7].ToUpper());
            September = new Monat(9, monate[8].ToUpper());
            Oktober = new Monat(10, monate[9].ToUpper());
            November = new Monat(11, monate[10].ToUpper());
            Dezember = new Monat(12, monate[11].ToUpper());
        }

        /// <summary>
        /// Upper-cases only the first character and keeps the rest, so "januar" becomes "Januar";
        /// null or empty input returns an empty string.
        /// </summary>
        string ToUpperFirstLetter(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                Char[] ftext = text.ToCharArray();
                ftext[0] = Char.ToUpper(ftext[0]);

                return (ftext[0].ToString() + text.Substring(1));
            }
            return "";
        }
    }

    public class MonatKurz : EnumWrapper
    {
        MonatKurz(int id, string bez)
            : base(id, bez)
        { }

        public static MonatKurz GetByID(int val)
        {
            return (MonatKurz)EnumWrapper.GetByID(typeof(MonatKurz), val);
        }

        public static MonatKurz[] GetValues()
        {
            return (MonatKurz[])EnumWrapper.GetValues(typeof(MonatKurz));
        }

        public static MonatKurz Januar;
        public static MonatKurz Februar;
        public static MonatKurz März;
        public static MonatKurz April;
        public static MonatKurz Mai;
        public static MonatKurz Juni;
        public static MonatKurz Juli;
        public static MonatKurz August;
        public static MonatKurz September;
        public static MonatKurz Oktober;
        public static MonatKurz November;
        public static MonatKurz Dezember;

        static MonatKurz()
        {
            // Abbreviated names are used exactly as the culture supplies them, without the
            // upper-casing applied in Monat.
            string[] monate = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;
			Januar = new MonatKurz(1, monate[0]);
			Februar = new MonatKurz(2, monate[1]);
			März = new MonatKurz(3, monate[2]);
			April = new MonatKurz(4, monate[3]);
			Mai = new MonatKurz(5, monate[4]);
			Juni = new MonatKurz(6, monate[5]);
			Juli = new MonatKurz(7, monate[6]);
			August = new MonatKurz(8, monate[7]);
			September = new MonatKurz(9, monate[8]);
			Oktober = new MonatKurz(10, monate[9]);
			November = new MonatKurz(11, monate[10]);
			Dezember = new MonatKurz(12, monate[11]);
        }
    }

    public class Tag : EnumWrapper
    {
        Tag(int id, string bez)
            : base(id, bez)
        { }

        public static Tag GetByID(int val)
        {
            return (Tag)EnumWrapper.GetByID(typeof(Tag), val);
        }

        public static Tag[] GetValues()
        {
            return (Tag[])EnumWrapper.GetValues(typeof(Tag));
        }

        public static Tag Montag;
        public static Tag Dienstag;
        public static Tag Mittwoch;
        public static Tag Donnerstag;
        public static Tag Freitag;
        public static Tag Samstag;
        public static Tag Sonntag;

        static Tag()
        {
            // DayNames starts with Sunday at index 0, so indexes 1 to 6 give Montag to Samstag IDs
            // 1 to 6, and index 0 gives Sonntag ID 7. A DayOfWeek value therefore maps directly
            // except Sunday: DayOfWeek 0 corresponds to ID 7.
            string[] tage = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
			Montag = new Tag(1, tage[1]);
			Dienstag = new Tag(2, tage[2]);
			Mittwoch = new Tag(3, tage[3]);
			Donnerstag = new Tag(4, tage[4]);
			Freitag = new Tag(5, tage[5]);
			Samstag = new Tag(6, tage[6]);
			Sonntag = new Tag(7, tage[0]);
        }
    }

    public class TagKurz : EnumWrapper
    {
        TagKurz(int id, string bez)
            : base(id, bez)
        { }

        public static TagKurz GetByID(int val)
        {
            return (TagKurz)EnumWrapper.GetByID(typeof(TagKurz), val);
        }

        public static TagKurz[] GetValues()
        {
            return (TagKurz[])EnumWrapper.GetValues(typeof(TagKurz));
        }

        public static TagKurz Montag;
        public static TagKurz Dienstag;
        public static TagKurz Mittwoch;
        public static TagKurz Donnerstag;
        public static TagKurz Freitag;
        public static TagKurz Samstag;
        public static TagKurz Sonntag;

        static TagKurz()
        {
            // Same Monday-first numbering as Tag, built from the abbreviated day names, so Sonntag
            // again takes index 0 and ID 7.
            string[] tage = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
			Montag = new TagKurz(1, tage[1]);
			Dienstag = new TagKurz(2, tage[2]);
			Mittwoch = new TagKurz(3, tage[3]);
			Donnerstag = new TagKurz(4, tage[4]);
			Freitag = new TagKurz(5, tage[5]);
			Samstag = new TagKurz(6, tage[6]);
			Sonntag = new TagKurz(7, tage[0]);
		}
    }
}
