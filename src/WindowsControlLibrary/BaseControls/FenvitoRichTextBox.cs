/*
 * Extends the WinForms RichTextBox with a fixed set of tab stops, a translated context menu, image
 * insertion with drag-resizing, and a delayed spell check that marks misspelled words with a red
 * wavy underline. Whole-document writes through the Rtf and SelectionFont overrides pass the RTF
 * through SetFixedTabs, which adds the tab block built once in the static constructor.
 * Mouse_Click, Mouse_Move and the ContentsResized handler share picture state: the click parses
 * the selected picture's sizes and stores the mouse position, the move handler uses them to pick a
 * cursor, and the resize handler rewrites the picture's goal sizes. Each key press restarts a
 * timer whose Elapsed handler marshals the spell check to the UI thread with BeginInvoke. When
 * User.Current is null the constructor stops early, so the handlers, menu, font map, DPI values
 * and drag-and-drop are left unset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;

using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;

using CallaTia;

namespace WindowsControlLibrary.BaseControls
{
    /// <summary>
    /// Diese RichTextBox ändert das Cursor-Verhalten der Maus wenn diese sich über einem Bild befindet.
    /// </summary>
    public class FenvitoRichTextBox : System.Windows.Forms.RichTextBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IEmptyableControl, IProtectableSperre
    {
        /// <summary>
        /// Together with Rechtschreibung.FürKommunikationAllowed, decides whether the spell check
        /// and the suggestion menu run for this box.
        /// </summary>
        private bool isKommunikation;
        private bool isBeschreibung = false;
        private string tabSprache;
        /// <summary>
        /// Set while a spell check runs, including while it awaits the background check, so a
        /// second timer tick cannot start an overlapping one.
        /// </summary>
        private bool isAmPrüfen;
        private int previousTextLength;
        /// <summary>
        /// Upper bound on the number of suggestion entries added to the right-click menu; also used
        /// to count the entries to remove afterwards.
        /// </summary>
        private int anzahlVorschläge = 5;
        /// <summary>
        /// The open palette window, or null; the Palette property setter forwards each new value to
        /// an enclosing MehrsprachenTextTab.
        /// </summary>
        private RtfPalette pal;
        /// <summary>
        /// Kept as fields so the image item can be inserted directly after the palette item and the
        /// palette item can be removed again.
        /// </summary>
        private System.Windows.Forms.MenuItem miPalette;
        private System.Windows.Forms.MenuItem miBild;
        /// <summary>
        /// Colours recorded by FontVorgabe; the background is restored on focus loss and when
        /// Protected is turned off.
        /// </summary>
        private System.Drawing.Color originalHintergrund;
        private System.Drawing.Color originalVordergrund;
        /// <summary>
        /// Search dialog; a new instance is created on every Suchen command.
        /// </summary>
        private SucheInTextDlg dlg;
        /// <summary>
        /// Debounce timer for the spell check with a 1000 ms default interval. It has no
        /// synchronizing object, so Elapsed fires on a thread pool thread.
        /// </summary>
        private System.Timers.Timer Timer = new System.Timers.Timer(1000d);
        /// <summary>
        /// Extra items that LoadErweiterteMenu appends to the context menu when
        /// ContextMenuErweitern is true.
        /// </summary>
        public List<System.Windows.Forms.MenuItem> ZusatzMenuItems = new List<System.Windows.Forms.MenuItem>();
        private System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();
        /// <summary>
        /// Maps font family keys to RTF font family control words; GetFontTable looks entries up by
        /// family name and falls back to FF_UNKNOWN.
        /// </summary>
        private System.Collections.Specialized.HybridDictionary rtfFontFamily;

        /// <summary>
        /// Das Limit bis zu welcher Größe Texte/Bilder im Kommentarfeld zulässig sind.
        /// </summary>
        private const int SIZELIMIT = 1048576; //1MB

        /// <summary>
        /// Managed mirror of the rich edit character format structure sent with EM_SETCHARFORMAT;
        /// the field order must match the native layout because it is marshaled sequentially.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CHARFORMAT
        {
            /// <summary>
            /// Must hold the marshaled size of the whole structure; the control uses it to tell
            /// which structure version it received.
            /// </summary>
            public int cbSize;
            /// <summary>
            /// Bit mask selecting which members the control applies; members outside the mask are
            /// ignored.
            /// </summary>
            public uint dwMask;
            public uint dwEffects;
            /// <summary>
            /// Character height in twips; the SelectionFontSize setter converts points to twips by
            /// multiplying by 20.
            /// </summary>
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            /// <summary>
            /// Fixed 32-element buffer; the SelectionFontName setter copies at most 31 characters
            /// so a terminating zero remains.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szFaceName;

            public Int16 wWeight;
            public Int16 sSpacing;
            public int crBackColor;
            public int LCID;
            public uint dwReserved;
            public Int16 sStyle;
            public Int16 wKerning;
            public byte bUnderlineType;
            public Byte bAnimation;
            public byte bRevAuthor;
        }

        /// <summary>
        /// Mask bit telling EM_SETCHARFORMAT to apply only yHeight.
        /// </summary>
        private const uint CFM_SIZE = 0x80000000;
        /// <summary>
        /// Mask bit telling EM_SETCHARFORMAT to apply only szFaceName.
        /// </summary>
        private const uint CFM_FACE = 0x20000000;
        /// <summary>
        /// wParam for EM_SETCHARFORMAT that applies the format to the current selection.
        /// </summary>
        private const int SCF_SELECTION = 0x1;

        private const int WM_USER = 0x400;
        /// <summary>
        /// Rich edit messages are numbered relative to WM_USER.
        /// </summary>
        private const int EM_SETEVENTMASK = (WM_USER + 69);
        private const int EM_SETCHARFORMAT = 0x444;

        /// <summary>
        /// wParam 0 stops repainting and 1 allows it again; used by FreezeDrawing, SuspendPainting
        /// and ResumePainting.
        /// </summary>
        private const int WM_SETREDRAW = 0xB;
        private const int EM_GETEVENTMASK = (WM_USER + 59);

        /// <summary>
        /// Read and write the scroll position as a POINT, which is why these go through the ref
        /// Point overload of SendMessage.
        /// </summary>
        private const int EM_GETSCROLLPOS = 0x4DD;
        private const int EM_SETSCROLLPOS = 0x4DE;

        /// <summary>
        /// Pointer-sized overload, used for redraw, event mask and char format messages.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Overload taking a Point by reference, so the control can fill or read the scroll
        /// position in place.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwndLock, int wMsg, int wParam, ref Point pt);

        /// <summary>
        /// Returns the handle of the window that has keyboard focus on the calling thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// State captured by FreezeDrawing when it is turned on and restored when it is turned off.
        /// </summary>
        private bool frozen;
        /// <summary>
        /// Event mask returned by SuspendPainting and written back by ResumePainting; it is
        /// separate from lastEvent, which FreezeDrawing uses.
        /// </summary>
        private IntPtr OldEventMask;
        private System.Drawing.Point lastScroll = Point.Empty;
        private IntPtr lastEvent = IntPtr.Zero;
        private int lastIndex;
        private int lastWidth;

        /// <summary>
        /// When false, this_TextChanged does not raise ContentChanged.
        /// </summary>
        public bool FireDirtyOn = true;
        /// <summary>
        /// Public field behind BilderNichtMöglich; writing the field directly skips the menu and
        /// event wiring that the property setter does.
        /// </summary>
        public bool bilderNichtMöglich = false;

        /// <summary>
        /// True once a click has parsed the selected picture's sizes; gates the resize handler and
        /// stops repeated parsing on later clicks.
        /// </summary>
        private bool bildmakiert;
        private bool firstTimeVisible = true;
        /// <summary>
        /// True only while the context menu's paste command runs, so this_TextChanged can reject
        /// pictures that arrive that way.
        /// </summary>
        private bool einfügen = false;
        /// <summary>
        /// Toggled on each qualifying ContentsResized call, so only every other call rewrites the
        /// picture.
        /// </summary>
        private bool resizeaktivieren = true;
        /// <summary>
        /// Picture sizes parsed from the selected RTF's \picw, \pich, \picwgoal and \pichgoal
        /// values; -1 means no picture is selected.
        /// </summary>
        private int bildbreiteMilimeter = -1;
        private int bildhöheMilimeter = -1;
        private int bildbreiteTwip = -1;
        private int bildhöheTwip = -1;
        /// <summary>
        /// Client coordinates of the mouse when the picture was selected; Mouse_Move measures its
        /// cursor zone from this point.
        /// </summary>
        private int CursorposX = -1;
        private int CursorposY = -1;
        /// <summary>
        /// Integer divisor applied to image pixel sizes in GetImagePrefix; RichTextBox_Bild resets
        /// it to 1 and raises it for images larger than the control.
        /// </summary>
        private int faktor = 1;
        public bool ContextMenuErweitern = false;
        /// <summary>
        /// Screen DPI read in the constructor; converts between pixels and twips or hundredths of a
        /// millimetre.
        /// </summary>
        private float xDpi;
        private float yDpi;
        /// <summary>
        /// Set by GetRtfImage to the length of the hex-encoded picture data, and compared with
        /// Maxspeicherplatz after an import.
        /// </summary>
        private int bildgröße = 0;
        private int maxspeicherplatz;

        /// <summary>
        /// Anzahl der Twip/Zoll
        /// </summary>
        private const int TWIPS_PER_INCH = 1440;

        /// <summary>
        /// Anzahl der Hundertstel Millimeter/Zoll
        /// </summary>
        private const int HMM_PER_INCH = 2540;

        /// <summary>
        /// Das Attribut wird dem Gerätekontext zugewiesen und bestimmt den Gesamt der Anpassung (Maßstab).
        /// </summary>
        private const int MM_ANISOTROPIC = 0x8;

        /// <summary>
        /// Die Tabulatoren
        /// </summary>
        private static readonly int[] iTabs = new int[] { 850, 1150, 1450, 1750, 2050, 2350, 2650, 2950, 3250, 3550, 3850, 4150, 4450, 4750, 4950, 5250 };

        /// <summary>
        /// Built once by the static constructor: a default character properties group followed by
        /// one \tx control word per entry of iTabs.
        /// </summary>
        private static readonly string sTabs;

        /// <summary>
        /// Minimal RTF document assigned when the control has no content, so SetFixedTabs finds a
        /// \pard to extend.
        /// </summary>
        public static readonly string rtfHeader = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031" +
                                                    "{\\fonttbl{\\f0\\fnil MS Sans Serif;}}" +
                                                    "\\viewkind4\\uc1\\pard\\cf1\\f0\\fs20" +
                                                    "\\cf0\\fs17}";

        /// <summary>
        /// Builds sTabs. For example, the first two stops give "{\*\defchp\f0\tx850\tx1150", and
        /// after all sixteen stops the closing brace is appended.
        /// </summary>
        static FenvitoRichTextBox()
        {
            // One slot for the opening fragment, one per tab stop (16) and one for the closing
            // brace, 18 in all.
            string[] arr = new string[iTabs.Length + 2];
            arr[0] = "{\\*\\defchp\\f0";
            for (int i = 1; i <= iTabs.Length; i++)
            {
                // Slot i holds stop i-1 because slot 0 is taken by the opening fragment.
                arr[i] = "\\tx" + iTabs[i - 1].ToString();
            }
            arr[iTabs.Length + 1] = "}";
            sTabs = string.Join("", arr);
        }

        /// <summary>
        /// Raised from this_TextChanged unless the box is protected or FireDirtyOn is false.
        /// </summary>
        public event EventHandler ContentChanged;

        /// <summary>
        /// Key of the fallback entry in rtfFontFamily.
        /// </summary>
        private const string FF_UNKNOWN = "UNKNOWN";
        /// <summary>
        /// These three fragments, with a font table between the first and second, make up
        /// rtfHeader.
        /// </summary>
        private const string RTF_HEADER = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031";
        private const string RTF_DOCUMENT_PRE = "\\viewkind4\\uc1\\pard\\cf1\\f0\\fs20";
        private const string RTF_DOCUMENT_POST = "\\cf0\\fs17}";

        /// <summary>
        /// RTF control words for the font families, used as values in rtfFontFamily.
        /// </summary>
        private struct RtfFontFamilyDef
        {
            public const string Unknown = "\\fnil";
            public const string Roman = "\\froman";
            public const string Swiss = "\\fswiss";
            public const string Modern = "\\fmodern";
            public const string Script = "\\fscript";
            public const string Decor = "\\fdecor";
            public const string Technical = "\\ftech";
            public const string BiDirect = "\\fbidi";
        }

        /// <summary>
        /// Initialisierung der Komponente
        /// </summary>
        public FenvitoRichTextBox()
        {
            // Runs first so AcceptsTab and the double-click handler are set even when no user is
            // logged in.
            InitializeComponent();

            // Without a current user, the rest of the setup is skipped: tabs, handlers, context
            // menu, font map, DPI values, drag-and-drop and timer wiring, and the spell-check
            // language.
            if (User.Current == null)
                return;

            // tabs hinzufügen
            SelectionTabs = iTabs;
            // Both scroll bars are enabled; the SelectionTabs line above applies the same stops as
            // sTabs to the current selection.
            ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;

            // Uses base.Rtf, bypassing this class's Rtf setter, so no selection font or colour is
            // saved or restored during construction.
            if (base.Rtf == null || base.Rtf == "")
            {
                base.Rtf = SetFixedTabs(rtfHeader);
            }
            else
            {
                base.Rtf = SetFixedTabs(base.Rtf);
            }

            // Captured here; the SpracheID getter falls back to the user's language when the value
            // is 0.
            spracheID = User.Current.Sprache.ID; 
            
            // Keeps the selection highlighted while focus is elsewhere, for example in the search
            // dialog.
            HideSelection = false;
            TextChanged += this_TextChanged;
            LinkClicked += this_LinkClicked;
            MouseClick += Mouse_Click;
            MouseMove += Mouse_Move;

            // Builds the base menu; the image item is created there but only added when
            // BilderNichtMöglich is set to false.
            ContextMenuHinzufügen();

            GotFocus += FenvitoRichTextBox_GotFocus;
            LostFocus += FenvitoRichTextBox_LostFocus;

            // Mapping WindowsText/Rtf Font Families hinzufügen
            rtfFontFamily = new System.Collections.Specialized.HybridDictionary();
            // The monospace entry and FF_UNKNOWN are keyed by name string, while the sans-serif
            // and serif entries are keyed by FontFamily objects.
            rtfFontFamily.Add(System.Drawing.FontFamily.GenericMonospace.Name, RtfFontFamilyDef.Modern);
            rtfFontFamily.Add(System.Drawing.FontFamily.GenericSansSerif, RtfFontFamilyDef.Swiss);
            rtfFontFamily.Add(System.Drawing.FontFamily.GenericSerif, RtfFontFamilyDef.Roman);
            rtfFontFamily.Add(FF_UNKNOWN, RtfFontFamilyDef.Unknown);

            // Richtige Dpi abfragen
            using(var g = this.CreateGraphics())
            {
                // Taken from a Graphics created for this control; GetImagePrefix and Mouse_Move
                // rely on these values being set.
                this.xDpi = g.DpiX;
                this.yDpi = g.DpiY;
            }

            this.AllowDrop = true;
            // Each dropped file with an accepted extension is loaded and inserted in order, each
            // one going through the clipboard via InsertImage.
            this.DragDrop += (object s, DragEventArgs e) =>
            {
                if(e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    if(files != null && files.Length > 0)
                    {
                        // EndsWith is case-sensitive here, so a name ending in ".PNG" is skipped.
                        foreach(var file in from string file in files where file.EndsWith(".png") || file.EndsWith(".jpg") || file.EndsWith(".jpeg") || file.EndsWith(".bmp") select file)
                        {
                            Image img;
                            img = Image.FromFile(file);
                            InsertImage(img);
                        }
                    }
                }
            };

            // Allows a copy drop only if every dragged file has an accepted extension; a single
            // other file rejects the whole drop, and an empty list allows it.
            this.DragEnter += (object sender, DragEventArgs e) =>
            {
                if(e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    e.Effect = files.Any(file => !file.EndsWith(".png") && !file.EndsWith(".jpg") && !file.EndsWith(".jpeg") && !file.EndsWith(".bmp")) ? DragDropEffects.None : DragDropEffects.Copy;
                }
            };

            // Timer Ereignishanlder
            Timer.Elapsed += new ElapsedEventHandler(Timer_Abgelaufen);
            // Language code passed to Rechtschreibung.SpellCheckWort; the ISOcode constructor
            // overwrites it afterwards.
            tabSprache = User.Current.Sprache.ISO639_2B;
        }

        /// <summary>
        /// Initialisierung der Komponente mit Sprachkürzel
        /// </summary>
        /// <param name="ISOcode">Sprachkürzel</param>
        public FenvitoRichTextBox(string ISOcode)
            : this()
        {
            // Runs after the parameterless constructor has set tabSprache from the user, so the
            // given code wins.
            tabSprache = ISOcode;
        }

        /// <summary>
        /// Hides base.Rtf with new, so code holding a plain RichTextBox reference writes base.Rtf
        /// directly and skips this setter.
        /// </summary>
        public new string Rtf
        {
            get
            {
                return base.Rtf;
            }
            set
            {
                // Saved so that replacing the whole document does not reset the font and colour
                // used for further typing.
                Font aktuelleFont = SelectionFont;
                Color aktuelleSchriftfarbe = SelectionColor;

                value = Converter.ConvertToRtfIfNot(value);

                // An empty or blank value does not clear the box: existing content is kept and
                // only passed through SetFixedTabs again, and rtfHeader is seeded first if the box
                // is empty. Empty() clears through Text instead.
                if (value == null || value.Trim() == "")
                {
                    if (Rtf == null || Rtf == "")
                    {
                        base.Rtf = SetFixedTabs(rtfHeader);
                    }
                    // Runs in both cases of the empty branch, re-adding tabs to the current or
                    // just-seeded content.
                    base.Rtf = SetFixedTabs(this.Rtf);
                }
                else
                {
                    base.Rtf = SetFixedTabs(value);
                }
                // Uses base.SelectionFont so the restore does not trigger this class's
                // SelectionFont setter, which would rewrite the whole RTF again.
                base.SelectionFont = aktuelleFont;
                this.SelectionColor = aktuelleSchriftfarbe;
            }
        }

        /// <summary>
        /// Runs only with the caret at position 0 and nothing selected. It loads the same RTF into
        /// a hidden box with the ArtikelTexte presets and reads the font of its first character. If
        /// this box's caret font differs in name, size or style, the caret font is replaced with
        /// that one.
        /// </summary>
        private void FixPossibleWrongInitOfFont()
        {
            if (!string.IsNullOrEmpty(this.SelectedText) || this.SelectionStart != 0)
            {
                return;
            }

            // The helper box runs the full constructor, including the User.Current-dependent
            // setup.
            using(FenvitoRichTextBox zrtb = new FenvitoRichTextBox())
            {
                zrtb.ObtainInitialPropertiesFromZRTB(this, WindowsControlLibrary.FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte);
                zrtb.Rtf = this.Rtf;

                // Painting is suspended on this box, not on the helper, because only this box's
                // SelectionFont may change.
                SuspendPainting();
                // With the caret after the first character, the control reports that character's
                // format.
                zrtb.SelectionStart = 1;
                Font originalFont = zrtb.SelectionFont;

                zrtb.SelectionStart = 0;
                // Compares by OriginalFontName, SizeInPoints and Style; when all three match, the
                // caret font is left untouched.
                if (this.SelectionFont.OriginalFontName != originalFont.OriginalFontName || this.SelectionFont.SizeInPoints != originalFont.SizeInPoints || this.SelectionFont.Style != originalFont.Style)
                    this.SelectionFont = CreateFont(originalFont.FontFamily, originalFont.Size, originalFont.Style);
                ResumePainting();
            }
        }

        /// <summary>
        /// Every assignment applies the font, rewrites the whole document through SetFixedTabs and
        /// restores the selection, which the base.Rtf write resets. Callers that set it per
        /// character, such as ToggleFontStyleOnMultifontText, pay for one full round trip each
        /// time.
        /// </summary>
        public new Font SelectionFont
        {
            get { return base.SelectionFont; }
            set
            {
                int selStart = this.SelectionStart;
                int selLength = this.SelectionLength;
                base.SelectionFont = value;
                base.Rtf = SetFixedTabs(base.Rtf);
                // Restores the selection that existed before the write, so callers can keep
                // working on the same range.
                this.Select(selStart, selLength);
            }
        }

        /// <summary>
        /// Setting true stops redraw and records scroll position, event mask and selection. Setting
        /// false restores them and redraws. Assigning the current value again does nothing, so on
        /// and off must alternate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         DefaultValue(false),
         Browsable(false)]
        public bool FreezeDrawing
        {
            get { return this.frozen; }
            set
            {
                if (value != this.frozen)
                {
                    this.frozen = value;
                    if (this.frozen)
                    {
                        this.SuspendLayout();
                        // Redraw is switched off before anything is read, so later changes do not
                        // flicker.
                        SendMessage(this.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

                        SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref this.lastScroll);
                        // EM_GETEVENTMASK only reads the mask, so notifications stay active during
                        // the freeze.
                        this.lastEvent = SendMessage(this.Handle, EM_GETEVENTMASK, IntPtr.Zero, IntPtr.Zero);

                        lastIndex = SelectionStart;
                        lastWidth = SelectionLength;
                    }
                    else
                    {
                        // The selection is restored before the scroll position because Select can
                        // scroll the caret into view, which would move away from the saved
                        // position.
                        this.Select(this.lastIndex, this.lastWidth);

                        SendMessage(this.Handle, EM_SETEVENTMASK, IntPtr.Zero, this.lastEvent);
                        SendMessage(this.Handle, EM_SETSCROLLPOS, 0, ref this.lastScroll);

                        // Redraw must be re-enabled before Invalidate, or the repaint request
                        // would be ignored.
                        SendMessage(this.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                        this.Invalidate();
                        this.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// With no selection this is the caret font. Otherwise the selected RTF is copied into a
        /// throwaway box and the font of its first character is read, giving one font even when the
        /// selection mixes fonts.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font CurrentFont
        {
            get
            {
                Font font = Font;
                if (this.SelectionLength == 0)
                {
                    font = SelectionFont;
                }
                else
                {
                    using (FenvitoRichTextBox altNewBox = new FenvitoRichTextBox())
                    {
                        // Freezing the throwaway box reads its Handle, which creates the native
                        // window before RTF is assigned.
                        altNewBox.FreezeDrawing = true;
                        altNewBox.SelectAll();
                        // Replaces the box's seeded content with the selected RTF, so position 0
                        // holds the first selected character.
                        altNewBox.SelectedRtf = this.SelectedRtf;
                        altNewBox.Select(0, 1);
                        font = altNewBox.SelectionFont;
                    }
                }
                return font;
            }
        }

        /// <summary>
        /// The getter goes through CurrentFont; the setter changes only the face name of the
        /// selection through EM_SETCHARFORMAT, leaving size and style alone and skipping the
        /// SetFixedTabs rewrite.
        /// </summary>
        public string SelectionFontName
        {
            get { return this.CurrentFont.FontFamily.Name; }
            set
            {
                CHARFORMAT cf = new CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.szFaceName = new char[32];
                cf.dwMask = CFM_FACE;
                // Copies at most 31 characters, so a 15-character name is copied whole and longer
                // names are cut at 31.
                value.CopyTo(0, cf.szFaceName, 0, Math.Min(31, value.Length));

                // The structure is marshaled into a CoTaskMem buffer whose address is sent as
                // lParam.
                IntPtr wParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
                Marshal.StructureToPtr(cf, wParam, false);
                SendMessage(this.Handle, EM_SETCHARFORMAT, (IntPtr)SCF_SELECTION, wParam);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public float SelectionFontSize
        {
            // Returns the size in the font's own unit, taken from the first character of a
            // selection.
            get { return this.CurrentFont.Size; }
            set
            {
                CHARFORMAT cf = new CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = CFM_SIZE;
                // Points become twips: 10.5 pt × 20 = 210.
                cf.yHeight = Convert.ToInt32(value * 20f);

                IntPtr wParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
                Marshal.StructureToPtr(cf, wParam, false);
                SendMessage(this.Handle, EM_SETCHARFORMAT, (IntPtr)SCF_SELECTION, wParam);
            }
        }

        /// <summary>
        /// Builds a font in the requested style. If the family does not support that style, the
        /// ArgumentException selects the first available of Regular, Italic, Bold and Underline,
        /// otherwise Strikeout.
        /// </summary>
        public Font CreateFont(FontFamily ff, float size, FontStyle fs)
        {
            try
            {
                // This construction only probes whether the style is accepted; the returned font
                // is built separately below.
                Font test = new Font(ff, size, fs);
                return new Font(ff, size, fs);
            }
            catch (System.ArgumentException)
            {
                FontStyle newfs;
                if (ff.IsStyleAvailable(FontStyle.Regular))
                    newfs = FontStyle.Regular;
                else if (ff.IsStyleAvailable(FontStyle.Italic))
                    newfs = FontStyle.Italic;
                else if (ff.IsStyleAvailable(FontStyle.Bold))
                    newfs = FontStyle.Bold;
                else if (ff.IsStyleAvailable(FontStyle.Underline))
                    newfs = FontStyle.Underline;
                else 
                    newfs = FontStyle.Strikeout;

                fs = newfs;
                return new Font(ff, size, fs);
            }
        }

        /// <summary>
        /// Removes every occurrence of "Greek", so "Arial Greek" becomes "Arial ", which the caller
        /// trims.
        /// </summary>
        private string DeleteGreekFromTheFontName(string FontName)
        {
            return FontName.Replace("Greek", "");
        }

        /// <summary>
        /// Names containing "Greek" are rebuilt from the name without that word and given 161 as
        /// the GDI character set; other names are rebuilt directly from OriginalFontName. An
        /// ArgumentException switches to the same style fallback order as the other overload.
        /// </summary>
        public Font CreateFont(Font F, float size, FontStyle fs)
        {
            try
            {
                if (F.OriginalFontName.IndexOf("Greek") != -1)
                {
                    /*De nugreece font is ilegible to other devices, so we create the original font.*/
                    Font originalFont = new Font(DeleteGreekFromTheFontName(F.OriginalFontName).Trim(), size, fs);
                    // Keeps the source font's unit and passes the fixed character set value.
                    return new Font(originalFont.FontFamily, size, fs, F.Unit, 161);
                }
                return new Font(F.OriginalFontName, size, fs);
            }
            catch (System.ArgumentException)
            {
                FontStyle newfs;
                if (F.FontFamily.IsStyleAvailable(FontStyle.Regular))
                    newfs = FontStyle.Regular;
                else if (F.FontFamily.IsStyleAvailable(FontStyle.Italic))
                    newfs = FontStyle.Italic;
                else if (F.FontFamily.IsStyleAvailable(FontStyle.Bold))
                    newfs = FontStyle.Bold;
                else if (F.FontFamily.IsStyleAvailable(FontStyle.Underline))
                    newfs = FontStyle.Underline;
                else
                    newfs = FontStyle.Strikeout;

                fs = newfs;
                // The fallback keeps OriginalFontName, so a "Greek" name is used unchanged here.
                return new Font(F.OriginalFontName, size, fs);
            }
        }

        /// <summary>
        /// Clears the text, applies the preset font and colour, then pushes the content through the
        /// Rtf setter once more so the tab block is added again.
        /// </summary>
        public void Empty()
        {
            Text = "";
            FontVorgabe();
            // Assigning an empty document makes the setter take its blank-value branch.
            Rtf = Rtf;
        }

        /// <summary>
        /// Preset used by FontVorgabe; while it is null, FontVorgabe changes nothing.
        /// </summary>
        public FenvitoEinrichtung.SchriftartVoreinstellungen Voreinstellung { get; set; }

        public int PreviousTextLenght { get => previousTextLength; set => previousTextLength = value; }

        /// <summary>
        /// When the box sits on a TabPage inside a MehrsprachenTextTab, every assignment, including
        /// null when the palette closes, is passed on to that tab.
        /// </summary>
        public RtfPalette Palette
        {
            get => pal;
            set
            {
                pal = value;
                if (this.Parent != null && this.Parent.Parent != null && this.Parent is TabPage && this.Parent.Parent is MehrsprachenTextTab)
                {
                    ((MehrsprachenTextTab)this.Parent.Parent).PaletteMehrsprache = pal;
                }
            }
        }

        /// <summary>
        /// Applies the preset to both the control and the selection, records the colours later
        /// restored on focus loss, and clears Modified so the preset does not count as a user edit.
        /// </summary>
        private void FontVorgabe()
        {
            if (this.Voreinstellung != null)
            {
                this.Font = this.Voreinstellung.Font;
                this.ForeColor = this.Voreinstellung.SchriftFarbe;
                // Goes through the SelectionFont override, so this also rewrites the RTF with the
                // tab block.
                this.SelectionFont = this.Voreinstellung.Font;

                this.SelectionColor = this.Voreinstellung.SchriftFarbe;
                this.originalVordergrund = this.ForeColor;
                this.originalHintergrund = FenvitoColors.DefaultBackColor;
                this.Modified = false;
            }
        }

        /// <summary>
        /// Only stores the preset; it takes effect on first visibility of an empty box or on
        /// Empty().
        /// </summary>
        public void FontVorgabe(WindowsControlLibrary.FenvitoEinrichtung.SchriftartVoreinstellungen voreinstellung)
        {
            this.Voreinstellung = voreinstellung;
        }

        /// <summary>
        /// Builds a one-entry font table: the family word is looked up by family name with the
        /// FF_UNKNOWN entry as fallback, followed by character set 0 and the font name.
        /// </summary>
        private string GetFontTable(System.Drawing.Font _font)
        {
            //Beachten Sie, dass mehrere Schriftarten in der RTF-Mischung enthalten sind, z. B. '{\fonttbl{\f0\froman Times New Roman;}{\f1\fswiss MS Sans Serif;}}'."

            System.Text.StringBuilder rtfFontTable = new StringBuilder();
            rtfFontTable.Append("{\\fonttbl{\\f0");
            rtfFontTable.Append("\\");
            if (rtfFontFamily.Contains(_font.FontFamily.Name))
            {
                rtfFontTable.Append(rtfFontFamily[_font.FontFamily.Name]);
            }
            else
            {
                rtfFontTable.Append(rtfFontFamily[FF_UNKNOWN]);
            }
            rtfFontTable.Append("\\fcharset0 ");
            rtfFontTable.Append(_font.Name);
            rtfFontTable.Append(";}}");

            return rtfFontTable.ToString();
        }

        /// <summary>
        /// Methode gibt den RTF-Prefix des Bildes dar.
        /// </summary>
        /// <param name="_image">Bild, für welches der RTF-Prefix erstellt werden soll</param>
        /// <returns>Der RTF-Prefix für das Bild</returns>
        private string GetImagePrefix(System.Drawing.Image _image)
        {
            // Produces "{\pict\wmetafile8\picwW\pichH\picwgoalGW\pichgoalGH " with sizes derived
            // from pixels, DPI and faktor.
            System.Text.StringBuilder rtfPictPrefix = new StringBuilder();

            // Breite und Höhe in Hundertstel Millimeter 100/2540
            int breiteMM100 = Convert.ToInt32(Math.Round(_image.Width / this.faktor / this.xDpi * HMM_PER_INCH));
            int höheMM100 = Convert.ToInt32(Math.Round(_image.Height / this.faktor / this.yDpi * HMM_PER_INCH));

            //Breite und Höhe in Twips (1th)
            int breiteTwip = Convert.ToInt32(Math.Round(_image.Width / this.faktor / this.xDpi * TWIPS_PER_INCH));
            int höheTwip = Convert.ToInt32(Math.Round(_image.Height / this.faktor / this.yDpi * TWIPS_PER_INCH));

            // RTF-Prefix erstellen
            rtfPictPrefix.Append(@"{\pict\wmetafile8");
            rtfPictPrefix.Append(@"\picw");
            rtfPictPrefix.Append(breiteMM100);
            rtfPictPrefix.Append(@"\pich");
            rtfPictPrefix.Append(höheMM100);
            rtfPictPrefix.Append(@"\picwgoal");
            rtfPictPrefix.Append(breiteTwip);
            rtfPictPrefix.Append(@"\pichgoal");
            rtfPictPrefix.Append(höheTwip);
            rtfPictPrefix.Append(" ");

            return rtfPictPrefix.ToString();
        }

        /// <summary>
        /// Inserts the image by placing it on the clipboard and pasting, which replaces the user's
        /// clipboard content. einfügen stays false here, so this_TextChanged does not reject the
        /// picture.
        /// </summary>
        public void InsertImage(System.Drawing.Image _image)
        {
            try
            {
                Clipboard.SetImage(_image);
                this.Paste();
            }
            catch(System.Runtime.InteropServices.ExternalException ex)
            {
                // Shown when the clipboard call throws ExternalException; the message and stack
                // trace also go to Trace.
                MessageBox.Show(this, WindowsControlLibrary.Globalization.Sprachtools.Translate("Die Zwischenablage konnte nicht gelöscht werden. Eventuell wird sie von einem anderen Prozess benutzt."), WindowsControlLibrary.Globalization.Sprachtools.Translate("Fehler"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Methode erstellt den RTF-String für die Grafik.
        /// </summary>
        /// <param name="_image">Das Bild, für welches der RTF-String erstellt werden soll.</param>
        /// <returns>Der RTF-String für das Bild.</returns>
        private string GetRtfImage(System.Drawing.Image _image)
        {
            // Draws the image into an in-memory enhanced metafile, converts it to WMF bytes with
            // GDI+, and returns the bytes as uppercase hex.
            System.Text.StringBuilder rtf = null;

            System.IO.MemoryStream stream = null;
            System.Drawing.Graphics graphics = null;
            System.Drawing.Imaging.Metafile mf = null;

            try
            {
                rtf = new StringBuilder();

                // Metafile im Speicher erstellen
                stream = new MemoryStream();

                IntPtr hdc;
                // The screen device context serves only as the reference for the new metafile and
                // is released right after.
                using (graphics = this.CreateGraphics())
                {
                    hdc = graphics.GetHdc();
                    mf = new Metafile(stream, hdc);
                    graphics.ReleaseHdc(hdc);
                }

                //Metadatei in den GDI+-Kontext zeichnen
                using (graphics = System.Drawing.Graphics.FromImage(mf))
                {
                    // Drawn at its pixel size starting at the origin.
                    graphics.DrawImage(_image, new Rectangle(0, 0, _image.Width, _image.Height));
                }

                // EnhancedMetafile für die GDI+-Grafik abrufen
                IntPtr emfHandle = mf.GetHenhmetafile();

                //In die WMF-Bytes einbetten und Puffergröße abrufen
                uint wmfSize = GdipEmfToWmfBits(emfHandle, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);

                // Array zum Speichern der Länge dynamisch erstellen
                byte[] wmfBytes = new Byte[wmfSize];

                // GdipEmfToWmfBits is called twice: first with no buffer to get the required size,
                // then to fill the array of that size.
                uint size = GdipEmfToWmfBits(emfHandle, wmfSize, wmfBytes, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);

                // Two hex digits per byte, so a WMF of 3000 bytes gives 6000.
                bildgröße = Convert.ToInt32(size * 2);

                // Bytes als Hexadezimalwerte an den RTF-String anhängen
                for (int i = 0; i < wmfBytes.Length; ++i)
                {
                    // Each byte becomes exactly two digits, e.g. 10 becomes "0A".
                    rtf.Append(String.Format("{0:X2}", wmfBytes[i]));
                }

                // RTF-Bild-String zurückgeben
                return rtf.ToString();
            }
            finally
            {
                // Runs on success and failure alike; graphics holds whichever of the two Graphics
                // objects was assigned last.
                if(graphics != null)
                    graphics.Dispose();

                if(mf != null)
                    mf.Dispose();

                if(stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Setting false enables images: the image item goes into the menu and the resize handler
        /// is subscribed. Setting true only stores the flag and removes nothing added earlier.
        /// </summary>
        public bool BilderNichtMöglich
        {
            get { return this.bilderNichtMöglich; }
            set
            {
                this.bilderNichtMöglich = value;
                if (User.Current == null)
                    return;

                if (!value)
                {
                    // Inserted right after the palette item; if that item was removed, IndexOf
                    // returns -1 and the image item goes to position 0.
                    this.menu.MenuItems.Add(this.menu.MenuItems.IndexOf(this.miPalette) + 1, this.miBild);
                    this.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.RichTextBox_ContentsResizedEventHandler);
                }
            }
        }

        /// <summary>
        /// Maps onto ReadOnly. Turning it on closes any open palette and uses the protected
        /// background; turning it off restores the background recorded by FontVorgabe.
        /// </summary>
        public bool Protected
        {
            get
            {
                return this.ReadOnly;
            }
            set
            {
                this.ReadOnly = value;
                if (value)
                {
                    if (this.Palette != null)
                    {
                        this.Palette.Close();
                        // Cleared here as well as by WasClosed, so later toggling opens a new
                        // palette.
                        this.Palette = null;
                    }
                    this.BackColor = FenvitoColors.ProtectedBackColor;
                }
                else
                {
                    this.BackColor = this.originalHintergrund;
                }
            }
        }

        /// <summary>
        /// Methode fügt sich neu in das Kontextmenüs ein.
        /// </summary>
        public void ContextMenuHinzufügen()
        {
            // Menüelement definieren
            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Rückgängig"), new EventHandler(this.RichTextBox_Undo)));
            // The menu is built in this fixed order, with separators after Rückgängig, after
            // Palette and after Löschen. Calling it again after Clear creates new miPalette and
            // miBild instances.
            this.menu.MenuItems.Add("-");
            MenuItem miSuchen = new MenuItem(Globalization.Sprachtools.Translate("Suchen.."), new EventHandler(this.OnSuchen));
            // Each shortcut is assigned to its item, so Ctrl+F, Ctrl+T, Ctrl+D and Ctrl+P are
            // bound to these commands.
            miSuchen.Shortcut = Shortcut.CtrlF;
            this.menu.MenuItems.Add(miSuchen);
            MenuItem miTextbaustein = new MenuItem(Globalization.Sprachtools.Translate("Textbausteine.."), new EventHandler(this.OnTextbaustein));
            miTextbaustein.Shortcut = Shortcut.CtrlT;
            this.menu.MenuItems.Add(miTextbaustein);
            MenuItem miSignatur = new MenuItem(Globalization.Sprachtools.Translate("Signatur"), new EventHandler(this.OnSignatur));
            miSignatur.Shortcut = Shortcut.CtrlD;
            this.menu.MenuItems.Add(miSignatur);
            this.miPalette = new MenuItem(Globalization.Sprachtools.Translate("Palette"), new EventHandler(this.RichTextBox_Palette));
            this.miPalette.Shortcut = Shortcut.CtrlP;
            this.menu.MenuItems.Add(this.miPalette);
            // Created with Ctrl+B but not added here; only the BilderNichtMöglich setter adds it.
            this.miBild = new MenuItem(Globalization.Sprachtools.Translate("Bild importieren"), new EventHandler(this.RichTextBox_Bild));
            this.miBild.Shortcut = Shortcut.CtrlB;
            this.menu.MenuItems.Add("-");

            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Ausschneiden"), new EventHandler(this.RichTextBox_Cut)));
            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Kopieren"), new EventHandler(this.RichTextBox_Copy)));
            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Einfügen"), new EventHandler(this.RichTextBox_Paste)));
            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Löschen"), new EventHandler(this.RichTextBox_Delete)));
            this.menu.MenuItems.Add("-");
            this.menu.MenuItems.Add(new MenuItem(Globalization.Sprachtools.Translate("Alle auswählen"), new EventHandler(this.RichTextBox_SelectAll)));
            this.ContextMenu = this.menu;
        }

        /// <summary>
        /// Appends a separator and re-enabled extra items. Calling it again without clearing the
        /// menu first appends them a second time, which OnVisibleChanged avoids by rebuilding.
        /// </summary>
        public void LoadErweiterteMenu()
        {
            if (ContextMenuErweitern == true)
            {
                this.menu.MenuItems.Add("-");
                foreach (MenuItem item in ZusatzMenuItems)
                {
                    item.Enabled = true;
                    this.menu.MenuItems.Add(item);
                }
            }
            this.ContextMenu = this.menu;
        }

        public void miPaletteEntfernen()
        {
            menu.MenuItems.Remove(miPalette);
        }

        /// <summary>
        /// lineNumber is a zero-based index into Lines; empty text or a line past the end leaves
        /// the caret where it is.
        /// </summary>
        public void CursorToStartOfLine(int lineNumber)
        {
            if (!string.IsNullOrEmpty(this.Text) && Lines.Length >= lineNumber + 1)
            {
                int currPos = GetFirstCharIndexFromLine(lineNumber);
                this.SelectionStart = currPos;
                this.SelectionLength = 0;
                this.ScrollToCaret();
            }
        }

        public void CursorToEndOfLine(int lineNumber)
        {
            if (!string.IsNullOrEmpty(this.Text) && Lines.Length >= lineNumber + 1)
            {
                int lineStart = GetFirstCharIndexFromLine(lineNumber);
                int lineLength = Lines[lineNumber].Length;
                this.SelectionStart = lineStart + lineLength;
                this.SelectionLength = 0;
                this.ScrollToCaret();
            }
        }

        /// <summary>
        /// Toggles the style one character at a time, so mixed families and sizes in the selection
        /// are kept. The result reflects only the last character. For "aB" with only "a" bold,
        /// toggling Bold makes "a" regular and "B" bold, and returns true because "B" lacked Bold.
        /// An empty selection returns false.
        /// </summary>
        public bool ToggleFontStyleOnMultifontText(FontStyle style)
        {
            var selStart = SelectionStart;
            var selLength = SelectionLength;
            bool alleZeichenImSelBereichFontStyleTrue = false;
            for (int i = selStart; i < (selStart + selLength); i++)
            {
                Select(i, 1);
                // True when this character did not have the style before the toggle; each pass
                // overwrites the previous value.
                alleZeichenImSelBereichFontStyleTrue = (SelectionFont.Style & style) == 0;                
                FontStyle freshStyle = ToggleFontStyle(SelectionFont.Style, style);
                Font newfont = new Font(SelectionFont.FontFamily, SelectionFont.Size, freshStyle);
                // Goes through the SelectionFont override, so each character costs one full RTF
                // rewrite.
                SelectionFont = newfont;
            }

            // Restores the original range, because the loop leaves a one-character selection.
            Select(selStart, selLength);

            return alleZeichenImSelBereichFontStyleTrue;
        }

        /// <summary>
        /// Flips only the given flag: Bold|Italic toggled with Italic gives Bold, and Bold toggled
        /// with Italic gives Bold|Italic.
        /// </summary>
        public FontStyle ToggleFontStyle(FontStyle current, FontStyle toggleStyle)
        {
            if ((current & toggleStyle) != 0)
                current &= ~toggleStyle;
            else
                current |= toggleStyle;
            return current;
        }

        /// <summary>
        /// Case-insensitive forward search starting after the current selection, so repeated calls
        /// walk through the text. On no match the caret returns to 0, so the next search starts
        /// from the top.
        /// </summary>
        private void dlg_Weitersuchen(object sender, EventArgs e)
        {
            HideSelection = false;
            int pos = Text.ToLower().IndexOf(dlg.SuchText.ToLower(), SelectionStart + SelectionLength);
            if (pos != -1)
            {
                this.SelectionStart = pos;
                this.SelectionLength = dlg.SuchText.Length;
                ScrollToCaret();
            }
            else
            {
                this.SelectionStart = 0;
                this.SelectionLength = 0;
                ScrollToCaret();
                FenvitoEvents.Notification(Globalization.Sprachtools.Translate("Keine weiteren Übereinstimmungen gefunden."));
            }
        }

        /// <summary>
        /// When the click leaves a picture selected for the first time, its four size values are
        /// parsed from the selected RTF and the mouse position is stored. A click on text resets
        /// all of this state.
        /// </summary>
        private void Mouse_Click(object sender, MouseEventArgs e)
        {
            if (Protected || BilderNichtMöglich)
                return;

            // Text without a picture also gets the first-character font check, for content that
            // arrives without usable formatting.
            if (string.IsNullOrEmpty(this.SelectedRtf) || this.SelectedRtf.IndexOf(@"\pict") < 0)
            {
                /* In bestimmen Szenarien sind manche Texte im Feld überhaupt nicht formatiert (z.B. Texte vom ZR-Komponenten in der PM-Software)
                 * Darstellungsweise ist dann sehr klein, d.h. Text besitzt Font mit einer sehr kleinen Größe.
                 * Diese Datei erfasst diese Situationen und fängt diese ab.
                 */
                FixPossibleWrongInitOfFont();
                bildmakiert = false;
                bildbreiteMilimeter = -1;
                bildhöheMilimeter = -1;
                bildbreiteTwip = -1;
                bildhöheTwip = -1;
                CursorposX = -1;
                CursorposY = -1;
            }
            else
            {
                if (!bildmakiert)
                {
                    bildmakiert = true;
                    string restSelectedRtf = "";
                    string stringBreite = "";
                    // Parsing walks the RTF with substrings. For
                    // "\picw25400\pich12700\picwgoal14400\pichgoal7200\r" it yields 25400, 12700,
                    // 14400 and 7200. The keywords must come in this order and a line break must
                    // follow the \pichgoal value; otherwise Substring throws.
                    restSelectedRtf = this.SelectedRtf.Substring(this.SelectedRtf.IndexOf(@"picw") + 4, this.SelectedRtf.Length - this.SelectedRtf.IndexOf(@"picw") - 4);
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\"));
                    bildbreiteMilimeter = Convert.ToInt32(stringBreite);

                    //Füllt die Höhe der Bilders in Milimeter
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));
                    // After cutting at the next backslash, the rest starts with "\pich", so this
                    // search finds the height and not \pichgoal.
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"pich") + 4, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"pich") - 4);
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\"));
                    bildhöheMilimeter = Convert.ToInt32(stringBreite);

                    //Füllt die Breite des Bildes in Twip
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"picwgoal") + 8, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"picwgoal") - 8);
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\"));
                    bildbreiteTwip = Convert.ToInt32(stringBreite);

                    //Füllt die Höhe des Bilders in Twip
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"pichgoal") + 8, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"pichgoal") - 8);
                    // The last value ends at the carriage return that follows the picture header,
                    // not at a backslash.
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf("\r"));
                    bildhöheTwip = Convert.ToInt32(stringBreite);

                    // Aktuelle Mausposition speichern
                    CursorposX = this.PointToClient(System.Windows.Forms.Cursor.Position).X;
                    // Both coordinates are in client space, matching what Mouse_Move reads.
                    CursorposY = this.PointToClient(System.Windows.Forms.Cursor.Position).Y;
                }
            }
        }

        /// <summary>
        /// Without a selected picture the cursor is an I-beam. With one, the stored goal size is
        /// converted to pixels and the resize cursor appears inside a box extending one picture
        /// width and height around the click point. For 14400×7200 twips at 96 dpi (960×480 px) and
        /// a click at (500,300), that box runs from x -460 to 1460 and y -180 to 780.
        /// </summary>
        private void Mouse_Move(object sender, MouseEventArgs e)
        {
            if (Protected || BilderNichtMöglich)
                return;

            if (string.IsNullOrEmpty(this.SelectedRtf) || this.SelectedRtf.IndexOf(@"\pict") < 0)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.IBeam;
            }
            else
            {
                int cursorposX = this.PointToClient(System.Windows.Forms.Cursor.Position).X;
                int cursorposY = this.PointToClient(System.Windows.Forms.Cursor.Position).Y;

                // Twips to pixels: 14400 / 1440 × 96 = 960.
                int bildbreitePixel = (int)Math.Round((decimal)this.bildbreiteTwip / TWIPS_PER_INCH * (decimal)xDpi);
                int bildhöhePixel = (int)Math.Round((decimal)this.bildhöheTwip / TWIPS_PER_INCH * (decimal)yDpi);

                int cX1 = 0;
                int cY1 = 0;
                cX1 = this.CursorposX - bildbreitePixel;
                cY1 = this.CursorposY - bildhöhePixel;
                // The box is twice the picture size, centred on the click point.
                if (cursorposX > cX1 + 2 * bildbreitePixel || cursorposX < cX1 || cursorposY > cY1 + 2 * bildhöhePixel || cursorposY < cY1)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.IBeam;
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeNWSE;
                }
            }
        }

        /// <summary>
        /// Appends a date, time and user stamp on a new paragraph at the end. The trimmed RTF loses
        /// its last character, normally the document's closing brace, before \par and the stamp
        /// text are added.
        /// </summary>
        public void MarkerEinfügen()
        {
            this.ScrollToEnd();
            // A line break is added only when there is text that does not already end with one.
            if (!(this.Text.EndsWith("\r\n")) && this.Text != "")
            {
                this.SelectedText = "\r\n";
            }
            string RTF = this.Rtf.Trim();
            RTF = RTF.Remove(RTF.Length - 1);
            RTF = RTF + "\\par ";
            RTF = RTF + User.Current.Datenbankverbindung.GetDateTime().ToShortDateString() + ", " + User.Current.Datenbankverbindung.GetDateTime().ToShortTimeString() + " " + User.Current.VollName;

            // Goes through the Rtf setter, which adds the tab block and restores the caret font.
            Rtf = RTF;
        }

        /// <summary>
        /// Builds the stamp as RTF in a temporary plain RichTextBox using this box's Font, then
        /// puts it above or below the existing content with Converter.ConcatRtf2. Without existing
        /// text, the whole content is replaced by the stamp and one line break.
        /// </summary>
        public void MarkerEinfügen2(bool obenEinfügen = true)
        {
            System.DateTime aktZeit = User.Current.Datenbankverbindung.GetDateTime();
            string newSignatur = aktZeit.ToShortDateString() + ", " + aktZeit.ToShortTimeString() + " " + User.Current.VollName;
            // This local shadows the isBeschreibung field. It is true only when both RTF and Text
            // are non-empty and the RTF converts to non-empty text.
            bool isBeschreibung = !string.IsNullOrEmpty(this.Rtf) && !string.IsNullOrEmpty(this.Text) && Converter.ConvertRtfToText(this.Rtf) != "";

            // Caret position for the top case, one past the stamp: a 25-character stamp puts the
            // caret at 26.
            int posButtomSignatureStart = newSignatur.Length + 1;

            if (obenEinfügen)
            {
                if (isBeschreibung)
                {
                    // Two blank lines then separate the stamp from the existing text below it.
                    newSignatur = newSignatur + "\n\n\n";
                    RichTextBox temp = new RichTextBox();
                    temp.Text = newSignatur;
                    temp.Font = this.Font;
                    this.Rtf = Converter.ConcatRtf2(temp.Rtf, this.Rtf, this.Font);
                }
                else
                {
                    // new row needed so the next insertion starts on a new line
                    newSignatur = newSignatur + "\n";
                    RichTextBox temp = new RichTextBox();
                    temp.Text = newSignatur;
                    temp.Font = this.Font;
                    this.Rtf = temp.Rtf;
                }
            }
            else
            {
                if (isBeschreibung)
                {
                    // Below the text, two line breaks come before the stamp and one after it.
                    newSignatur = "\n\n" + newSignatur + "\n";
                    RichTextBox temp = new RichTextBox();
                    temp.Text = newSignatur;
                    temp.Font = this.Font;
                    this.Rtf = Converter.ConcatRtf2(this.Rtf, temp.Rtf, this.Font);
                }
                else
                {
                    // new row needed so the next insertion starts on a new line
                    newSignatur = newSignatur + "\n";
                    RichTextBox temp = new RichTextBox();
                    temp.Text = newSignatur;
                    temp.Font = this.Font;
                    this.Rtf = temp.Rtf;
                }
            }
            // Top insertion leaves the caret just after the stamp line; bottom insertion leaves it
            // at the end.
            this.SelectionStart = obenEinfügen ? posButtomSignatureStart : this.Text.Length;
        }

        public void ScrollToEnd()
        {
            this.Select(this.Text.Length, 0);
            this.ScrollToCaret();
        }

        /// <summary>
        /// Fügt unformatierten Text an der aktuellen Position ein, ohne einen abschließenden Absatz.
        /// </summary>
        /// <param name="text">Der einzufügende Text</param>
        public void InsertUnformatedText(string text)
        {
            // The last occurrence of "\par" in the converted text is cut out (4 characters), so
            // inserting one line adds no paragraph break at the caret; earlier paragraph breaks
            // remain.
            string rtfText = Converter.ConvertTextToRtf(text);
            int letzterAbsatz = rtfText.LastIndexOf(@"\par");
            if (letzterAbsatz > -1)
            {
                rtfText = rtfText.Substring(0, letzterAbsatz) + rtfText.Substring(letzterAbsatz + 4);
            }
            // Replaces the current selection, or inserts at the caret when nothing is selected.
            SelectedRtf = rtfText;
        }

        /// <summary>
        /// Writes the raw RTF past this class's setter, then sends it through the Rtf setter three
        /// times. Each pass runs the conversion, tab injection and caret-format restore;
        /// SetFixedTabs adds nothing once a "\pard\tx" is present.
        /// </summary>
        public void SetBaseRTF(string rtf)
        {
            base.Rtf = rtf;
            Rtf = Rtf;
            Rtf = Rtf;
            Rtf = Rtf;
        }

        /// <summary>
        /// Raises Validating directly and returns false if any handler set Cancel; Validated is not
        /// raised.
        /// </summary>
        public bool ValidateAndAcceptChanges()
        {
            CancelEventArgs args = new CancelEventArgs();
            this.OnValidating(args);
            return !args.Cancel;
        }

        [DefaultValue(false)]
        public bool ProtectedSperre { get; set; }

        /// <summary>
        /// Byte limit compared with bildgröße after a file import; with the default 0, any positive
        /// bildgröße triggers the warning.
        /// </summary>
        public int Maxspeicherplatz
        {
            get { return maxspeicherplatz; }
            set { maxspeicherplatz = value; }
        }

        private void OnSignatur(object sender, EventArgs e)
        {
            MarkerEinfügen();
        }

        /// <summary>
        /// Opens a new search dialog owned by the form, prefilled with the selected text and placed
        /// just above the control's top-left corner. The caret moves to 0 so the first search
        /// starts at the beginning.
        /// </summary>
        private void OnSuchen(object sender, EventArgs e)
        {
            dlg = new SucheInTextDlg();
            FindForm().AddOwnedForm(dlg);
            dlg.SuchText = SelectedText;
            dlg.Show();
            // Location is relative to the parent, so the parent converts it to screen coordinates;
            // subtracting the dialog height places the dialog above the control.
            dlg.Location = Parent.PointToScreen(new Point(Location.X, Location.Y - dlg.Height));
            dlg.Weitersuchen += new EventHandler(dlg_Weitersuchen);
            SelectionStart = 0;
        }

        private int spracheID;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SpracheID
        {
            // 0 means no language was set, so the user's language is returned.
            get => spracheID == 0 ? User.Current.Sprache.ID : spracheID;
            set => spracheID = value;
        }


        /// <summary>
        /// Loads the text block dialog through ObjectSupport.ObjectLoader, passing the user, true,
        /// and a language ID. The ID comes from Tag when it is a SprachText, otherwise from the
        /// spracheID field without the property's fallback.
        /// </summary>
        private void OnTextbaustein(object sender, EventArgs e)
        {
            ITextbausteinSuchDialog baustein = (ITextbausteinSuchDialog)ObjectSupport.ObjectLoader(Dlls.TextModul, "Textmodul.TextModulFormular", new object[] { User.Current, true, (Tag as SprachText)?.SprachID ?? spracheID });

            // The dialog object is disposed when this block ends.
            using (WindowsControlLibrary.Base.FenvitoBaseForm2 ff = baustein as WindowsControlLibrary.Base.FenvitoBaseForm2)
            {
                if (ff.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    int temp = this.SelectionStart;
                    // The selection is collapsed first so the chosen block is inserted and
                    // selected text is not replaced.
                    this.SelectionLength = 0;
                    SelectedRtf = baustein.SelectedRtf;
                    // Puts the caret back at the insertion start, so it lands before the inserted
                    // block.
                    this.SelectionStart = temp;
                    ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Applies the preset font once, the first time the box becomes visible while empty. With
        /// ContextMenuErweitern set, the menu is cleared and rebuilt on every visibility change, so
        /// the extra items are not appended twice.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (User.Current != null && Visible && firstTimeVisible && Text.Trim() == "" && Voreinstellung != null)
            {
                firstTimeVisible = false;
                FontVorgabe();
            }

            if (this.ContextMenuErweitern)
            {
                this.ContextMenu.MenuItems.Clear();
                this.ContextMenuHinzufügen();
                LoadErweiterteMenu();
            }
        }

        /// <summary>
        /// Lets the user pick an image file, derives a downscale factor when the image is larger
        /// than the control, inserts it, and warns when bildgröße exceeds Maxspeicherplatz.
        /// </summary>
        private void RichTextBox_Bild(object sender, EventArgs e)
        {
            // Both are reset so values from an earlier import do not carry over.
            this.faktor = 1;
            bildgröße = 0;

            using (OpenFileDialog odlg = new OpenFileDialog())
            {
                odlg.Filter =
                    "Alle Bilddateien|*.bmp;*.emf;*.ico;*.gif;*.jpeg;*.jpg;*.png;*.tif;*.tiff;*.wmf|" +
                    "Windows Bitmap(*.bmp)|*.bmp|" +
                    "Windows Enhanced Metafile (*.emf)|*.emf|" +
                    "Windows Icon(*.ico)|*.ico|" +
                    "Graphics Interchange Format (*.gif)|(*.gif)|" +
                    "JPEG File Interchange Format (*.jpg)|*.jpg;*.jpeg|" +
                    "Portable Network Graphics (*.png)|*.png|" +
                    "Tag Image File Format (*.tif)|*.tif;*.tiff|" +
                    "Windows Metafile (*.wmf)|*.wmf";

                if (DialogResult.OK == odlg.ShowDialog(this))
                {
                    try
                    {
                        Image img = null;
                        if (odlg.FileName.ToUpper().EndsWith(".ICO"))
                        {
                            // Icons are converted to a bitmap through their handle; all other
                            // formats load through Image.FromFile.
                            img = System.Drawing.Bitmap.FromHicon(new Icon(odlg.FileName).Handle);
                        }
                        else
                        {
                            img = Image.FromFile(odlg.FileName);
                        }

                        if (img.Width > this.Width || img.Height > this.Height)
                        {
                            decimal faktorBreite = 0;
                            decimal faktorHöhe = 0;
                            decimal faktorMax = 0;

                            // Integer division happens before the decimal conversion: 1000 px in a
                            // 400 px wide control gives 2, and 700 px gives 1.
                            if (img.Width > this.Width)
                                faktorBreite = img.Width / this.Width;

                            if (img.Height > this.Height)
                                faktorHöhe = img.Height / this.Height;

                            // The larger axis ratio wins: a 1000×400 image in a 400×300 control
                            // gives width 2 and height 1, so the factor is 2.
                            if(faktorBreite > faktorHöhe)
                            {
                                faktorMax = faktorBreite;
                            }
                            else
                            {
                                faktorMax = faktorHöhe;
                            }

                            // Ceiling of an already whole ratio leaves it unchanged.
                            this.faktor = Convert.ToInt32(Math.Ceiling(faktorMax));
                        }

                        InsertImage(img);
                        if (bildgröße > Maxspeicherplatz)
                            MessageBox.Show(this, Globalization.Sprachtools.Translate("Das Bild besitzt eine Größe von {0} Byte. Die maximal zulässige Speicherkapazität beträgt aber {1} Byte. Es kann sein, dass die Änderungen beim Speichern verloren gehen.", bildgröße, Maxspeicherplatz), Globalization.Sprachtools.S_Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    catch (Exception ex)
                    {
                        // Any failure while loading or inserting shows the exception text under a
                        // translated prefix.
                        MessageBox.Show(this, Globalization.Sprachtools.Translate("Die Datei konnte nicht geöffnet werden:") + "\n\n" + ex.Message, Globalization.Sprachtools.S_Fehler);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while images are allowed, the box is not protected, a picture was registered
        /// by a click and Ctrl is not held. It compares the picture's new goal sizes with the
        /// stored ones, keeps the aspect ratio along the axis that changed more, and writes the
        /// adjusted picture back.
        /// </summary>
        private void RichTextBox_ContentsResizedEventHandler(object sender, ContentsResizedEventArgs e)
        {
            // Wenn gerade strg gedrückt gehalten wird -> Abbruch
            if (ModifierKeys == Keys.Control)
                return;

            try
            {
                if (!this.bilderNichtMöglich && !this.Protected && this.bildmakiert)
                {
                    // A selection without a picture header leaves everything unchanged.
                    if (this.SelectedRtf.IndexOf(@"picw") == -1)
                    {
                        return;
                    }

                    /* Beim Ausführen des REsize-Events wird u.U. wiederum Contentsresized ausgelöst, daher muss der Eventhandler
                     * rekursiv funktionieren, daher wird beim ersten Mal auf false gestezt, beim zweiten Mal auf true, danach immer wieder
                     * true/false/true/false ...
                     */
                    if (this.resizeaktivieren == true)
                        this.resizeaktivieren = false;
                    else
                    {
                        // The write at the end raises ContentsResized again; this branch absorbs
                        // that second call.
                        this.resizeaktivieren = true;
                        return;
                    }

                    string restSelectedRtf = "";
                    string stringBreite = "";
                    string NewSelectedRtf = "";

                    //Holt den Prefix für den Bildbereich
                    string PictPrefix = this.SelectedRtf.Substring(0, this.SelectedRtf.IndexOf(@"picw"));

                    //Holt die Parameter für Breite und Höhe aus dem Bildbereich
                    restSelectedRtf = this.SelectedRtf.Substring(this.SelectedRtf.IndexOf(@"picw") + 4, this.SelectedRtf.Length - this.SelectedRtf.IndexOf(@"picw") - 4);
                    // The width and height values are parsed and discarded; Convert.ToInt32 only
                    // makes non-numeric text throw into the catch below.
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\"));
                    Convert.ToInt32(stringBreite);
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));

                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"pich") + 4, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"pich") - 4);
                    stringBreite = restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\"));
                    Convert.ToInt32(stringBreite);
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));

                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"picwgoal") + 8, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"picwgoal") - 8);
                    // Goal sizes the control now reports after the user resized the picture.
                    int bildbreiteTwipRichtig = Convert.ToInt32(restSelectedRtf.Substring(0, restSelectedRtf.IndexOf(@"\")));

                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"\"), restSelectedRtf.Length - restSelectedRtf.IndexOf(@"\"));
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf(@"pichgoal") + 8, restSelectedRtf.Length - restSelectedRtf.IndexOf(@"pichgoal") - 8);

                    int bildhöheTwipRichtig = Convert.ToInt32(restSelectedRtf.Substring(0, restSelectedRtf.IndexOf("\r")));

                    // Keeps everything from the line break on, i.e. the hex picture data and the
                    // closing brace, for reassembly.
                    restSelectedRtf = restSelectedRtf.Substring(restSelectedRtf.IndexOf("\r"), restSelectedRtf.Length - restSelectedRtf.IndexOf("\r"));

                    int differenzBR = 0;
                    decimal teiler = 0;

                    // Example: stored 14400×7200, new 12000×7200. The height difference is 0 and
                    // the width difference 2400, so the width branch runs with factor 12000/14400
                    // and the height becomes 6000. When both differences are equal, the height
                    // branch runs.
                    int differenzH = Math.Abs(bildhöheTwip - bildhöheTwipRichtig);
                    differenzBR = Math.Abs(bildbreiteTwip - bildbreiteTwipRichtig);

                    if (differenzH >= differenzBR)
                    {
                        // A stored height of 0 makes this division throw, which the catch reports.
                        teiler = (decimal)bildhöheTwipRichtig / (decimal)bildhöheTwip;
                        this.bildbreiteTwip = (int)Math.Round(this.bildbreiteTwip * teiler);
                        this.bildhöheTwip = bildhöheTwipRichtig;
                    }
                    else
                    {
                        teiler = (decimal)bildbreiteTwipRichtig / (decimal)bildbreiteTwip;
                        this.bildhöheTwip = (int)Math.Round(this.bildhöheTwip * teiler);
                        this.bildbreiteTwip = bildbreiteTwipRichtig;
                    }

                    // \picw and \pich keep the values parsed at click time, so only the displayed
                    // goal size changes.
                    NewSelectedRtf = PictPrefix + @"picw" + this.bildbreiteMilimeter.ToString() + @"\pich" + this.bildhöheMilimeter.ToString() + @"\picwgoal" + this.bildbreiteTwip.ToString() + @"\pichgoal" + this.bildhöheTwip.ToString() + restSelectedRtf;
                    // Replacing the selected picture raises ContentsResized again, which the
                    // toggle above absorbs.
                    this.SelectedRtf = NewSelectedRtf;
                }
            }
            catch(Exception ex)
            {
                FenvitoEvents.Notification(ex);
            }
        }

        private void RichTextBox_Copy(object sender, EventArgs e)
        {
            Copy();
        }

        private void RichTextBox_Cut(object sender, EventArgs e)
        {
            Cut();
        }

        private void RichTextBox_Delete(object sender, EventArgs e)
        {
            // Assigning empty text deletes the selection.
            SelectedText = "";
        }

        /// <summary>
        /// Clears all styles, keeping family and size. SelectionFont is null for a selection with
        /// mixed fonts, so nothing happens then.
        /// </summary>
        public void RichTextBox_Normal(object sender, EventArgs e)
        {
            if (SelectionFont != null)
            {
                Font font = SelectionFont;
                SelectionFont = CreateFont(font.FontFamily, font.Size, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Works as a toggle: an open palette is closed, otherwise a new one bound to this box is
        /// shown as an owned window.
        /// </summary>
        private void RichTextBox_Palette(object sender, EventArgs e)
        {
            if (Palette != null)
            {
                Palette.Close();
                Palette = null;
                return;
            }

            Palette = new RtfPalette(this);
            // Clears the reference when the user closes the palette window itself.
            Palette.Closed += new EventHandler(WasClosed);
            this.FindForm().AddOwnedForm(Palette);
            Palette.Show();

            Point loc = this.PointToScreen(new Point(0, 0));
            // Centres the palette horizontally and places it above the control: a 400 px control
            // and a 200 px palette give an offset of 100.
            loc.X += (Width - Palette.Width) / 2;
            loc.Y -= Palette.Height;
            Palette.Location = loc;
        }

        private void RichTextBox_Paste(object sender, EventArgs e)
        {
            // Only this command sets the flag, so pictures pasted with the keyboard shortcut are
            // not checked in this_TextChanged.
            this.einfügen = true;
            Paste();
            this.einfügen = false;
        }

        private void RichTextBox_SelectAll(object sender, EventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Flips Bold on the selection's font; CreateFont falls back to an available style when the
        /// family lacks the result. The three handlers below work the same way for their own style.
        /// </summary>
        public void RichTextBox_ToggleBold(object sender, EventArgs e)
        {
            if (SelectionFont != null)
            {
                Font font = SelectionFont;
                FontStyle newFontStyle = SelectionFont.Style;
                if (SelectionFont.Bold)
                {
                    newFontStyle &= ~FontStyle.Bold;
                }
                else
                {
                    newFontStyle |= FontStyle.Bold;
                }
                SelectionFont = CreateFont(font.FontFamily, font.Size, newFontStyle);
            }
        }

        public void RichTextBox_ToggleItalic(object sender, EventArgs e)
        {
            if (SelectionFont != null)
            {
                Font font = SelectionFont;
                FontStyle newFontStyle = SelectionFont.Style;
                if (SelectionFont.Italic)
                {
                    newFontStyle &= ~FontStyle.Italic;
                }
                else
                {
                    newFontStyle |= FontStyle.Italic;
                }
                SelectionFont = CreateFont(font.FontFamily, font.Size, newFontStyle);
            }
        }

        public void RichTextBox_ToggleStrikeOut(object sender, EventArgs e)
        {
            if (SelectionFont != null)
            {
                Font font = SelectionFont;
                FontStyle newFontStyle = SelectionFont.Style;
                if (SelectionFont.Strikeout)
                {
                    newFontStyle &= ~FontStyle.Strikeout;
                }
                else
                {
                    newFontStyle |= FontStyle.Strikeout;
                }
                SelectionFont = CreateFont(font.FontFamily, font.Size, newFontStyle);
            }
        }

        public void RichTextBox_ToggleUnderline(object sender, EventArgs e)
        {
            if (SelectionFont != null)
            {
                Font font = SelectionFont;
                FontStyle newFontStyle = SelectionFont.Style;
                if (SelectionFont.Underline)
                {
                    newFontStyle &= ~FontStyle.Underline;
                }
                else
                {
                    newFontStyle |= FontStyle.Underline;
                }
                SelectionFont = CreateFont(font.FontFamily, font.Size, newFontStyle);
            }
        }

        private void RichTextBox_Undo(object sender, EventArgs e)
        {
            Undo();
        }


        /// <summary>
        /// Opens only links that IstWebOderMailLink accepts, through the shell; other link texts
        /// are ignored and errors are reported as notifications.
        /// </summary>
        private void this_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri linkUri;
                if (IstWebOderMailLink(e.LinkText, out linkUri))
                {
                    System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
                }
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
            }
        }

        private static bool IstWebOderMailLink(string linkText, out Uri linkUri)
        {
            linkUri = null;
            if (string.IsNullOrWhiteSpace(linkText))
                return false;

            string text = linkText.Trim();
            if (!Uri.TryCreate(text, UriKind.Absolute, out linkUri)
                && text.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + text, UriKind.Absolute, out linkUri);
            }

            return linkUri != null
                && (linkUri.Scheme == Uri.UriSchemeHttp
                    || linkUri.Scheme == Uri.UriSchemeHttps
                    || linkUri.Scheme == Uri.UriSchemeFtp
                    || linkUri.Scheme == Uri.UriSchemeMailto);
        }

        private void this_TextChanged(object sender, EventArgs e)
        {
            // Compares the RTF length, not the visible text, with 1,048,576 characters; at or
            // above that the last change is undone and a notice shown.
            if (Rtf.Length >= SIZELIMIT)
            {
                this.Undo();
                this.Update();
                MessageBox.Show(this, Globalization.Sprachtools.Translate("Das Einfügen von Bildern und Texten wird bis 1 MB unterstützt."), Globalization.Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Checks the whole document's RTF for a picture group, but only during the context
            // menu's paste command.
            if (this.einfügen && BilderNichtMöglich && this.Rtf.Contains(@"{\pict\wmetafile"))
            {
                this.Undo();
                this.Update();
                MessageBox.Show(this, Globalization.Sprachtools.Translate("Das Einfügen von Bildern wird nicht unterstützt."), Globalization.Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Listeners are told of the change only when the box is editable and FireDirtyOn is
            // set.
            if (!Protected && this.FireDirtyOn)
            {
                if (ContentChanged != null)
                {
                    ContentChanged(sender, e);
                }
            }

            // Forces a synchronous repaint after every change.
            this.Refresh();
        }

        private void WasClosed(object sender, EventArgs e)
        {
            Palette = null;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // While read-only, three specific window messages are dropped before reaching the base
            // control; all others pass through.
            if (this.ReadOnly && ((m.Msg == 0x7B) || (m.Msg == 0x204) || (m.Msg == 0x205)))
                return;

            base.WndProc(ref m);
        }

        /// <summary>
        /// Editable boxes get the highlight background while focused; protected boxes keep theirs.
        /// </summary>
        private void FenvitoRichTextBox_GotFocus(object sender, EventArgs e)
        {
            if (!Protected)
            {
                this.BackColor = FenvitoColors.FenvitoBackColor;
            }
        }

        private void FenvitoRichTextBox_LostFocus(object sender, EventArgs e)
        {
            if (!Protected)
            {
                this.BackColor = originalHintergrund;
            }
        }

        /// <summary>
        /// Stops the timer so it fires only once per burst of typing, then marshals to the UI
        /// thread, since Elapsed runs on a pool thread. Skipped after disposal.
        /// </summary>
        private void Timer_Abgelaufen(object sender, ElapsedEventArgs args)
        {
            Timer.Stop();
            if (!IsDisposed)
            {
                BeginInvoke(new MethodInvoker(OnTextChangedComplete));
            }
        }

        /// <summary>
        /// Runs when the license and the box's spell-check flags allow it. It suspends painting,
        /// saves caret and scroll, clears underlines from all words, checks a copy of the text on a
        /// background task, marks the returned words and restores caret, scroll and painting.
        /// </summary>
        protected async void OnTextChangedComplete()
        {
            if (Lizenzen.GetLicenseCount(LizenzTyp.Rechtschreibprüfung) > 0)
            {
                if ((Rechtschreibung.FürKommunikationAllowed && IsKommunikation) || (Rechtschreibung.FürBeschreibungenAllowed && IsBeschreibung))
                {
                    if (!isAmPrüfen)
                    {
                        // Set before the first await and cleared at the end, so ticks that arrive
                        // while the check runs are ignored.
                        isAmPrüfen = true;
                        SuspendPainting();
                        Point scrollPoint = GetScrollPoint(this);

                        int LetzteCursorPosition = this.SelectionStart;

                        //Alle Worte als klassische Texte formatieren
                        foreach (Match match in Regex.Matches(this.Text, @"\w+"))
                        {
                            // Each word is selected in turn, so the underline removal also drops
                            // underlines the user applied to words.
                            this.Select(match.Index, match.Value.Length);
                            Color old = SelectionColor;
                            SelectionColor = old;
                            Font current = SelectionFont;
                            // Goes through the SelectionFont override, so each word costs one full
                            // RTF rewrite.
                            SelectionFont = new Font(current, current.Style & ~FontStyle.Underline);
                        }

                        string rtf = Rtf;
                        // The text is copied into a local so the background task does not touch
                        // the control.
                        var text = Text;
                        // The values of the returned dictionary are taken as the list of
                        // misspelled words.
                        var words = (await System.Threading.Tasks.Task.Run(() => Rechtschreibung.SpellCheckText(text))).Values.ToList();
                        // With no misspelled words the RTF is left as the loop above produced it.
                        if (words.Count > 0)
                        {
                            rtf = ÄndereTexterscheinungVonRechtschreibfehlern(words, rtf);
                            this.Rtf = rtf;
                        }

                        // The caret is restored by position, collapsing any selection the loop
                        // left.
                        this.SelectionStart = LetzteCursorPosition;
                        this.SelectionLength = 0;

                        SetScrollPoint(this, scrollPoint);

                        ResumePainting();
                        isAmPrüfen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Every key press without Ctrl alone restarts the countdown, so the check runs one
        /// interval after the last key. With a 1000 ms interval and typing every 300 ms, it runs
        /// once, 1000 ms after the final key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Lizenzen.GetLicenseCount(LizenzTyp.Rechtschreibprüfung) > 0 && ModifierKeys != Keys.Control)
            {
                if (!this.Timer.Enabled)
                {
                    this.Timer.Start();
                }
                else
                {
                    // Stop followed by Start resets an already running countdown.
                    this.Timer.Stop();
                    this.Timer.Start();
                }
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// On right-click over a single misspelled word, the context menu temporarily gets up to
        /// AnzahlVorschläge suggestions and an Ignorieren item, is shown, and then loses those
        /// items again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Lizenzen.GetLicenseCount(LizenzTyp.Rechtschreibprüfung) > 0)
            {
                if ((Rechtschreibung.FürKommunikationAllowed && IsKommunikation) || (Rechtschreibung.FürBeschreibungenAllowed && IsBeschreibung))
                {
                    if (SelectedText.Length > 1 && e.Button == MouseButtons.Right)
                    {
                        // Matches any selection containing whitespace: "Haus" goes on to the
                        // check, "das Haus" is skipped.
                        Regex checkWord = new Regex("^.*\\s{1,}.*$");
                        if (!checkWord.IsMatch(SelectedText))
                        {
                            if (!Rechtschreibung.SpellCheckWort(this.SelectedText, tabSprache))
                            {
                                var worte = Rechtschreibung.GetVorschläge(SelectedText);
                                if (worte.Count() > 0)
                                {
                                    // Marks where the temporary items begin, so they can be
                                    // removed from exactly there.
                                    int startMenuItems = this.menu.MenuItems.Count;

                                    menu.MenuItems.Add("-");
                                    for (int i = 0; i < worte.Count && i < AnzahlVorschläge; ++i)
                                    {
                                        MenuItem mi = new MenuItem(worte[i]);
                                        // Replaces the selection with the suggestion in the
                                        // control's base font and black, returns the caret to
                                        // where the selection started, and adds the suggestion to
                                        // the ignored words.
                                        mi.Click += (object sender, EventArgs args) =>
                                        {
                                            int CaretPosition = this.SelectionStart;
                                            SelectionFont = this.Font;
                                            SelectionColor = Color.Black;
                                            SelectedText = mi.Text;
                                            this.SelectionStart = CaretPosition;
                                            this.SelectionLength = 0;
                                            Rechtschreibung.IgnoriereWörter(mi.Text);
                                        };
                                        menu.MenuItems.Add(mi);
                                    }
                                    menu.MenuItems.Add("-");
                                    MenuItem ignMenueItem = new MenuItem("Ignorieren");
                                    // Clears the underline from the current selection for each
                                    // match of the selected word, then adds the word to the ignore
                                    // list.
                                    ignMenueItem.Click += (object sender, EventArgs arg) =>
                                    {
                                        int temp = SelectionStart;
                                        string toIgnore = SelectedText;
                                        foreach (Match match in Regex.Matches(Text, @"\w+"))
                                        {
                                            if (match.Value == toIgnore)
                                            {
                                                Color old = SelectionColor;
                                                SelectionColor = old;
                                                Font current = SelectionFont;
                                                SelectionFont = new Font(current, current.Style & ~FontStyle.Underline);
                                            }
                                        }
                                        Rechtschreibung.IgnoriereWörter(toIgnore);
                                    };
                                    menu.MenuItems.Add(ignMenueItem);

                                    Point p = Control.MousePosition;
                                    menu.Show(this, new Point(p.X, p.Y));

                                    // Zusätzlich erstellte Items wieder enfernen
                                    int menuitemCount = worte.Count() < AnzahlVorschläge ? worte.Count() : AnzahlVorschläge;
                                    // Example: 8 suggestions with AnzahlVorschläge 5 remove 5 + 3
                                    // = 8 items; 2 suggestions remove 5.
                                    menuitemCount += 3; // zwei ende Trenner, ignorieren
                                    // Removes from the highest index down so earlier removals do
                                    // not shift the remaining positions.
                                    for (int i = startMenuItems + menuitemCount - 1; i >= startMenuItems; --i)
                                    {
                                        menu.MenuItems.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Narrows a double-click selection to its first run of word characters, so "Haus " becomes
        /// "Haus". Without a match, a zero-length selection at the old start remains.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            string selText = SelectedText;
            Match match = Regex.Match(selText, @"\w+");
            int start = SelectionStart + selText.IndexOf(match.Value);
            Select(start, match.Value.Length);
        }

        /// <summary>
        /// Caps the number of suggestions in the right-click menu.
        /// </summary>
        [DefaultValue(5)]
        [Category("Spellcheck-Eigenschaften")]
        [Description("Maximale Anzahl der Korrekturvorschläge, die für ein Wort gemacht werden.")]
        public int AnzahlVorschläge { get => anzahlVorschläge; set => anzahlVorschläge = value; }

        [DefaultValue(false)]
        [Category("Spellcheck-Eigenschaften")]
        [Description("Legt das Flag fest, das sagt, ob es sich bei der Textbox um eine Textbox für Kommunikation handelt.")]
        public bool IsKommunikation
        {
            get => isKommunikation;
            set => isKommunikation = value;
        }

        [DefaultValue(false)]
        [Category("Spellcheck-Eigenschaften")]
        [Description("Legt das Flag fest, das sagt, ob es sich bei der Textbox um eine Textbox für Beschreibungen handelt.")]
        public bool IsBeschreibung
        {
            get => isBeschreibung;
            set => isBeschreibung = value;
        }

        /// <summary>
        /// Reads and writes the timer interval directly, so changes also affect a countdown already
        /// running.
        /// </summary>
        [DefaultValue(1000d)]
        [Category("Spellcheck-Eigenschaften")]
        [Description("Verzögerung in Millisekunden, bis die Rechtschreibkontrolle in Kraft tritt.")]
        public double TextänderungAbgeschlossenVerzögerung { get => Timer.Interval; set => Timer.Interval = value; }

        /// <summary>
        /// Joins two RTF documents with two line breaks between them. Content that fails to load or
        /// holds no text counts as empty: then the other document is returned unchanged, or, when
        /// both are empty, the Text of a freshly built box.
        /// </summary>
        public static string AppendRichText(string rtf1, string rtf2)
        {
            bool rtf1HasNoText = false;
            bool rtf2HasNoText = false;
            FenvitoRichTextBox firstBox = new FenvitoRichTextBox();
            FenvitoRichTextBox secondBox = new FenvitoRichTextBox();

            try
            {
                firstBox.Rtf = rtf1;
                firstBox.SelectAll();
                // Text length decides emptiness, so a document holding only formatting counts as
                // empty.
                rtf1HasNoText = firstBox.SelectedText.Length > 0 ? false : true;
            }
            catch
            {
                rtf1HasNoText = true;
            }

            try
            {
                secondBox.Rtf = rtf2;
                secondBox.SelectAll();
                rtf2HasNoText = secondBox.SelectedText.Length > 0 ? false : true;
            }
            catch
            {
                rtf2HasNoText = true;
            }

            // The helper boxes are disposed here only on the early-return paths; the full path
            // disposes them at the end.
            if (rtf1HasNoText || rtf2HasNoText)
            {
                firstBox.Dispose();
                secondBox.Dispose();
            }

            if (rtf1HasNoText && rtf2HasNoText)
            {
                using (FenvitoRichTextBox emptyBox = new FenvitoRichTextBox())
                    return emptyBox.Text;
            }

            if (rtf1HasNoText)
                return rtf2;

            if (rtf2HasNoText)
                return rtf1;

            firstBox.Select(firstBox.Text.Length, 0);
            secondBox.SelectAll();

            FenvitoRichTextBox newlines = new FenvitoRichTextBox();
            // Two line breaks give the gap between the first document and the appended one.
            newlines.Text = "\n\n";
            newlines.SelectAll();

            firstBox.Select(firstBox.Text.Length, 0);
            // Appends the line breaks at the end of the first document.
            firstBox.SelectedRtf = newlines.SelectedRtf;

            secondBox.SelectAll();

            firstBox.Select(firstBox.Text.Length, 0);
            // Appends the second document's full content after the line breaks.
            firstBox.SelectedRtf = secondBox.SelectedRtf;

            string result = firstBox.Rtf;
            firstBox.Dispose();
            secondBox.Dispose();
            newlines.Dispose();
            return result;
        }

        /// <summary>
        /// Korrigiert die SelectionTabs, damit diese den aktuellen Wert der SelectionTabs besitzen.
        /// </summary>
        /// <param name="Rtf">RTF-String, in welchem die SelectionTabs korrigiert werden sollen</param>
        /// <returns>Der RTF-String mit den korrigierten SelectionTabs</returns>
        public static string SetFixedTabs(string Rtf)
        {
            // If no "\pard\tx" occurs anywhere, sTabs is inserted right after the first "\pard",
            // so "...\pard\cf1..." becomes "...\pard{\*\defchp\f0\tx850...\tx5250}\cf1...". Null,
            // empty and "\pard"-free input is returned unchanged; exceptions only go to Trace.
            if (Rtf != null && Rtf != "")
            {
                try
                {
                    string RTF = Rtf;

                    int insertionPoint = RTF.IndexOf(@"\pard\tx");
                    if (insertionPoint == -1)
                    {
                        insertionPoint = RTF.IndexOf(@"\pard");
                        if (insertionPoint > -1)
                        {
                            // Skips the five characters of "\pard" so the block is inserted right
                            // after it.
                            insertionPoint = insertionPoint + 5;
                            Rtf = RTF.Substring(0, insertionPoint) + sTabs + RTF.Substring(insertionPoint);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message, "SetFixedTabs");
                }
            }
            return Rtf;
        }

        /// <summary>
        /// Removes highlight control words, makes sure red is in the colour table, rebuilds the
        /// table, then wraps each misspelled word in a red wavy underline.
        /// </summary>
        private string ÄndereTexterscheinungVonRechtschreibfehlern(List<string> words, string rtf)
        {
            if (words.Count > 0)
            {
                // Mark the word with colourful zigzag underline
                rtf = Regex.Replace(rtf, @"\\highlight[1-9]\s*", "");
                rtf = Regex.Replace(rtf, @"\\highlight0", "");

                // The document's colours are collected so red can reuse an existing entry.
                var listOfColors = Converter.GetColors(rtf);

                int indexRed = -1;
                indexRed = listOfColors.FindIndex(c => c.ToArgb() == Color.Red.ToArgb());
                if (indexRed == -1)
                {
                    listOfColors.Add(Color.Red);
                    indexRed = listOfColors.Count - 1;
                }
                indexRed++;

                var colortable = Converter.ColorsToColortable(listOfColors);
                rtf = Converter.ReplaceColortable(rtf, colortable);

                foreach (var s in words)
                {
                    // Matches a single whitespace character, the word and a word boundary, unless
                    // the occurrence is already wrapped in the marker with this colour index, so
                    // repeated runs do not wrap it twice.
                    Regex regexWord = new Regex(@"(?<!\\ulwave\\ulc" + indexRed.ToString() + @")\s{1}" + s + @"\b(?!\\ulc0\\ulnone)");
                    rtf = regexWord.Replace(rtf, @" \ulwave\ulc" + indexRed.ToString() + " " + s + @"\ulc0\ulnone ", 1);
                }
            }
            return rtf;
        }

        /// <summary>
        /// Flags for GdipEmfToWmfBits; GetRtfImage passes only the default.
        /// </summary>
        private enum EmfToWmfBitsFlags
        {
            EmfToWmfBitsFlagsDefault = 0x00000000,
            EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
            EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
            EmfToWmfBitsFlagsNoXORClip = 0x00000004
        };

        /// <summary>
        /// With a buffer size of 0 and no buffer it returns the required size, otherwise the number
        /// of bytes written.
        /// </summary>
        [DllImport("gdiplus.dll")]
        private static extern uint GdipEmfToWmfBits(IntPtr _hEmf, uint _bufferSize, byte[] _buffer, int _mappingMode, EmfToWmfBitsFlags _flags);

        //Lock the control to stop it from being repainted
        public void SuspendPainting()
        {
            // Turns off redraw and sets the event mask to 0, storing the previous mask. Calls must
            // not nest: a second call before ResumePainting would store the already-cleared mask.
            SendMessage(this.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            OldEventMask = SendMessage(Handle, EM_SETEVENTMASK, IntPtr.Zero, IntPtr.Zero);
        }

        //Unlock the richtextbox
        public void ResumePainting()
        {
            // Re-enables redraw and restores the saved mask; unlike FreezeDrawing it does not
            // invalidate.
            SendMessage(this.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
            SendMessage(Handle, EM_SETEVENTMASK, IntPtr.Zero, OldEventMask);
        }

        //Get the scroll position
        public System.Drawing.Point GetScrollPoint(Control control)
        {
            System.Drawing.Point point = new Point();
            // The control fills the point through the reference.
            SendMessage(control.Handle, EM_GETSCROLLPOS, 0, ref point);
            return point;
        }

        //Set the scroll position
        public void SetScrollPoint(Control control, System.Drawing.Point point)
        {
            SendMessage(control.Handle, EM_SETSCROLLPOS, 0, ref point);
        }

        #region Designerunterstützung

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The timer is disposed together with components during a disposing call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (Timer != null)
                    Timer.Dispose();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets AcceptsTab so Tab inserts a tab character, and wires the double-click handler that
        /// trims the selection to a word.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AcceptsTab = true;
            MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
            ResumeLayout(false);

        }

        #endregion
    }
}
